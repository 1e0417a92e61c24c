/*
 * Runs the ice-making activity as a linear chain of steps held in currentState. Start seeds Idle
 * and advances at once, so the BaoBing step starts through baobingControl as soon as the scene
 * runs. OnShowMask plays a shrink-then-grow mask transition. When the mask reaches zero size, it
 * clears the ending step's objects with OnJudgeStopState and then advances with
 * OnJudgeCurrentSateTurnNext. Only the BaoBing and GuoJiang transitions start a controller. The
 * later steps only change currentState.
 */
using UnityEngine;
using DG.Tweening;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceManager : SOMonoSingleton<MakeIceManager>
    {
        /// <summary>
        /// This is the step now in progress. OnShowMask's callback reads it twice: first to choose
        /// which step to clean up, then to choose which step comes next.
        /// </summary>
        public MakeIceCurrentState currentState;

        // 刨冰步骤变量
        [Space(20)]
        public MakeIceBaoBingControl baobingControl;
        public GameObject baobingPoint;
        public GameObject baobingObj;

        // 果酱步骤变量
        [Space(20)]
        public MakeIceGuoJiangControl guojiangControl;

        // 过场动画所用遮罩件
        [Space(20)]
        public RectTransform rectTransMask;

        // Use this for initialization
        void Start()
        {
            // Seeding Idle and advancing right away means the scene opens in MakeBaoBing with the
            // BaoBing controller already started.
            currentState = MakeIceCurrentState.Idle;

            OnJudgeCurrentSateTurnNext(currentState);
        }

        /// <summary>
        /// 根据当前步骤状态，进入下一步骤
        /// </summary>
        /// <param name="state"></param>
        public void OnJudgeCurrentSateTurnNext(MakeIceCurrentState state)
        {
            // Each case sets the next state before calling that step's start method, so
            // currentState already names the new step while it starts. For example, from
            // MakeBaoBing the state becomes MakeGuoJiang and then StartGuoJiang runs.
            switch (state)
            {
                case MakeIceCurrentState.Idle:

                    currentState = MakeIceCurrentState.MakeBaoBing;

                    StartBaoBing();

                    break;

                case MakeIceCurrentState.MakeBaoBing:

                    currentState = MakeIceCurrentState.MakeGuoJiang;

                    StartGuoJiang();

                    break;

                // From MakeGuoJiang onward the cases only move currentState. StartGuoPian,
                // StartZhuangShi and OnSuccess are not called from here.
                case MakeIceCurrentState.MakeGuoJiang:

                    currentState = MakeIceCurrentState.MakeGuoPian;

                    break;

                case MakeIceCurrentState.MakeGuoPian:

                    currentState = MakeIceCurrentState.MakeZhuangShi;

                    break;

                case MakeIceCurrentState.MakeZhuangShi:

                    currentState = MakeIceCurrentState.Success;

                    break;

                // Success has no case here, so advancing from Success logs this message and leaves
                // the state unchanged.
                default:
                    Debug.Log("! OnJudgeCurrentSateTurnNext  ERROR  !!!!!!!!!!!!");
                    break;
            }
        }

        /// <summary>
        /// 清除当前步骤使用过的OBJ
        /// </summary>
        /// <param name="current"></param>
        public void OnJudgeStopState(MakeIceCurrentState current)
        {
            // Takes the step that is ending. Only MakeBaoBing has cleanup work; every other listed
            // state does nothing.
            switch (current)
            {
                case MakeIceCurrentState.Idle:

                    break;

                case MakeIceCurrentState.MakeBaoBing:

                    StopBaoBing();

                    break;

                case MakeIceCurrentState.MakeGuoJiang:


                    break;

                case MakeIceCurrentState.MakeGuoPian:


                    break;

                case MakeIceCurrentState.MakeZhuangShi:


                    break;

                case MakeIceCurrentState.Success:


                    break;

                default:
                    Debug.Log("! OnJudgeCurrentSateTurnNext  ERROR  !!!!!!!!!!!!");
                    break;
            }
        }

        /// <summary>
        ///　开启刨冰程序 
        /// </summary>
        public void StartBaoBing()
        {
            Debug.Log("开始制作刨冰互动！");

            baobingControl.StartBaoBing();
        }

        /// <summary>
        /// 清除刨冰环节产生的OBJ
        /// </summary>
        public void StopBaoBing()
        {
            Debug.Log("清除刨冰环节OBJ");

            // The BaoBing objects are deactivated, not destroyed, so they still exist in the scene
            // afterwards.
            baobingPoint.SetActive(false);

            baobingObj.SetActive(false);
        }

        /// <summary>
        /// 开始果酱互动
        /// </summary>
        public void StartGuoJiang()
        {
            Debug.Log("开始果酱互动");     

            guojiangControl.StartGuoJiang();
        }

        /// <summary>
        /// 开始果片互动
        /// </summary>
        public void StartGuoPian()
        {
            Debug.Log("开始果片互动");
        }

        /// <summary>
        /// 开始装饰互动
        /// </summary>
        public void StartZhuangShi()
        {
            Debug.Log("开始装饰互动");
        }

        /// <summary>
        /// 到此结束
        /// </summary>
        public void OnSuccess()
        {
            Debug.Log("--------------全部完成，成功反馈");
        }

        /// <summary>
        /// 遮罩过场
        /// </summary>
        public void OnShowMask()
        {
            Debug.Log("遮罩过场");

            // The mask is forced to 1000x1000 and shown, shrinks to zero over 0.5 s, then grows to
            // 3500x3500 over 0.5 s and is hidden. The step switch happens in between, at zero
            // size.
            rectTransMask.sizeDelta = new Vector2(1000f, 1000f);
            rectTransMask.gameObject.SetActive(true);

            rectTransMask.DOSizeDelta(new Vector2(0, 0), 0.5f).OnComplete(() =>
            {
                // Cleanup must run before advancing, because both calls read currentState. If the
                // order were swapped, the new step would be cleaned up instead of the old one.
                OnJudgeStopState(currentState);

                OnJudgeCurrentSateTurnNext(currentState);

                rectTransMask.DOSizeDelta(new Vector2(3500f, 3500f), 0.5f).OnComplete(() => 
                {
                    rectTransMask.gameObject.SetActive(false);
                });
            });
        }

    }
}
