/*
 * Drives the shaved-ice sequence for four bowls in trans_ChengBingWans. StartBaoBing opens the
 * machine and slides trans_BingKuaiWan into place; after the pour, MakeIceBowControl calls
 * StartRotate, which closes the head, brings in the first bowl and switches to the making camera
 * before StartRotateInit enables the crank. MakeIceMachineControl then feeds crank progress into
 * OnTakeIce, which grows the current ice and, at progress 1, calls OnShowNewBow to swap bowls.
 * After the fourth bowl, the machine moves away and ShowBowInCenter lines up all bowls for display
 * before MakeIceManager.OnShowMask is called. While trans_BingKuaiWan is not being touched, Update
 * pulses its scale every _maxTime seconds as a hint.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceBaoBingControl : SOMonoSingleton<MakeIceBaoBingControl>
    {
        public GameObject IceShowEffect;
        public Transform trans_BingKuaiWan;
        public Transform trans_ChengBingWanAll;
        public Transform BingKuaiWanEndPoint;
        public Transform BingKuaiWanInitPoint;
        public Transform ChengBingWanEndPoint;
        public Transform ChengBingWanInitPoint;
        public Transform ChengBingWanOutpointHalf;
        public Transform ChengBingWanOutPoint;
        public GameObject IceAll;
        public Transform[] trans_ChengBingWans = new Transform[4];
        public Transform SuiBingJiOutPoint;
        public Transform[] trans_Ice = new Transform[4];

        public MakeIceMachineControl machineControl;
        public Transform MachineCube;
        public GameObject UIMask;
        public GameObject RotateEffect;
        private bool _isBingKuaiWanTouch;
        private float _currentTime;
        private float _maxTime = 5;
        /// <summary>
        /// Starts at -1 so the first OnShowNewBow call selects bowl 0; values 1 to 3 swap bowls and
        /// 4 ends the sequence.
        /// </summary>
        private int _chengbingwanIndex = -1;
        private int _currentIndex;
        private float _inTime = 0.6f;
        private float _outTime = 1f;
        private float _suibingjiOutTime = 0.6f;
        private float _showTime = 2.5f;
        /// <summary>
        /// Index into trans_Ice and iceEffects for the ice currently growing; it advances once per
        /// finished bowl.
        /// </summary>
        private int _iceIndex = 0;
        public GameObject[] iceEffects = new GameObject[4];
        private float _increseXZ;
        private float _increseY;
        /// <summary>
        /// The hint timer runs only while ResetTip_TRUE has not been called more recently than
        /// ResetTip_FALSE.
        /// </summary>
        private void Update()
        {
            if (!_isBingKuaiWanTouch)
            {
                OnJudgeIsTip();
            }
        }

        private void OnJudgeIsTip()
        {
            // With _maxTime 5, the hint fires about every 5 seconds of no touch and the timer then
            // restarts from zero.
            _currentTime += Time.deltaTime;
            if (_currentTime >= _maxTime)
            {
                OnControlScale(trans_BingKuaiWan);
                _currentTime = 0;
            }
        }

        /// <summary>
        ///  进行缩放提示
        /// </summary>
        /// <param name="trans">目标物体</param>
        private void OnControlScale(Transform trans)
        {
            // The starting scale is captured first so the second tween returns exactly to it after
            // growing by 0.1 on each axis.
            Vector3 oriScal = trans.localScale;
            trans.DOScale(oriScal + new Vector3(0.1f, 0.1f, 0.1f), 0.3f).OnComplete(() =>
            {
                trans.DOScale(oriScal, 0.3f).SetEase(Ease.OutBounce);
            });
        }
        public void ResetTip_TRUE()
        {
            _currentTime = 0;
            _isBingKuaiWanTouch = true;
        }

        public void ResetTip_FALSE()
        {
            _currentTime = 0;
            _isBingKuaiWanTouch = false;
        }


        bool _isIceShow = false;


        /// <summary>
        /// Resets both indices and puts the ice bowl and the bowl group at their start points, then
        /// moves the ice bowl to its end point after 0.4 seconds.
        /// </summary>
        public void StartBaoBing()
        {
            machineControl.OpenHead();
            _chengbingwanIndex = -1;
            _iceIndex = 0;
            trans_BingKuaiWan.position = BingKuaiWanInitPoint.position;
            trans_ChengBingWanAll.position = ChengBingWanInitPoint.position;
            StartCoroutine(WaitSonmethingTime(0.4f, "ShowBow"));

        }
        /// <summary>
        /// The 0.4-second wait gives the close-head animation time before the camera changes and
        /// the first bowl arrives.
        /// </summary>
        public void StartRotate()
        {
            machineControl.CloseHead();
            StartCoroutine(WaitSonmethingTime(0.4f, "ChangeCamera"));
        }
        /// <summary>
        /// Parents IceAll under the machine so it follows the machine when that later moves out at
        /// the end.
        /// </summary>
        public void StartRotateInit()
        {
            machineControl.OnClickRotateReady();
            machineControl.isCanRotate = true;
            IceAll.transform.parent = machineControl.gameObject.transform;
            Debug.Log("开始旋转把手，刨冰");
            RotateEffect.SetActive(true);
        }

        /// <summary>
        /// Each call advances the bowl index: the previous bowl leaves through the half point and
        /// then the out point, and the next bowl moves in. Ice is allowed to grow only when the
        /// incoming tween completes and sets isIceActive.
        /// </summary>
        public void OnShowNewBow()
        {
            _chengbingwanIndex += 1;
            Debug.Log("进来碗的index：" + _chengbingwanIndex);

            // Reached on the fifth call, after the fourth bowl is full; the last bowl shifts aside
            // and the machine leaves before the camera turns to the display.
            if (_chengbingwanIndex >= 4)
            {
                trans_ChengBingWans[3].DOLocalMoveX(-0.2f, _suibingjiOutTime);
                Debug.Log("刨冰结束，展示刨冰");
                machineControl.transform.DOMove(SuiBingJiOutPoint.position, _suibingjiOutTime).OnComplete(() =>
                {
                    SOMonoSingleton<MakeIceCameraManager>.Ins.TurnToOthersCamera(ShowBowInCenter);

                });
                return;
            }
            if (_chengbingwanIndex == 0)
            {
                trans_ChengBingWans[_chengbingwanIndex].DOMove(ChengBingWanEndPoint.position, _inTime).OnComplete(() =>
                {
                    machineControl.isIceActive = true;
                });
            }
            else
            {
                // The lambda reads _chengbingwanIndex when the tween completes, not when it
                // starts.
                trans_ChengBingWans[_chengbingwanIndex - 1].DOMove(ChengBingWanOutpointHalf.position, 0.3f).OnComplete(() =>
                {
                    trans_ChengBingWans[_chengbingwanIndex - 1].DOMove(ChengBingWanOutPoint.position, _outTime);
                });

                trans_ChengBingWans[_chengbingwanIndex].DOMove(ChengBingWanEndPoint.position, _inTime).OnComplete(() =>
                {
                    machineControl.isIceActive = true;
                });
            }
        }

        private void ShowBowInCenter()
        {
            SOMonoSingleton<MakeIceCameraManager>.Ins.UpCamera.gameObject.SetActive(false);
            SOMonoSingleton<MakeIceCameraManager>.Ins.ShowCamera.gameObject.SetActive(true);
            for (int i = 0; i < 4; i++)
            {
                // A zero duration applies the 0.65 scale at once.
                trans_ChengBingWans[i].DOScale(0.65f, 0);
                if (i == 3)
                {
                    // Only the last bowl's tween triggers the follow-up, so the display step waits
                    // for bowl 3 to arrive.
                    trans_ChengBingWans[i].DOMove(trans_ShowPoint[i].position, _inTime + 0.5f).OnComplete(() =>
                    {
                        Debug.Log("展示结束，开始等待转换");
                        for (int index = 0; index < 4; index++)
                        {
                            iceEffects[index].SetActive(false);
                        }
                        IceShowEffect.SetActive(true);
                        UIMask.SetActive(true);
                        StartCoroutine(WaitSonmethingTime(_showTime, "ShowIceBow"));
                    });
                }
                else
                {
                    trans_ChengBingWans[i].DOMove(trans_ShowPoint[i].position, _inTime + 0.5f);
                }
            }
        }

        public Transform[] trans_ShowPoint = new Transform[4];

        /// <summary>
        /// time is crank progress from 0 to 1. For example, at 0.5 the ice scale becomes 0.925 on X
        /// and Z and 0.725 on Y; at 1 it is 1 on every axis.
        /// </summary>
        public void OnTakeIce(float time)
        {
            _increseXZ = 0.15f * time;
            _increseY = 0.55f * time;
            // The ice object and its effect appear once progress passes 0.05, and _isIceShow stops
            // this from repeating for the same bowl.
            if (time > 0.05 && _isIceShow == false)
            {
                RotateEffect.SetActive(false);
                trans_Ice[_iceIndex].gameObject.SetActive(true);
                iceEffects[_iceIndex].SetActive(true);
                _isIceShow = true;
            }
            trans_Ice[_iceIndex].SetLocalScaleX(0.85f + _increseXZ);
            trans_Ice[_iceIndex].SetLocalScaleY(0.45f + _increseY);
            trans_Ice[_iceIndex].SetLocalScaleZ(0.85f + _increseXZ);

            // An exact comparison works because MakeIceMachineControl clamps progress to exactly 1
            // when the bowl fills.
            if (time == 1)
            {
                OnShowNewBow();
                _increseXZ = 0.85f;
                _increseY = 0.45f;
                machineControl.isIceActive = false;
                _isIceShow = false;
                _iceIndex += 1;
            }


        }


        /// <summary>
        /// Runs one delayed step chosen by type; a null or unmatched type only waits.
        /// </summary>
        IEnumerator WaitSonmethingTime(float time = 0, string type = null)
        {
            yield return new WaitForSeconds(time);
            if ("ShowBow" == type)
            {
                trans_BingKuaiWan.DOMove(BingKuaiWanEndPoint.position, 0.3f);
            }
            else if ("ChangeCamera" == type)
            {
                //转换视角开始制作

                OnShowNewBow();
                MachineCube.LookAt(SOMonoSingleton<MakeIceCameraManager>.Ins.MakingIceCamera.transform.position);

                SOMonoSingleton<MakeIceCameraManager>.Ins.TurnToMakingIceCamera(StartRotateInit);
            }
            else if ("ShowIceBow" == type)
            {

                IceShowEffect.SetActive(false);
                UIMask.SetActive(false);
                SOMonoSingleton<MakeIceCameraManager>.Ins.UpCamera.gameObject.SetActive(true);
                SOMonoSingleton<MakeIceCameraManager>.Ins.ShowCamera.gameObject.SetActive(false);
                SOMonoSingleton<MakeIceManager>.Ins.OnShowMask();

            }
        }
    }
}
