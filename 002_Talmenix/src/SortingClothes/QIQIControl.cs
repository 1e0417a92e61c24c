/*
 * Moves and voices the QIQI character by swapping between two character objects, tweening their
 * transforms with DOTween and setting bool parameters on the body and clothes animators.
 * ChangeQIQI runs one scripted action per QIQIType and calls the optional complete callback when
 * that action is done, which is how GameMain chains its steps. _currentQIQI holds the object in
 * use, and SetValue must run after it changes so the animator fields point at the new object.
 * Entry and exit timings depend on GameMain's CurrentScreenType, which must be set before those
 * actions run.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Talmenix.Alvedex;

namespace SortingClothes
{
    public class QIQIControl : Singleton<QIQIControl>
    {
        /// <summary>
        /// Both animator fields are overwritten by SetValue, so values assigned in the Inspector
        /// are replaced in Awake.
        /// </summary>
        public Animator _qiqiAnimator;
        public Animator _clothesAnimator;

        private GameObject _currentQIQI;
        [Header("抱乱衣服的奇奇")]
        public GameObject _qiqi1;
        [Header("抱整理好衣服的奇奇")]
        public GameObject _qiqi2;

        [Header("奇奇初始位置")]
        public Transform _positionTransform1;
        [Header("奇奇去衣柜方向")]
        public Transform _positionTransform2;
        [Header("奇奇衣柜前位置")]
        public Transform _positionTransform3;
        [Header("奇奇结束位置")]
        public Transform _positionTransform4;
        [Header("奇奇入场4:3位置")]
        public Transform _positionTransform5;
        [Header("奇奇入场16:9位置")]
        public Transform _positionTransform6;
        [Header("奇奇入场2:1位置")]
        public Transform _positionTransform7;



        void Awake()
        {
            // Awake places _qiqi1 at the initial spot; the entry action later moves it to a
            // screen-specific start point and walks it back here.
            _currentQIQI = _qiqi1;
            _currentQIQI.transform.position = _positionTransform1.position;
            _currentQIQI.transform.rotation = _positionTransform1.rotation;
            SetValue();
           
            UnificationUtility.QiQiDressCloths(_qiqi1.transform);
            UnificationUtility.QiQiDressCloths(_qiqi2.transform);
        }

        void SetValue()
        {
            _currentQIQI.SetActive(true);
            _qiqiAnimator = _currentQIQI.GetComponent<Animator>();
            // Find looks for a direct child named 衣服; if it is missing, GetComponent on the null
            // result throws, so both character objects need that child.
            _clothesAnimator = _currentQIQI.transform.Find("衣服").GetComponent<Animator>();
        }

        /// <summary>
        /// 改变奇奇状态
        /// </summary>
        public void ChangeQIQI(QIQIType type, Action complete = null)
        {
            switch (type)
            {
                //入场
                case QIQIType.入场:
                    //设置初始走入位置
                    Transform t; float time = 0;
                    // Start point and walk time by screen type: Screen4X3 uses _positionTransform5
                    // over 2.5 s, Screen16X9 uses _positionTransform6 over 3.2 s, and any other
                    // value uses _positionTransform7 over 3.5 s.
                    switch (GameMain.Instance.CurrentScreenType)
                    {
                        case ScreenType.Screen4X3:
                            t = _positionTransform5;
                            time = 2.5f;
                            break;
                        case ScreenType.Screen16X9:
                            t = _positionTransform6;
                            time = 3.2f;
                            break;
                        default:
                            t = _positionTransform7;
                            time = 3.5f;
                            break;
                    }
                    _currentQIQI.transform.position = t.position;
                    _currentQIQI.transform.rotation = t.rotation;

                    //走路动画开始
                    AnimatorState("walk", true);
                    //走到初始位置
                    _currentQIQI.transform.DOMove(_positionTransform1.position, time).SetEase(Ease.Linear).OnComplete(() => {
                        //走路动画结束
                        AnimatorState("walk", false);
                        //调整到中间位置
                        _currentQIQI.transform.DORotateQuaternion(_positionTransform1.rotation, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            // Reached only after the linear walk and a 0.5 s turn, so on 16:9
                            // complete runs about 3.7 s after the call.
                            if (complete != null) complete();
                        });
                    });
                    // This footstep sound keeps going until the 开场白 case destroys it.
                    SoundControl.Instance.Play(SoundType.脚步声转身第一脚落下时播放);
                    break;
                //开场白
                case QIQIType.开场白:
                    SoundControl.Instance.DestroySound(SoundType.脚步声转身第一脚落下时播放);
                    QIQISpeak(VoiceType.衣服好乱呀一起把他们折好放进衣柜吧, complete);
                    break;
                //开始叠衣服
                case QIQIType.开始叠衣服:
                    // Only hides _qiqi1. _currentQIQI still refers to it until 叠衣服完成 swaps in
                    // _qiqi2, and complete is never called here.
                    _qiqi1.SetActive(false);
                    break;
                //叠衣服完成
                case QIQIType.叠衣服完成:
                    // From here on, animator calls go to _qiqi2, once SetValue has refetched both
                    // animators.
                    _currentQIQI = _qiqi2;
                    _currentQIQI.SetActive(true);
                    SetValue();
                    QIQISpeak(VoiceType.好棒呀衣服全都叠好啦一起把它们放进衣柜吧, complete);
                    break;
                //去衣柜
                case QIQIType.去衣柜:
                    //脚步声转身第一脚落下时播放
                    SoundControl.Instance.Play(SoundType.脚步声转身第一脚落下时播放);
                    // The chain is a 0.5 s turn, a 3.5 s walk to _positionTransform3 and a 0.5 s
                    // turn with default easing, so complete runs about 4.5 s later, after walking
                    // stops.
                    AnimatorState("walk", true);
                    //转身到衣柜初始位置
                    _currentQIQI.transform.DORotateQuaternion(_positionTransform2.rotation, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                   {
                       //走到衣柜
                       _currentQIQI.transform.DOMove(_positionTransform3.position, 3.5f).SetEase(Ease.Linear).OnComplete(() =>
                       {
                           //调整到最终位置
                           _currentQIQI.transform.DORotateQuaternion(_positionTransform3.rotation, 0.5f).OnComplete(() =>
                           {
                               AnimatorState("walk", false);
                               if (complete != null) complete();
                           });

                       });
                   });
                    break;
                //到衣柜
                case QIQIType.到衣柜:
                    QIQISpeak(VoiceType.一起帮衣服放到正确的位置上吧, complete);
                    break;
                //去主界面
                case QIQIType.去主场景:
                    SoundControl.Instance.Play(SoundType.脚步声转身第一脚落下时播放);
                    AnimatorState("walk", true);
                    //转身到主界面初始位置
                    _currentQIQI.transform.DORotateQuaternion(_positionTransform4.rotation, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                   {
                       //走到家
                       _currentQIQI.transform.DOMove(_positionTransform4.position, 2.5f).SetEase(Ease.Linear).OnComplete(() =>
                         {
                             AnimatorState("walk", false);
                         });
                   });


                    // Here complete is timed by GetEndTime, not by the tweens, whose turn and walk
                    // take 3 s in total. On 4:3 (2 s) and 16:9 (2.7 s) the callback runs before
                    // the walk ends; on 2:1 (3 s) it runs at about the same moment.
                    this.InvokeWaitForSeconds(() => { if (complete != null) complete(); }, GetEndTime());
                    break;
                default:
                    break;
            }
        }

        public float GetEndTime()
        {
            // The default branch returns 3, the same as Screen2X1.
            switch (GameMain.Instance.CurrentScreenType)
            {
                case ScreenType.Screen4X3:
                    return 2f;
                case ScreenType.Screen16X9:
                    return 2.7f;
                case ScreenType.Screen2X1:
                    return 3f;
                default:
                    return 3;
            }
        }


        /// <summary>
        /// 奇奇语音
        /// </summary>
        public void QIQISpeak(VoiceType type, Action complete = null)
        {
            this.CancleInvokeAllWait();
            SoundControl.Instance.Play(type);
            AnimatorState("speak", true);
            // speak stays true for the clip length that GetSoundLength reports, then is cleared
            // before complete runs.
            this.InvokeWaitForSeconds(() => {
                AnimatorState("speak", false);
                if (complete != null) complete();
            }, SoundControl.Instance.GetSoundLength(type), false);
        }

        void AnimatorState(string state, bool b, bool clothes = true)
        {
            // Every call in this class leaves clothes at its default of true, so _clothesAnimator
            // is always set as well; only _qiqiAnimator is skipped when it is missing.
            if (_qiqiAnimator) _qiqiAnimator.SetBool(state, b);
            if (clothes) _clothesAnimator.SetBool(state, b);
        }

    }
}
