/*
 * Runs a five-stage sequence of tween-animated tools: InitData resets the wound material, the
 * BangDi blend shapes, each tool controller and each tool's position, then calls ShowNieZi. Each
 * Show method flies its tool to its end point and pulses its scale; only after that does it set
 * _currentState and allow dragging on the tool's controller. The drag controllers call back into
 * this singleton to move forward, and each Hide method starts the next Show from its tween's
 * completion. Update runs an idle timer while no tool is pressed. Each time it reaches _maxTime it
 * pulses the tool named by _currentState as a hint. After FallBangDi, blend-shape animation and a
 * closing and reopening mask show QiShow, then close the mask to black.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class CureCutManager : SOMonoSingleton<CureCutManager>
    {
        /// <summary>
        /// InitData puts muxie 2 and 4 under element 0 and the rest under element 1; FallBangDi
        /// also parents BangDi under element 1.
        /// </summary>
        public Transform[] muxieParent = new Transform[2];
        public Transform[] muxie = new Transform[5];
        public Transform[] muxiePoint = new Transform[5];
        public GameObject MuCiEffect;
        public GameObject ShangKouEffect;
        public GameObject CaChuEffect;
        public GameObject QiShow; 
        public GameObject QiCure;
        public RectTransform maskRect;
        public GameObject maskBg;
        public Transform NieZiInitPoint;
        public Transform NieZiEndPoint;
        public Transform NieZi;
        public Transform PanZiInitPoint;
        public Transform PanZiEndPoint;
        public Transform PanZi;
        public SkinnedMeshRenderer shangkouMeshRender;
        public Transform MianHuaInitPoint;
        public Transform MianHuaEndPoint;
        public Transform MianHua;
        public Transform HongYaoShuiInitPoint;
        public Transform HongYaoShuiEndPoint;
        public Transform HongYaoShui;
        public Transform BangDiInitPoint;
        public Transform BangDiEndPoint;
        public Transform BangDiFallPoint;
        public Transform BangDi;
        public SkinnedMeshRenderer bangdiMeshRender;
        /// <summary>
        /// True while a pointer is held on a tool; ResetTip_TRUE and ResetTip_FALSE set it, and
        /// Update skips the idle timer while it is true.
        /// </summary>
        private bool _isTouch;
        private float _currentTime;
        /// <summary>
        /// Fly-in and fly-out tween durations in seconds, used by every Show and Hide method.
        /// </summary>
        private float _inTime = 0.5f;
        private float _outTime = 0.5f;
        /// <summary>
        /// Idle seconds before a hint pulse; at 60 fps that is about 300 untouched frames.
        /// </summary>
        private float _maxTime = 5f;
        /// <summary>
        /// Chooses which tool OnJudgeTimeTip pulses. Hide methods set it to Nothing so no tool
        /// pulses while tools are moving; in that state the switch reaches its default branch and
        /// only logs.
        /// </summary>
        public CureState _currentState;
        private float _bangdiDelta;

        /// <summary>
        /// Seconds summed over both FallBangDi update tweens; OnControlBangDi turns it into a
        /// blend-shape weight.
        /// </summary>
        private float _bangdiTime;
        /// <summary>
        /// _animEndTime and _isAnimEnd make ControlAnimEnd act once, about 0.24 s into the final
        /// mask close.
        /// </summary>
        private float _animEndTime;
        private bool _isAnimEnd;

        // Update is called once per frame
        void Update()
        {
            if (!_isTouch)
            {
                OnJudgeTimeTip();
            }
        }

        /// <summary>
        /// Sums frame time and, once it reaches 5 s, pulses the current tool. The pulse size
        /// matches the one that tool's Show method uses. The timer then restarts from zero, so
        /// hints repeat every 5 s until a press.
        /// </summary>
        void OnJudgeTimeTip()
        {
            _currentTime += Time.deltaTime;
            if (_currentTime >= _maxTime)
            {
                switch (_currentState)
                {
                    case CureState.Niezi:
                        Debug.Log("镊子放缩提示");
                        OnControlScale(NieZi, new Vector3(0.3f, 0.3f, 0.3f));
                        break;
                    case CureState.PanZo:
                        Debug.Log("抓到木刺，盘子放缩提示");
                        OnControlScale(PanZi, new Vector3(0.1f, 0.1f, 0.1f));
                        break;
                    case CureState.MianHua:
                        Debug.Log("棉花放缩提示");
                        OnControlScale(MianHua, new Vector3(0.04f, 0.04f, 0.04f));
                        break;
                    case CureState.HongYaoShui:
                        Debug.Log("红药水放缩提示");
                        OnControlScale(HongYaoShui, new Vector3(0.03f, 0.03f, 0.03f));
                        break;
                    case CureState.BangDi:
                        Debug.Log("邦迪放缩提示");
                        OnControlScale(BangDi, new Vector3(0.3f, 0.3f, 0.3f));
                        break;
                    default:
                        Debug.Log("ERROR ！！！！！！");
                        break;
                }
                _currentTime = 0f;
            }
        }

        /// <summary>
        /// Grows the transform by addScale over 0.3 s, then shrinks it back over 0.3 s. It captures
        /// the starting scale first so the second tween returns exactly to it. Example: a NieZi at
        /// scale 1 goes to 1.3, then back to 1.
        /// </summary>
        void OnControlScale(Transform trans, Vector3 addScale)
        {
            var oriScal = trans.localScale;
            trans.DOScale(oriScal + addScale, 0.3f).OnComplete(() =>
            {
                trans.DOScale(oriScal, 0.3f).SetEase(Ease.Linear);
            });
        }

        /// <summary>
        /// 按下 Touch酒Tip取消
        /// </summary>
        public void ResetTip_TRUE()
        {
            _currentTime = 0;
            _isTouch = true;
        }

        /// <summary>
        /// 松开 开启Tip
        /// </summary>
        public void ResetTip_FALSE()
        {
            _currentTime = 0;
            _isTouch = false;
        }

        /// <summary>
        /// Undoes what the previous run changed and then restarts the sequence. FallBangDi
        /// reparents BangDi and shrinks it to scale 1, so here BangDi goes back under this object
        /// at scale 2. The three shader steps that CureCutStep raises go back to 0.
        /// OnControlBangDi's blend weights go back to 0. Controllers are reset before positions are
        /// restored and before ShowNieZi runs.
        /// </summary>
        public void InitData()
        {
            maskRect.gameObject.SetActive(false);
            BangDi.parent = transform;
            BangDi.DOScale(new Vector3(2f, 2f, 2f), 0f);
            shangkouMeshRender.material.SetFloat("_FirstStep", 0f);
            shangkouMeshRender.material.SetFloat("_SecondStep", 0f);
            shangkouMeshRender.material.SetFloat("_ThirdStep", 0f);

            bangdiMeshRender.SetBlendShapeWeight(0, 0f);
            bangdiMeshRender.SetBlendShapeWeight(1, 0f);

            NieZi.GetComponent<CureCutNieControl>().InitData();
            MianHua.GetComponent<CureCutMianControl>().InitData();
            HongYaoShui.GetComponent<CureCutYaoControl>().InitData();
            BangDi.GetComponent<CureCutBangDiControl>().InitData();
            BangDi.GetComponent<CureCutBangDiControl>().enabled = true;

            NieZi.position = NieZiInitPoint.position;
            PanZi.position = PanZiInitPoint.position;
            MianHua.position = MianHuaInitPoint.position;
            HongYaoShui.position = HongYaoShuiInitPoint.position;
            BangDi.position = BangDiInitPoint.position;
            // Renames muxie to "木屑" plus their index, a name that CureCutNieControl's raycast
            // looks for. Indices 2 and 4 go under muxieParent[0].
            for (int i = 0; i < 5; i++)
            {
                muxie[i].name = "木屑" + i;
                if (i == 2 || i == 4)
                {
                    muxie[i].parent = muxieParent[0];
                }
                else
                {
                   muxie[i].parent = muxieParent[1];
                }
            }

            Debug.Log("开始包扎伤口进程");
            ShowNieZi();
        }

        public void HideMuCiEffect()
        {
            MuCiEffect.SetActive(false);
        }

        public void HideShangKouEffect()
        {
            ShangKouEffect.SetActive(false);
        }

        /// <summary>
        /// Sets the state, shows MuCiEffect and enables dragging only after the 0.5 s move and the
        /// two 0.3 s pulse tweens, about 1.1 s in total. Until then the controller's _isCanDrag
        /// stays false from InitData.
        /// </summary>
        public void ShowNieZi()
        {
            NieZi.gameObject.SetActive(true);
            NieZi.DOMove(NieZiEndPoint.position, _inTime).OnComplete(() =>
            {
                var oriScal = NieZi.localScale;
                NieZi.DOScale(oriScal + new Vector3(0.3f, 0.3f, 0.3f), 0.3f).OnComplete(() =>
                {
                    NieZi.DOScale(oriScal, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        _currentState = CureState.Niezi;
                        MuCiEffect.SetActive(true);
                        NieZi.GetComponent<CureCutNieControl>()._isCanDrag = true;
                        Debug.Log("开始操作");
                    });
                });
            });
        }

        /// <summary>
        /// Called on the first pickup by CureCutNieControl, which has already set the state to
        /// PanZo. For that reason this method changes neither the state nor dragging.
        /// </summary>
        public void ShowPanZi()
        {
            PanZi.gameObject.SetActive(true);
            HideMuCiEffect();
            PanZi.DOMove(PanZiEndPoint.position, _inTime).OnComplete(() => {
                var oriScal = PanZi.localScale;
                PanZi.DOScale(oriScal + new Vector3(0.1f, 0.1f, 0.1f), 0.3f).OnComplete(() =>
                {
                    PanZi.DOScale(oriScal, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        Debug.Log("盘子飞入完成");

                    });
                });
            });      
        }

        /// <summary>
        /// Both tools fly back in parallel for the same _outTime, so only NieZi's completion is
        /// used to deactivate both, stop dragging and start ShowMianHua.
        /// </summary>
        public void HidePanAndNie()
        {
            _currentState = CureState.Nothing;
            PanZi.DOMove(PanZiInitPoint.position, _outTime);
            NieZi.DOMove(NieZiInitPoint.position, _outTime).OnComplete(() =>
            {
                NieZi.GetComponent<CureCutNieControl>()._isCanDrag = false;
                NieZi.gameObject.SetActive(false);
                PanZi.gameObject.SetActive(false);
                Debug.Log("开始清理污渍环节");
                ShowMianHua();
            });
        }

        public void ShowMianHua()
        {
            MianHua.gameObject.SetActive(true);
            MianHua.DOMove(MianHuaEndPoint.position, _inTime).OnComplete(() =>
            {
                var oriScal = MianHua.localScale;
                MianHua.DOScale(oriScal + new Vector3(0.04f, 0.04f, 0.04f), 0.3f).OnComplete(() =>
                {
                    MianHua.DOScale(oriScal, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        _currentState = CureState.MianHua;
                        ShangKouEffect.SetActive(true);
                        MianHua.GetComponent<CureCutMianControl>()._isCanDrag = true;

                        Debug.Log("棉花飞入完成，开始擦拭");
                    });
                });
            });
        }

        public void HideMianHua()
        {
            _currentState = CureState.Nothing;
            MianHua.DOMove(MianHuaInitPoint.position, _outTime).OnComplete(() =>
            {
                MianHua.GetComponent<CureCutMianControl>()._isCanDrag = false;
                MianHua.gameObject.SetActive(false);
                CaChuEffect.gameObject.SetActive(true);
                Debug.Log("棉花飞出，开始擦拭完成特效");
                // A tween that moves this object to its own position serves as a 1 s timer while
                // CaChuEffect plays; ShowHongYaoShui starts after it.
                transform.DOMove(transform.position, 1f).OnComplete(() =>
                {
                    CaChuEffect.gameObject.SetActive(false);
                    Debug.Log("特效完毕，开始红药水步骤");
                    ShowHongYaoShui();
                });
            });
        }

        public void ShowHongYaoShui()
        {
            HongYaoShui.gameObject.SetActive(true);
            HongYaoShui.DOMove(HongYaoShuiEndPoint.position, _inTime).OnComplete(() =>
            {
                var oriScal = HongYaoShui.localScale;
                HongYaoShui.DOScale(oriScal + new Vector3(0.03f, 0.03f, 0.03f), 0.3f).OnComplete(() =>
                {
                    HongYaoShui.DOScale(oriScal, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        _currentState = CureState.HongYaoShui;
                        Debug.Log("红药水飞入完成，开始滴红药水步骤");
                        HongYaoShui.GetComponent<CureCutYaoControl>()._isCanDrag = true;
                    });
                });
            });
        }

        public void HideHongYaoShui()
        {
            _currentState = CureState.Nothing;

            HongYaoShui.DOMove(HongYaoShuiInitPoint.position, _outTime).OnComplete(() =>
           {
               HongYaoShui.GetComponent<CureCutYaoControl>()._isCanDrag = false;
               HongYaoShui.gameObject.SetActive(false);
               Debug.Log("红药水飞出完成，开始包扎");
               ShowBangDi();
           });
        }

        public void ShowBangDi()
        {
            BangDi.gameObject.SetActive(true);
            BangDi.DOMove(BangDiEndPoint.position, _inTime).OnComplete(() =>
             {
                 var oriScal = BangDi.localScale;
                 BangDi.DOScale(oriScal + new Vector3(0.3f, 0.3f, 0.3f), 0.3f).OnComplete(() =>
                 {
                     BangDi.DOScale(oriScal, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
                     {
                         _currentState = CureState.BangDi;
                         Debug.Log("邦迪飞入完成，开始包扎步骤");
                         BangDi.GetComponent<CureCutBangDiControl>()._isCanDrag = true;
                     });
                 });
             });
        }

        /// <summary>
        /// StopAllCoroutines cancels a pending WaitTime from an earlier mask. BangDi moves under
        /// muxieParent[1], then shrinks to scale 1 and drops to BangDiFallPoint in parallel. Two
        /// tweens that move this object to its own position follow, lasting 1 s and then 2 s. Their
        /// OnUpdate calls OnControlBangDi every frame, so the blend shapes animate for about 3 s
        /// before ShowMask.
        /// </summary>
        public void FallBangDi()
        {
            _currentState = CureState.Nothing;

            StopAllCoroutines();
            BangDi.parent = muxieParent[1];
            BangDi.DOScale(1f, _inTime);
            BangDi.DOMove(BangDiFallPoint.position, _inTime).OnComplete(() =>
             {
                 Debug.Log("下落完成");

                 BangDi.GetComponent<CureCutBangDiControl>().isFallDown = true;
                 this.transform.DOMove(transform.position, 1f).OnUpdate(()=> 
                 {
                     OnControlBangDi();
                 }).OnComplete(() =>
                 {
                     this.transform.DOMove(transform.position, 2f).OnUpdate(() => 
                     {
                         OnControlBangDi();
                     }).OnComplete(() =>
                     {
                         ShowMask();
                     });
                    
                 });
             });
        }

        /// <summary>
        /// Weight is total seconds times 45. For example, 0.5 s gives 22.5, 2 s gives 90 and 3 s
        /// gives 135. Both shapes get the same weight.
        /// </summary>
        private void OnControlBangDi()
        {
            _bangdiTime += Time.deltaTime;
            _bangdiDelta = (_bangdiTime / 1f) * 45;
            bangdiMeshRender.SetBlendShapeWeight(0, _bangdiDelta);
            bangdiMeshRender.SetBlendShapeWeight(1, _bangdiDelta);
        }

        /// <summary>
        /// Maps steps 1 to 3 onto the matching shader floats; any other step only logs.
        /// CureCutMianControl sends step 1 with percent clamped to the range 0 to 1.
        /// </summary>
        public void CureCutStep(int step, float percent)
        {
            switch (step)
            {
                case 1:
                    shangkouMeshRender.material.SetFloat("_FirstStep", percent);
                    break;
                case 2:
                    shangkouMeshRender.material.SetFloat("_SecondStep", percent);
                    break;
                case 3:
                    shangkouMeshRender.material.SetFloat("_ThirdStep", percent);
                    break;
                default:
                    Debug.Log("ERROR!!!!!!");
                    break;
            }
        }

        public void ControlBangDi(string angle, float delta)
        {
          
        }

        /// <summary>
        /// Hides BangDi and QiCure, then closes the 3000-wide mask to 0 over 0.5 s. It shows QiShow
        /// behind the closed mask and reopens the mask over 0.8 s. It then holds the view for 1.5 s
        /// through WaitTime.
        /// </summary>
        void ShowMask()
        {
            Debug.Log("包扎伤口环节结束，开始遮罩过场");

            BangDi.gameObject.SetActive(false);
            QiCure.SetActive(false);
            maskRect.sizeDelta = new Vector2(3000, 3000);
            maskRect.gameObject.SetActive(true);

            maskRect.DOSizeDelta(new Vector2(0, 0), 0.5f).OnComplete(() => 
            {
                QiShow.SetActive(true);
                maskRect.DOSizeDelta(new Vector2(3000, 3000), 0.8f).OnComplete(() =>
                {
                    Debug.Log("反馈展示，动画播放");

                    StartCoroutine(WaitTime(1.5f));
                });
            });      
        }

        /// <summary>
        /// After the delay it closes the mask again over 0.5 s. ControlAnimEnd runs on each update
        /// and hides QiShow once about 0.24 s has passed, before the close finishes.
        /// </summary>
        IEnumerator WaitTime(float time)
        {
            yield return new WaitForSeconds(time);
            maskRect.DOSizeDelta(new Vector2(0, 0), 0.5f).OnUpdate(()=> 
            {
                ControlAnimEnd();
            }).OnComplete(() =>
            {
                QiShow.SetActive(false);
                Debug.Log("反馈时间结束，全黑遮罩，跳出互动");
            });
        }

        /// <summary>
        /// Once the latch is set, later updates return at once. The time check comes before the
        /// increment, so QiShow hides on the first frame after the total passes 0.24 s.
        /// </summary>
        void ControlAnimEnd()
        {
            if (_isAnimEnd)
            {
                return;
            }
            if(_animEndTime > 0.24f)
            {
                _isAnimEnd = true;
                QiShow.gameObject.SetActive(false);
                return;
            }
            _animEndTime += Time.deltaTime;
            Debug.Log(_animEndTime);

        }
    }
}
