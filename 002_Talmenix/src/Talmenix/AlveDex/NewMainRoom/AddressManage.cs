/*
 * Runs an age check on a card: the child picks an age, then a zodiac animal, and the pair is
 * looked up in an age-to-animals table built from the current lunar year. Button scripts reach
 * SetAge and SetZodiac through the static Instance. Each spoken confirmation opens the next step,
 * and the zodiac one ends in GetRightAge. A match records the age, and ExitBefore then plays the
 * put-away animations, destroys the card and calls Exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Talmenix.Cube;
using DG.Tweening;
using Talmenix.Uno;
using Talmenix.Alvedex;

namespace Talmenix.Alvedex.NewMainRoom
{

    public class AddressManage : InteractionBase
    {
        /// <summary>
        /// Set in Awake; the age and zodiac button scripts reach the panel only through this field.
        /// </summary>
        public static AddressManage Instance;

        public Text _addressText;
        public Text _ageText;
        public Text _zodiacText;
        public Text _resultText;

        public Transform _ageTransform;
        public Transform _zodiacTransform;

        public ChangeAgeManage _ageManage;
        public ChangeZodiacManage _zodiacManage;

        /// <summary>
        /// The cycle order matters: the table steps one index back per year.
        /// </summary>
        private string[] _zodiacList = new string[12] { "鼠", "牛", "虎", "兔", "龙", "蛇", "马", "羊", "猴", "鸡", "狗", "猪" };
        /// <summary>
        /// Taken as the animal of the year passed to GetAgeMatchZodiacList; FindIndex gives -1 if
        /// it is not in _zodiacList.
        /// </summary>
        private string _referenceZodiac = "狗";

        /// <summary>
        /// Keys are ages 1 to 6; the table stays empty until the deferred build in Start runs.
        /// </summary>
        private Dictionary<int, List<string>> _ageMatchZodiac = new Dictionary<int, List<string>>();

        public GameObject _card;
        private Animator _cardAnimator;
        public GameObject _mask;

        private string _age;
        private string _zodiac;

        private int _rightAge;

        private ChineseLunisolar _chineseLunisolar;
        private Action _onStoped;


        /// <summary>
        /// Counts back from the current lunar year's animal, treating referenceYear as a year of
        /// _referenceZodiac.
        /// </summary>
        private Dictionary<int, List<string>> GetAgeMatchZodiacList(int referenceYear)
        {
            DebugBuild.LogError("---------------获取某年前6岁的生肖对应表----------------" + referenceYear.ToString());
            var ageMatchZodiac = new Dictionary<int, List<string>>();
            int offset = GetOffsetChineseLunisolar();

            int _referenceIndex = Array.FindIndex(_zodiacList, n => n == _referenceZodiac);

            // Example: reference index 10 and a lunar year two later give 12, which the next line
            // wraps to 0.
            _referenceIndex = _referenceIndex + (offset - referenceYear);
            // Wraps round the twelve animals for any later lunar year.
            _referenceIndex = _referenceIndex % _zodiacList.Length;

            // With current index 0, age 1 gives indices 11 and 10, age 2 gives 11, 10 and 9, and
            // age 6 gives 7, 6 and 5.
            for (int i = 1; i < 7; i++)
            {
                var list = new List<string>();
                // Age 1 takes the animals of one and two years back; each later age i takes i-1, i
                // and i+1 years back.
                if (i == 1)
                {
                    int nowYearIndex = GetRealIndex(_referenceIndex - i);
                    int lastYearIndex = GetRealIndex(_referenceIndex - i - 1);
                    list.Add(_zodiacList[nowYearIndex]);
                    list.Add(_zodiacList[lastYearIndex]);
                    DebugBuild.LogError(i.ToString() + "---------------获取某年前6岁的生肖对应表----------------" + _zodiacList[nowYearIndex]);
                    DebugBuild.LogError(i.ToString() + "---------------获取某年前6岁的生肖对应表----------------" + _zodiacList[lastYearIndex]);
                }
                else
                {
                    int nowYearIndex = GetRealIndex(_referenceIndex - (i - 1));
                    int lastYearIndex = GetRealIndex(_referenceIndex - (i - 1) - 1);
                    int lastLastYearIndex = GetRealIndex(_referenceIndex - (i - 1) - 2);
                    list.Add(_zodiacList[nowYearIndex]);
                    list.Add(_zodiacList[lastYearIndex]);
                    list.Add(_zodiacList[lastLastYearIndex]);
                    DebugBuild.LogError(i.ToString() + "----------------获取某年前6岁的生肖对应表---------------" + _zodiacList[nowYearIndex]);
                    DebugBuild.LogError(i.ToString() + "----------------获取某年前6岁的生肖对应表---------------" + _zodiacList[lastYearIndex]);
                    DebugBuild.LogError(i.ToString() + "----------------获取某年前6岁的生肖对应表---------------" + _zodiacList[lastLastYearIndex]);
                }
                ageMatchZodiac.Add(i, list);
            }
            return ageMatchZodiac;
        }


        /// <summary>
        /// Adds the length once, so inputs from -12 to 11 come back as 0 to 11; lower inputs stay
        /// negative.
        /// </summary>
        private int GetRealIndex(int index)
        {
            if (index < 0)
            {
                return index = index + _zodiacList.Length;
            }
            return index;
        }

        private void Awake()
        {
            Instance = this;

            _addressText.text = "";
            _ageText.text = "";
            _zodiacText.text = "";
            _resultText.text = "";
            // Added at runtime, so GetOffsetChineseLunisolar works only after Awake.
            _chineseLunisolar = gameObject.AddComponent(typeof(ChineseLunisolar)) as ChineseLunisolar;
            CreateCard();
        }

        // Use this for initialization
        void Start()
        {
            _ageTransform.gameObject.SetActive(false);
            _zodiacTransform.gameObject.SetActive(false);

            // Deferred to the end of the frame; until then the table is empty and every check
            // fails.
            this.InvokeWaitForEndOfFrame(() =>
            {
                _ageMatchZodiac = GetAgeMatchZodiacList(2018);
            });

            transform.localScale = Vector3.zero;
            Singleton<MainRoomManage>.Instance._newKiKiControl.PlayAnimation("掏卡片", null, null, "", true);
            // When the action registered for 掏卡片 at 0.65f fires, the panel grows over 0.5 s, then
            // the age buttons show and the question repeats with 5 s gaps.
            AnimatorControl.Instance.AddMoveAction("掏卡片", 0.65f, () =>
            {
                transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    _ageTransform.gameObject.SetActive(true);
                    _ageManage.Show();

                    //播放询问语音
                    PlayVoiceLoop("小朋友，你今年几岁啦？", 5f);
                });
            });
            // Turned on only now so the card's 掏卡片 clip runs alongside the character's.
            _cardAnimator.gameObject.SetActive(true);
            AnimatorControl.Instance.Play(_cardAnimator, "掏卡片", false, 0.02f);
        }

        /// <summary>
        /// 创建卡片
        /// </summary>
        private void CreateCard()
        {
            // worldPositionStays false keeps the prefab's local layout under the character; the
            // card stays inactive until Start.
            GameObject card = GameObject.Instantiate(_card);
            card.transform.SetParent(Singleton<MainRoomManage>.Instance._newKiKiControl.transform, false);
            _cardAnimator = card.GetComponent<Animator>();
            card.SetActive(false);
        }

        /// <summary>
        /// 获取当前时间并计算当前农历年份
        /// </summary>
        /// <returns>year</returns>
        public int GetOffsetChineseLunisolar()
        {
            var nowTime = DateTime.Now;
            _chineseLunisolar.GetLunarCalendar(nowTime);
            string year = _chineseLunisolar.GetYear;
            string month = _chineseLunisolar.GetMonth;
            string day = _chineseLunisolar.GetDay;

            DebugBuild.LogError("----------获取农历------------" + "year:" + year + "---month:" + month + "---day:" + day);
            // int.Parse throws unless the converter's year string is an integer.
            return int.Parse(year);
        }

        /// <summary>
        /// The button's GameObject name is the age: a number or "7+"; a null button is ignored.
        /// </summary>
        public void SetAge(GameObject btn)
        {
            if (btn == null)
            {
                return;
            }
            _age = (btn).name;

            StopVoice();
            StopVoiceLoop();
            string temp = _age;
            if (_age == "7+")
            {
                temp = "7";
            }
            // The zodiac buttons and their repeating question wait for the age voice to end, while
            // the age buttons hide at once below.
            PlayVoice(temp + "岁", () =>
            {
                _zodiacTransform.gameObject.SetActive(true);
                _zodiacManage.Show();
                //播放询问语音
                PlayVoiceLoop("小朋友，你属什么动物？", 5f);
            });

            int realAge = -1;
            if (realAge != -1)
            {
                MyDebug(_age + "--------------有计算后的周岁值-------------" + realAge.ToString());
                _rightAge = realAge;
                _ageText.text = _rightAge.ToString();
            }
            else if (_age == "7+")
            {
                _ageText.text = _age;
            }
            else
            {
                // Other names must parse as integers, or int.Parse throws before the age panel
                // hides.
                _rightAge = int.Parse(_age);
                _ageText.text = _rightAge.ToString();
            }
            _ageTransform.gameObject.SetActive(false);
        }

        /// <summary>
        /// The button name is the animal; the check runs only after it has been spoken.
        /// </summary>
        public void SetZodiac(GameObject btn)
        {
            if (btn == null)
            {
                return;
            }
            _zodiac = (btn).name;
            StopVoice();
            StopVoiceLoop();
            PlayVoice(_zodiac, () =>
            {
                _ageTransform.gameObject.SetActive(false);
                _zodiacTransform.gameObject.SetActive(false);
                GetRightAge();
            });

            _zodiacText.text = _zodiac;
        }

        /// <summary>
        /// Matches only when the chosen animal is in the list for _rightAge, so values outside 1 to
        /// 6 never match. For example, with current index 0, age 2 accepts 鸡 (index 9) but not 羊
        /// (index 7).
        /// </summary>
        public void GetRightAge()
        {
            MyDebug(_age + "--------------真实的年龄值-------------" + _rightAge);
            var match = false;

            // An age of 0 fails without a lookup; "7+" skips this test and uses whatever _rightAge
            // already holds.
            if (_age != "7+" && int.Parse(_age) == 0)
            {
                MyDebug("--------------无正确选项-------------0");
            }
            else
            {
                foreach (var kv in _ageMatchZodiac)
                {
                    if (kv.Key == _rightAge)
                    {
                        if (kv.Value.Contains(_zodiac))
                        {
                            match = true;
                        }
                        break;
                    }
                }
            }

            if (match)
            {
                _resultText.text = "匹配成功";
                MyDebug("------周岁值: " + _rightAge + "--------------匹配成功-------------" + _zodiac);
                // Only a match writes BabyAge, so after a failure ExitBefore reads the earlier
                // value.
                BabyInfoController.BabyAge = _rightAge;
            }
            else
            {
                _ageText.text = _age;
                _resultText.text = "匹配失败";
                MyDebug(_age + "------周岁值: " + _rightAge + "--------------匹配失败-------------" + _zodiac);
            }
            ExitBefore();
        }

        /// <summary>
        /// Hides the mask and shrinks the panel over 0.3 s; the character and card then play 看着卡片
        /// and 收回卡片 in step, and only the end of 收回卡片 destroys the card and calls Exit.
        /// </summary>
        private void ExitBefore()
        {
            _mask.SetActive(false);
            transform.DOScale(Vector3.zero, 0.3f).OnComplete(() =>
            {
                // Ages of 4 or more get the first line, lower ones the second.
                var word = BabyInfoController.BabyAge >= 4 ? "你比奇奇大一点呢" : "你比奇奇小一点呢，奇奇是哥哥";
                Singleton<MainRoomManage>.Instance._newKiKiControl.PlayAnimation("看着卡片", word, () =>
                {
                    Singleton<MainRoomManage>.Instance._newKiKiControl.PlayAnimation("收回卡片", () =>
                    {
                        GameObject.Destroy(_cardAnimator.gameObject);
                        Exit();
                    }, null, "", true);
                    AnimatorControl.Instance.Play(_cardAnimator, "收回卡片", false, 0.02f);
                }, null, "", true);
                AnimatorControl.Instance.Play(_cardAnimator, "看着卡片", false, 0.02f);
            });
        }

        /// <summary>
        /// 复制List
        /// </summary>
        public static List<T> CopyToList<T>(List<T> oldList)
        {
            // Shallow copy in order; an empty list gives an empty list, and a null list throws.
            List<T> newList = new List<T>();
            for (int i = 0; i < oldList.Count; i++)
            {
                newList.Add(oldList[i]);
            }
            return newList;
        }

        #region 语音
        public void PlayVoice(string audioName, Action stopAction = null)
        {
            //播放标音
            Singleton<SceneAudioManage>.Instance.PlayVoiceForDescription(audioName, stopAction, false);
        }

        public void StopVoice()
        {
        }

        /// <summary>
        /// Each play's end schedules a loopCDTime-second wait that calls this again, so the prompt
        /// repeats until StopVoiceLoop cancels the pending wait.
        /// </summary>
        public void PlayVoiceLoop(string audioName, float loopCDTime)
        {
            PlayVoice(audioName, () =>
            {
                //监听到语音播放结束后，开启间隔时间，之后播放loop
                this.InvokeWaitForSeconds(() =>
                {
                    PlayVoiceLoop(audioName, loopCDTime);
                }, loopCDTime);
            });
        }

        /// <summary>
        /// Called before each answer is spoken so the old question stops repeating.
        /// </summary>
        public void StopVoiceLoop()
        {
            this.CancleInvokeAllWait();
        }
        #endregion

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Always logs via DebugBuild; debug builds also send the message to WindowDebug with a
        /// "bs_" prefix.
        /// </summary>
        public static void MyDebug(string message)
        {
            if (LazyEasyAccess<BasicEntry>.Ins.IsDebugBuild())
            {
                Singleton<WindowDebug>.Instance.WinDebug("bs_" + message);
            }
            DebugBuild.LogError(message);
        }

    }
}
