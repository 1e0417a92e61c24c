/*
 * Runs the ginger-tea mini-game as a step machine. ChangeGamestate records currentStep and, for
 * each CookingStep, moves props with DOTween, toggles objects and plays sounds. Several steps
 * finish by enabling a drag or cooking component on the moved prop. Public methods (ShowGinger,
 * SureButton, ClickSurebtn) let other components push the game forward. Scene points are looked up
 * with GameObject.Find by fixed names at each step, so those objects must exist and be active.
 * Start enters the first step and then caches the bowl's home point and the drinking animators,
 * which that first step does not use.
 */
using DG.Tweening;
using UnityChan;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    /// <summary>
    /// 煮姜茶游戏管理器
    /// </summary>
    public class MakegingerteaControl : Singleton<MakegingerteaControl>
    {
        /// <summary>
        /// Moved and rotated by ChangeCamera to the named camera points.
        /// </summary>
        public Camera _mainCamera;
        /// <summary>
        /// 游戏状态
        /// </summary>
        public CookingStep currentStep;

        /// <summary>
        /// 碗
        /// </summary>
        public GameObject _bowl;
        /// <summary>
        /// 水壶
        /// </summary>
        public GameObject _waterBottle;
        /// <summary>
        /// 生姜
        /// </summary>
        public GameObject _Ginger;
        /// <summary>
        /// 虚线
        /// </summary>
        public GameObject _Dottedline;

        /// <summary>
        /// 蔬菜板
        /// </summary>
        public GameObject Vegetableplate;

        /// <summary>
        /// 锅
        /// </summary>
        public GameObject Saucepan;

        /// <summary>
        /// 批示UI
        /// </summary>
        public GameObject AccessoriesUI;

        /// <summary>
        /// 确定按钮
        /// </summary>
        public GameObject SureBut;

        /// <summary>
        /// Carries the CookmachineOperation that the 煮锅开启 step and the 煮锅搅拌 step drive.
        /// </summary>
        public GameObject cookmachineTrigger;
        /// <summary>
        /// 奇奇喝茶
        /// </summary>
        public GameObject QIQIDrinktea;
        /// <summary>
        /// 黑幕
        /// </summary>
        public GameObject _BlackMask;
        /// <summary>
        /// 燃气灶
        /// </summary>
        public GameObject waterPot;

        [Header("热气特效")]
        /// <summary>
        /// 热气特效
        /// </summary>
        public GameObject _heatEffect;


        /// <summary>
        /// Shared scratch target that most steps overwrite. 倒水 does not set it and reuses whatever
        /// the 放生姜 step last left there (the "放生姜的点" point).
        /// </summary>
        private Vector3 _moveTargetPos;
        /// <summary>
        /// 奇奇煮水时的camera的位置
        /// </summary>
        private Transform _moveCameraTram;
        /// <summary>
        /// Home position of the bowl, taken from "盘子初始点"; the bowl returns here in several steps.
        /// </summary>
        private Vector3 _PropOrigin;
        /// <summary>
        /// Both animators are children of QIQIDrinktea named "Teacup" and "qiqi"; they are used
        /// only in the 完成 step.
        /// </summary>
        private Animator teacup;
        private Animator qiqiAnimator;
        #region//生命周期
        private void Start()
        {
            // Runs before _PropOrigin is assigned, which is harmless because 切生姜 never reads it.
            ChangeGamestate(CookingStep.切生姜);
            _PropOrigin = GameObject.Find("盘子初始点").transform.position;
            SureBut.GetComponent<Button>().onClick.AddListener(() => ClickSurebtn());
            qiqiAnimator = QIQIDrinktea.transform.Find("qiqi").GetComponent<Animator>();
            teacup= QIQIDrinktea.transform.Find("Teacup").GetComponent<Animator>();
        }
        private void OnEnable()
        {
            // Paired with OnDisable: the looping BGM lives while this component is enabled and is
            // destroyed by the same name afterwards.
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS10BGM02")
                .SetLoop(true);
        }
        private void OnDisable()
        {
            SoundManager.Main.DestorySound("GS10BGM02");
        }
        #endregion
        #region//操作
        /// <summary>
        /// 切换游戏阶段
        /// </summary>
        /// <param name="step"></param>
        public void ChangeGamestate(CookingStep step)
        {
            currentStep = step;

            switch (currentStep)
            {
                case CookingStep.切生姜:
                    // Ginger dragging is off while the ginger flies to its point over 1 s; the
                    // dotted line appears only once it lands.
                    _moveTargetPos = GameObject.Find("生姜点").transform.position;
                    _Ginger.GetComponent<DragGinger>().enabled = false;
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000003_1");
                    _Ginger.transform.DOMove(_moveTargetPos, 1).OnComplete(() =>
                    {
                        _Dottedline.SetActive(true);
                    });
                    break;
                case CookingStep.装生姜:
                    _Dottedline.SetActive(false);
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001002");
                    // The display effect starts immediately. The bowl move is deferred through
                    // InvokeWaitForSeconds with 2, then re-enables DragGinger and resets its
                    // OrigiPos to where the ginger now is.
                    Vegetableplate.transform.Find("生姜展示特效").gameObject.SetActive(true);
                    _moveTargetPos = GameObject.Find("装生姜点").transform.position;
                    this.InvokeWaitForSeconds(() =>
                    {
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000003_1");
                        _bowl.transform.DOMove(_moveTargetPos, 1).OnComplete(() =>
                        {
                            _Ginger.GetComponent<DragGinger>().enabled = true;
                            _Ginger.GetComponent<DragGinger>().OrigiPos = _Ginger.transform.position;
                        });
                    }, 2);

                    break;
                case CookingStep.放生姜:
                    // LeadQiQiAnima receives two callbacks. The first resets the scene: mask off,
                    // bowl back on layer 0 after ShowGinger's layer 21, bowl returned home at 0.9
                    // scale, camera cut in 0.1 s. The second moves the bowl to the pour point and
                    // arms DragTobowl.
                    Singleton<ControlUV>.Instance.LeadQiQiAnima(()=> {
                        _BlackMask.SetActive(false);
                        _bowl.SetLayer(0);
                        Vegetableplate.SetActive(false);
                        Saucepan.SetActive(true);
                        _heatEffect.SetActive(true);
                        _bowl.transform.position = _PropOrigin;
                        _bowl.transform.localScale = Vector3.one * 0.9f;

                        ChangeCamera("倒生姜镜头", 0.1f);
                    }, () => {
                        _moveTargetPos = GameObject.Find("放生姜的点").transform.position;
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001005").SetLoop(true);
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000003_1");
                        _bowl.transform.DOMove(_moveTargetPos, 1).OnComplete(() =>
                        {
                            _bowl.GetComponent<DragTobowl>().enabled = true;
                            // Enabled before Init, so the drag component is active when it
                            // initialises.
                            _bowl.GetComponent<DragTobowl>().Init();
                        });
                    });
                    break;
                case CookingStep.倒水:
                    // The bowl goes home while the bottle travels to the target left by 放生姜;
                    // DragWaterbottle is initialised only after the bottle arrives.
                    _bowl.transform.DOMove(_PropOrigin, 0.5f);
                    _waterBottle.SetActive(true);
                    _waterBottle.transform.DOMove(_moveTargetPos, 0.5f).OnComplete(() =>
                    {
                        _waterBottle.GetComponent<DragWaterbottle>().Init();
                    });
                   break;
                case CookingStep.添加辅料:
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000003_2");
                    _bowl.transform.DOMove(_PropOrigin, 0.5f);
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000004");
                    // Slides the accessory panel to anchored x -106, then starts its automatic
                    // scroll, which unlocks picking.
                    Singleton<SelectAccessories>.Instance.MoveUI(-106, () =>
                    {
                        Singleton<SelectAccessories>.Instance.AutomaticScroll();
                    });
                    break;
                case CookingStep.煮锅开启:
                    // This step only shows the button guide; the machine component itself is
                    // enabled in 煮锅搅拌.
                    cookmachineTrigger.GetComponent<CookmachineOperation>()._Buttonguide.SetActive(true);
                    break;
                case CookingStep.煮锅搅拌:
                    cookmachineTrigger.GetComponent<CookmachineOperation>().enabled = true;
                    cookmachineTrigger.GetComponent<CookmachineOperation>().Init();
                    break;
                case CookingStep.完成:
                    // The first callback hides the pot, cuts to "完成镜头" and shows the mask; the
                    // second shows the drinking scene.
                    Singleton<ControlUV>.Instance.LeadQiQiAnima(()=> {
                        Saucepan.SetActive(false);
                        ChangeCamera("奇奇喝茶镜头", 0.1f);
                        _BlackMask.SetActive(true);
                    }, () => {
                        QIQIDrinktea.SetActive(true);
                        // The drink triggers wait for the length of clip "瑟瑟发抖2"; if that clip is
                        // missing, the length is 0.
                        this.InvokeWaitForSeconds(() => {
                            teacup.SetTrigger("drink");
                            qiqiAnimator.SetTrigger("drink");
                            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1004001");
                        },qiqiAnimator.GetAnimationLenghtByName("瑟瑟发抖2"));
                    });
                   
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 切换镜头  string cameraPoint  镜头
        /// float doTime 移动到坐标点时间
        /// </summary>
        /// <param name="backaction"></param>
        private void ChangeCamera(string cameraPoint, float doTime, TweenCallback backaction = null)
        {
            // Only these two names are recognised; any other keeps the transform found by an
            // earlier call.
            switch (cameraPoint)
            {
                case "倒生姜镜头":
                    _moveCameraTram = GameObject.Find("倒生姜镜头").transform;
                    break;
                case "奇奇喝茶镜头":
                    _moveCameraTram = GameObject.Find("完成镜头").transform;
                    break;
            }
            // Position and rotation tween over the same doTime, and the callback is attached to
            // the move only.
            _mainCamera.transform.DOMove(_moveCameraTram.position, doTime).OnComplete(() =>
            {
                if (backaction != null)
                    backaction();
            });
            _mainCamera.transform.DORotate(_moveCameraTram.eulerAngles, doTime);
        }
        #endregion
        #region  外部操作

        /// <summary>
        /// 展示生姜
        /// </summary>
        public void ShowGinger()
        {
            // Layer 21 applies to the bowl and its active children while the mask is shown; 放生姜
            // sets it back to 0.
            _bowl.SetLayer(21);
            _moveTargetPos = GameObject.Find("生姜展示点").transform.position;
            _BlackMask.SetActive(true);
            _bowl.transform.DOMove(_moveTargetPos, 1);
            // Deferred by InvokeWaitForSeconds with 3, after the 1 s bowl move has been started.
            this.InvokeWaitForSeconds(() => {
                ChangeGamestate(CookingStep.放生姜);
            },3f);
        }
        /// <summary>
        /// 显示确定按钮
        /// </summary>
        public void SureButton()
        {
            SureBut.SetActive(true);
            // The shake lasts 0.3 s with strength 0.6, vibrato 6 and randomness 45.
            SureBut.transform.DOShakeScale(0.3f, 0.6f, 6, 45);
        }
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        public void ClickSurebtn()
        {
            SureBut.SetActive(false);
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1000005");
            // Slides the panel out to x 100, then jumps straight to 煮锅搅拌; it is also called
            // automatically on the sixth accepted accessory.
            Singleton<SelectAccessories>.Instance.MoveUI(100, () =>
            {
                ChangeGamestate(CookingStep.煮锅搅拌);
            });
        }
        /// <summary>
        /// 更改生姜的layer集刚体碰撞体性状
        /// </summary>
        /// <param name="openKinematic"></param>
        public void GingerTram(bool openKinematic)
        {
            // Only direct children are changed, and each of them needs a Rigidbody.
            for (int i = 0; i < _Ginger.transform.childCount; i++)
            {
                _Ginger.transform.GetChild(i).GetComponent<Rigidbody>().isKinematic = openKinematic;
            }
        }
        #endregion

    }

}
