/*
 * Runs the eye-drop treatment step. Once the camera has reached the prop, dragging the bottle
 * starts a 0.1 s poll that checks whether the bottle hangs above either eye, and a hit plays one
 * squeeze and counts a drop for that eye. Each eye has a small state code and a drop counter, and
 * three drops cure an eye. When both eyes are cured, the prop flies out, the role's animator
 * returns to its recovered idle state and GameControl is told the step is done. A shared isCanDrop
 * flag lets only one drop run at a time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 瓶子的脚本组件  眼药水
    /// </summary>
    public class EyedropsProp : PropBase, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
    {
        /// <summary>
        /// Animator under the current role; Start sets its entry bools and Complete clears them
        /// again.
        /// </summary>
        private Animator m_roleAni;

        /// <summary>
        /// 瓶子的动画机
        /// </summary>
        public SkinnedMeshRenderer m_BottleSkinnedMeshRenderer;

        /// <summary>
        /// Aim points looked up by path under the current role; Check compares the bottle's world
        /// position against them.
        /// </summary>
        private Transform m_LeftEyeTra;
        private Transform m_RightEyeTra;

        /// <summary>
        /// Per-eye state: -1 waits for a hit, 0 means a hit was just detected, -2 means a drop
        /// coroutine is running and 1 means cured. Check only tests an eye at -1.
        /// </summary>
        private int m_LeftEyeIsCure = -1;

        private int m_RightEyeIsCure = -1;

        /// <summary>
        /// Drops given to the left eye. The coroutine adds one per drop, and the eye is cured at 3,
        /// so the count stops there.
        /// </summary>
        private int m_LeftEyeCureCount = 0;

        private int m_RightEyeCureCount = 0;

        /// <summary>
        /// Gate for Check. It stays false until 0.5 s after the camera-move callback, and it is
        /// cleared while a drop plays so a second hit cannot start before the first finishes.
        /// </summary>
        private bool isCanDrop;

        public ParticleSystem yanyaoshuiEffect;
        public Transform m_CurrentCureEye;
        public override void Start()
        {
            m_LeftEyeTra = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/眼药水/左眼");
            m_RightEyeTra = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/眼药水/右眼");
    
            m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            m_roleAni.SetBool("进入1级", true);
            m_roleAni.SetBool("进入2级", true);
            m_roleAni.SetBool("1衔接进入眼药水", true);
            // isCanDrop opens half a second after the camera move reports back, so drags made
            // during the move count no drops.
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate ()
            {
                MonoBehaviourExtension.InvokeWaitForSeconds(this, delegate ()
                {
                    isCanDrop = true;
                }, 0.5f);
            }, 1);


            m_DragStuffBase.onEndDrag = OnEndDragProp;
            m_DragStuffBase.onDrag = OnDragProp;
            m_DragStuffBase.onBeginDrag = OnBeginDragProp;
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            transform.localEulerAngles = new Vector3(346.7f, 10.3f, 159.02f);

        }

        private void OnBeginDragProp()
        {
            // Polls every 0.1 s while dragging. OnEndDragProp cancels by the same method name
            // string, so both strings must match the method name.
            InvokeRepeating("Check", 0.1f, 0.1f);
        }
    
        private  void Check()
        {
            if (!isCanDrop)
            {
                return;
            }
            //滴右
            if (m_RightEyeIsCure == -1)
            {
                //眼睛的屏幕坐标
                Vector2 posRight = Camera.main.WorldToScreenPoint(m_RightEyeTra.position);

                //滴管的屏幕坐标
                Vector2 dropperPos = Camera.main.WorldToScreenPoint(transform.position);

                // Alignment uses only the horizontal world distance, within 0.25 units. For
                // example, an eye at x 1.10 and a bottle at 1.30 gives 0.20, which passes.
                float x = m_RightEyeTra.position.x - transform.position.x;
                x = Mathf.Abs(x);
                if (x <= 0.25f)
                {
                    //滴管滴在某个眼睛上
                    if (transform.position.y > m_RightEyeTra.position.y + 0.02f)
                    {
                        // The gate is closed and the eye is set to 0 before OnDropDown, so
                        // OnDropDown picks this eye. The return keeps the left eye from also
                        // matching on the same poll.
                        isCanDrop = false;
                        m_CurrentCureEye = m_RightEyeTra;
                        m_RightEyeIsCure = 0;
                        OnDropDown();
                        return;
                    }
                }
             

            }
            //滴左
            if (m_LeftEyeIsCure == -1)
            {
                //眼睛的屏幕坐标
                Vector2 posLeft = Camera.main.WorldToScreenPoint(m_LeftEyeTra.position);

                //滴管的屏幕坐标
                Vector2 dropperPos = Camera.main.WorldToScreenPoint(transform.position);

                float x = m_LeftEyeTra.position.x - transform.position.x;
                x = Mathf.Abs(x);
                DebugBuild.Log("distanceX" + x);

               
                {
                    // Same test as the right eye. Because the right branch returns on a hit, at
                    // most one eye is chosen per poll.
                    if (x <= 0.25f)
                    {
                        if (transform.position.y > m_LeftEyeTra.position.y + 0.04f)
                        {
                            isCanDrop = false;
                            m_CurrentCureEye = m_LeftEyeTra;
                            m_LeftEyeIsCure = 0;
                            OnDropDown();
                        }
                    }
                }


            }
        }

        private void OnDragProp()
        {
        }

        private void OnEndDragProp()
        {
            CancelInvoke("Check");
        }

        private void Update()
        {
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
        }
        /// <summary>
        /// 添加 不哩不哩的动画
        /// </summary>
        /// <param name="isLeft"></param>
        private void AddBULIBULIEffect(bool isLeft)
        {
            SoundManager.Instance.PlaySound(SoundType.YX1704014, true, bLoadIn: true);
            GameObject effect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.阶段治疗完成美美老师红眼病));
            FlowerUtility.SetLayer(effect, 30, true, true);
            // true attaches the burst to the right eye and false to the left. DropRightIn passes
            // true and DropLeftIn passes false.
            if (!isLeft)//加载在左边
            {
                effect.transform.parent = m_LeftEyeTra;
                effect.transform.localEulerAngles = Vector3.zero;
                effect.transform.localPosition = new Vector3(0, 0, 0.1f);
            }
            else
            {
                effect.transform.parent = m_RightEyeTra; ;
                effect.transform.localEulerAngles = Vector3.zero;
                effect.transform.localPosition = new Vector3(0, 0, 0.1f);
            }


            Destroy(effect, 3f);
        }





        /// <summary>
        /// 滴进右眼
        /// </summary>
        private IEnumerator DropRightIn()
        {         
            // Counted before the effect call, so LerpYANGEyeEffect receives 1, 2 or 3 for this
            // eye.
            m_RightEyeCureCount++;
            //把滴到了右眼的进度发出去
            Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<MeiMeiRole>().LerpYANGEyeEffect(false, m_RightEyeCureCount);

            DropBottle();
            // The 1.5 s wait covers the squeeze, drip and splash started by DropBottle before this
            // eye can be tested again.
            yield return new WaitForSeconds(1.5f);
            //滴到右眼的进度
            if (m_RightEyeCureCount >= 3)
            {
                AddBULIBULIEffect(true);
                m_RightEyeIsCure = 1;
                    //完成单个道具操作
                    if (!isComplete())
                    {
                        // Dragging is turned back on only while the other eye still needs drops;
                        // when both are done, isComplete has already started Complete.
                        m_DragStuffBase.isCanDrag = true;
                    }
            }
            else
            {
                // Back to -1 so a later poll can detect this eye again.
                m_RightEyeIsCure = -1;
            }
           
            isCanDrop = true;
        }

        /// <summary>
        /// 是否整个任务完成
        /// </summary>
        /// <returns></returns>
        private bool isComplete()
        {
            // Both counters must reach 3. The first eye to finish gets false here, and the second
            // one triggers the closing sequence.
            if (m_LeftEyeCureCount >= 3 && m_RightEyeCureCount >= 3)
            {
                DebugBuild.Log("两边都滴好了");
                // Removes the drag component so the bottle can no longer be moved during the
                // closing sequence.
                Destroy(m_DragStuffBase);
                //给药的动画
                StartCoroutine(Complete());
                return true;
            }
            else
            {
                return false;
            }
        }

        private IEnumerator Complete()
        {
            m_DragStuffBase.isCanDrag = false;
            yield return new WaitForSeconds(0.05f);
            FlyOut();
            yield return new WaitForSeconds(3f);
            //治愈光效
            PlayHUIFUEffect();

            //美美老师的动作
            m_roleAni.SetBool("进入3级", true);
            Singleton<CameraManage>.Instance.CameraMoveInitPos();
            yield return new WaitForSeconds(1.8f);
            m_roleAni.SetBool("进入1级", false);
            m_roleAni.SetBool("进入2级", false);
            m_roleAni.SetBool("1衔接进入眼药水", false);
            m_roleAni.SetBool("进入3级", false);
            m_roleAni.SetTrigger("刷新");

            
            // The recovered idle bool's name is built from the illness enum's name, so the
            // animator needs a matching parameter for each illness type used.
            m_roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);

            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
            //完成整个阶段的指示
            Singleton<GameControl>.Instance.CompletePropStep(this);
            Destroy(gameObject);
        }

        /// <summary>
        /// 滴进左眼里
        /// </summary>
        private IEnumerator DropLeftIn()
        {          
            m_LeftEyeCureCount++;
            //吧左眼的药滴入进度发出去
            Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponent<MeiMeiRole>().LerpYANGEyeEffect(true, m_LeftEyeCureCount);
            DropBottle();
            yield return new WaitForSeconds(1.5f);
            
            //治疗成功
            if (m_LeftEyeCureCount >= 3)
            {
                AddBULIBULIEffect(false);
                m_LeftEyeIsCure = 1;
                //完成
                if (!isComplete())
                {
                    m_DragStuffBase.isCanDrag = true;
                }


            }
            else
            {
                m_LeftEyeIsCure = -1;
            }
            isCanDrop = true;
        }


        /// <summary>
        /// 隐藏眼药水特效
        /// </summary>
        private void HideYanyaoshui()
        {

            yanyaoshuiEffect.gameObject.SetActive(false);

            // Nothing to splash on until an eye has been targeted.
            if(m_CurrentCureEye == null)
            {
                return;
            }
            GameObject yanyaoshuiShaxingBaozha = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.眼药水溅));
            yanyaoshuiShaxingBaozha.transform.parent = m_CurrentCureEye;
            yanyaoshuiShaxingBaozha.transform.localPosition = Vector3.zero;
            yanyaoshuiShaxingBaozha.transform.localEulerAngles = Vector3.zero;
            Destroy(yanyaoshuiShaxingBaozha, 1);
        }
        private void DropBottle()
        {
            //播放滴药水的声音
            SoundManager.Instance.PlaySound(SoundType.YX1704002, true, bLoadIn: true);

            // Squeeze: the Y scale grows by 0.18 over 0.25 s and yoyos back, taking 0.5 s in all.
            transform.DOScaleY(InitLocalScale.y + 0.18f, 0.25f).SetLoops(2, LoopType.Yoyo);
      
       
            yanyaoshuiEffect.gameObject.SetActive(true);         
            yanyaoshuiEffect.Play();

            // The particles show for 0.35 s, then HideYanyaoshui swaps them for a splash on the
            // targeted eye that lasts 1 s.
            Invoke("HideYanyaoshui", 0.35f);
            float _Progress = 0;
            // Tweens a local value from 0 toward 100 over 0.5 s and copies it to blend shape 0 on
            // each update. With Incremental looping, the second pass continues from where the
            // first ended instead of restarting at 0.
            DOTween.To(delegate () {
                return _Progress;
            },
            delegate (float s) {
                _Progress = s;
            },100, 0.5f).OnUpdate(delegate ()
            {
                    m_BottleSkinnedMeshRenderer.SetBlendShapeWeight(0, _Progress);
            }).SetLoops(2, LoopType.Incremental);
        }

        public void OnDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }

        /// <summary>
        /// 滴药逻辑 开始滴药
        /// </summary>
        private void OnDropDown()
        {
            // Setting -2 first keeps this eye from being started again while its coroutine runs.
            if(m_RightEyeIsCure == 0)
            {
                m_RightEyeIsCure = -2;
                StartCoroutine(DropRightIn());

                // StartCoroutine runs DropRightIn up to its first yield, so the counter is already
                // raised here. The first drop gives 1/6 ≈ 0.17, and six drops give 1.
                Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType, (m_LeftEyeCureCount + m_RightEyeCureCount) / 6f);
            }
            if(m_LeftEyeIsCure == 0)
            {
                m_LeftEyeIsCure = -2;
                StartCoroutine(DropLeftIn());

                Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType, (m_LeftEyeCureCount + m_RightEyeCureCount) / 6f);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
        }
    }
}
