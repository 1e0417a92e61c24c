/*
 * Lays out the two or three option buttons for a question and animates what happens after a pick.
 * ShowOptions shuffles the icon names into the layout that matches their count. ShowResult marks
 * the right and wrong options and records the right one in _rightOption. QIQIGetPower, DMWGetPower
 * and ProgressControl then use that option's position as the start of their effects. HideOptions
 * clears every layout, effect and prop between questions.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace KaoKaoNi
{
    public class OptionsControl : Talmenix.Alvedex.Singleton<OptionsControl>
    {
        [Header("两个选项对象")]
        public GameObject _twoOptionsObj;
        [Header("两个选项列表")]
        public List<Option> _twoOptionsList = new List<Option>();
        [Header("三个选项对象")]
        public GameObject _threeOptionObj;
        [Header("三个选项列表")]
        public List<Option> _threeOptionsList = new List<Option>();
        /// <summary>
        /// Point at whichever layout ShowOptions chose last; ShowResult searches only these.
        /// </summary>
        private GameObject _currentOptionObj;
        private List<Option> _currentOptionsList = new List<Option>();
        private int _optionsNum = 0;

        [Header("正确选项")]
        public Option _rightOption;
        [Header("奇奇能量拖尾到达位置")]
        public Transform _qiqiTailPosition;
        [Header("大魔王能量拖尾到达位置")]
        public Transform _dmwTailPosition;

        [Header("奇奇能量吸收")]
        public GameObject _qiqiPower;
        [Header("大魔王能量吸收")]
        public GameObject _dmwPower;
        [Header("奇奇能量拖尾")]
        public GameObject _qiqiPowerTail;
        [Header("大魔王能量拖尾")]
        public GameObject _dmwPowerTail;

        [Header("道具列表")]
        public List<GameObject> _propsList = new List<GameObject>();
        [Header("道具容器Transform")]
        public Transform _propsContainerTransform;
        [Header("道具结束点")]
        public Transform _propEndPosition;

        [Header("遮罩")]
        public GameObject _zheZhao;

        void Awake()
        {
            // Keeps layouts and effects hidden until the first question shows its options.
            HideOptions();
        }

        public void HideOptions()
        {
            _twoOptionsObj.SetActive(false);
            _threeOptionObj.SetActive(false);
            _qiqiPower.SetActive(false);
            _dmwPower.SetActive(false);
            _qiqiPowerTail.SetActive(false);
            DOTween.Kill(_qiqiPowerTail);
            _dmwPowerTail.SetActive(false);
            DOTween.Kill(_dmwPowerTail);
            for (int i = 0; i < _propsList.Count; i++)
            {
                _propsList[i].SetActive(false);
            }
        }

        public void ShowOptions(List<string> options)
        {
            _optionsNum = options.Count;
            _currentOptionsList.Clear();
            _twoOptionsObj.SetActive(false);
            _threeOptionObj.SetActive(false);
            // Any count other than 2 or 3 only logs an error; neither branch below then picks a
            // layout.
            if (_optionsNum != 2 && _optionsNum != 3)
            {
                Debug.LogError("题目的选项数不对，只能是2个选项或者3个选项");
            }
            if (_optionsNum == 2)
            {
                _currentOptionObj = _twoOptionsObj;
                _currentOptionsList.AddRange(_twoOptionsList);
            }
            else if (_optionsNum == 3)
            {
                _currentOptionObj = _threeOptionObj;
                _currentOptionsList.AddRange(_threeOptionsList);
            }
            int random = 0;
            List<string> listTemp = new List<string>();
            listTemp.AddRange(options);
            _currentOptionObj.SetActive(true);
            // Each slot takes a random name from the remaining copy and removes it, so every name
            // is used once. For example, with [A,B,C], picking 1 gives B and leaves [A,C], picking
            // 0 gives A, and the last slot gets C.
            for (int i = 0; i < _currentOptionsList.Count; i++)
            {
                _currentOptionsList[i].Init();
                random = Random.Range(0, listTemp.Count);
                _currentOptionsList[i].ShowOptionIcon(listTemp[random]);
                listTemp.RemoveAt(random);
            }
            listTemp = null;
        }

        public void ShowResult(string rightIconName)
        {
            // Compares by the icon name each option was given in ShowOptions, against the title's
            // keyword.
            for (int i = 0; i < _currentOptionsList.Count; i++)
            {
                if (_currentOptionsList[i]._iconName == rightIconName)
                {
                    _currentOptionsList[i].ShowRightIcon();
                    _rightOption = _currentOptionsList[i];
                    // The light appears only after the 0.3 s grow. Its colour depends on who
                    // scored, not on which option was clicked.
                    _currentOptionsList[i].transform.DOScale(1.2f, 0.3f).OnComplete(() =>
                    {
                        if (AnswerTitleControl.Instance._isRight)
                        {
                            _rightOption._qiqilight.SetActive(true);
                            SoundControl.Instance.Play(SoundType.奇奇光效汇聚, true);
                        }
                        else
                        {
                            _rightOption._dmwLight.SetActive(true);
                            SoundControl.Instance.Play(SoundType.大魔王光效汇聚, true);
                        }
                    });
                }
                else
                {
                    // Every option but the right one shrinks and shows the wrong mark.
                    _currentOptionsList[i].transform.DOScale(0.8f, 0.3f);
                    _currentOptionsList[i].ShowWrongIcon();
                }
            }
        }

        /// <summary>
        /// Shows the prop whose GameObject name equals GameData's _propName under a mask, then
        /// slides it away. About 3 s after the call, complete is invoked.
        /// </summary>
        public void QIQIPropShow(System.Action complete)
        {
            _zheZhao.SetActive(true);
            _rightOption._qiqilight.SetActive(false);
            SoundControl.Instance.Play(SoundType.卡片解锁, true);
            this.InvokeWaitForSeconds(() =>
            {
                // The prop name is also the voice key, except that "辣椒" plays the "魔法辣椒" voice.
                if (GameData.Instance._propName == "辣椒")
                {
                    SoundControl.Instance.PlayVoice(GetResources.Instance.GetVoice("魔法辣椒"), string.Empty, true);
                }
                else
                {
                    SoundControl.Instance.PlayVoice(GetResources.Instance.GetVoice(GameData.Instance._propName), string.Empty, true);
                }
                
            }, 1.5f);
            // Resets the container to its start point each time, so a repeat call slides from the
            // same place.
            _propsContainerTransform.localPosition = new Vector3(0, 0, -583);
            GameObject currentProp = null;
            for (int i = 0; i < _propsList.Count; i++)
            {
                if (_propsList[i].name == GameData.Instance._propName)
                {
                    _propsList[i].SetActive(true);
                    currentProp = _propsList[i];
                }
                else
                {
                    _propsList[i].SetActive(false);
                }
            }
            // At 2.5 s the container moves for 0.5 s and the mask goes off. At 3 s the prop hides
            // and complete runs.
            this.InvokeWaitForSeconds(() =>
            {
                _propsContainerTransform.DOLocalMove(_propEndPosition.localPosition, 0.5f).SetEase(Ease.Linear);
                _zheZhao.SetActive(false);
                this.InvokeWaitForSeconds(() =>
                {
                    currentProp.SetActive(false);
                    complete();
                }, 0.5f);
            }, 2.5f);
        }

        public void QIQIGetPower()
        {
            // The fly sound plays only when GameGData's GetPropShow is false.
            if (!GameData.Instance.GetPropShow())
            {
                SoundControl.Instance.Play(SoundType.光效飞身上, true);
            }
            _rightOption._qiqilight.SetActive(false);
            _qiqiPowerTail.SetActive(true);
            _qiqiPower.SetActive(false);
            _dmwPower.SetActive(false);
            // The tail starts at the right option's world position, with its local z forced to
            // -440.
            _qiqiPowerTail.transform.position = _rightOption.transform.position;
            Vector3 pos = _qiqiPowerTail.transform.localPosition;
            _qiqiPowerTail.transform.localPosition = new Vector3(pos.x, pos.y, -440);
            // The tail waits 0.5 s, flies 0.5 s to QiQi's target, then becomes the absorbed-power
            // effect, 1 s in total.
            this.InvokeWaitForSeconds(() =>
            {
                _qiqiPowerTail.transform.DOMove(_qiqiTailPosition.position, 0.5f).SetEase(Ease.Linear);
                this.InvokeWaitForSeconds(() =>
                {
                    _qiqiPowerTail.SetActive(false);
                    _qiqiPower.SetActive(true);
                }, 0.5f);
            }, 0.5f);
        }

        /// <summary>
        /// Mirrors QIQIGetPower toward the villain's target, but always plays the fly sound.
        /// </summary>
        public void DMWGetPower()
        {
            SoundControl.Instance.Play(SoundType.光效飞身上, true);
            _rightOption._dmwLight.SetActive(false);
            _dmwPowerTail.SetActive(true);
            _qiqiPower.SetActive(false);
            _dmwPower.SetActive(false);
            _dmwPowerTail.transform.position = _rightOption.transform.position;
            Vector3 pos = _dmwPowerTail.transform.localPosition;
            _dmwPowerTail.transform.localPosition = new Vector3(pos.x, pos.y, -440);
            this.InvokeWaitForSeconds(() =>
            {
                _dmwPowerTail.transform.DOMove(_dmwTailPosition.position, 0.5f).SetEase(Ease.Linear);
                this.InvokeWaitForSeconds(() =>
                {
                    _dmwPowerTail.SetActive(false);
                    _dmwPower.SetActive(true);
                }, 0.5f);
            }, 0.5f);
        }
    }
}
