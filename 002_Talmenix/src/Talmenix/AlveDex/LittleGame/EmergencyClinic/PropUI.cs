/*
 * Drives one shelf slot of the clinic UI and turns a press on it into a 3D prop in the scene.
 * Pressing a usable slot spawns the prop in front of the camera, passes it this slot and its type,
 * calls its Start, and forwards pointer-down, drag and pointer-up to its DragStuffBase. The shared
 * PropManage flag m_isCanDragProp allows only one prop in use at a time; OnUseComplete sets it
 * again. m_IsCanDrag is this slot's own gate: OnOpenDoor sets it, and the door closes and drag is
 * turned off once a target prop has been used. Spawning happens only while m_CurrentPropObject is
 * null. A destroyed prop compares equal to null in Unity, so the slot can spawn again once its
 * prop has removed itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class PropUI : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerUpHandler
    {
        /// <summary>
        /// 当前道具类型
        /// </summary>
        [Header("当前道具类型")]
        public PropType m_CurrentPropType;
        /// <summary>
        /// 当前道具是否为目标道具
        /// </summary>
        [Header("当前道具是否为目标道具")]
        public bool isTargetProp = false;
        /// <summary>
        /// UI道具图片
        /// </summary>
        [Header("UI道具图片")]
        public Image m_PropUI;
        /// <summary>
        /// 当前实例化出来的3D道具
        /// </summary>
        [Header("当前实例化出来的3D道具")]
        public GameObject m_CurrentPropObject;
        /// <summary>
        /// 是否可以拖动操作
        /// </summary>
        [Header("是否可以拖动操作")]
        public bool m_IsCanDrag = false;
        /// <summary>
        /// 目标道具是否完成
        /// </summary>
        [Header("目标道具是否完成")]
        public bool m_IsComplete = false;
        /// <summary>
        /// Caches the slot's "道具" image; the other methods assume Start has run.
        /// </summary>
        void Start()
        {
            m_PropUI = transform.Find("道具").GetComponent<Image>();
        }

        /// <summary>
        /// 设置当前道具类型
        /// </summary>
        public void SetPropType(PropType _propType, bool _isTargetProp)
        {
            m_CurrentPropType = _propType;
            isTargetProp = _isTargetProp;
            m_IsComplete = false;
        }

        /// <summary>
        /// 使用道具
        /// </summary>
        public void OnUseProp()
        {
            m_PropUI.enabled = false;
            Singleton<PropManage>.Instance.m_PropShelfAdapt.PropInOrOut(false);
        }

        /// <summary>
        /// Called when a prop finishes; it allows dragging again on every slot. Only a target prop
        /// marks itself complete, hides its item and closes its door 1 s later; a non-target prop
        /// stays available.
        /// </summary>
        public void OnUseComplete(bool isMoveProp = true)
        {
            Singleton<PropManage>.Instance.m_isCanDragProp = true;
            m_PropUI.enabled = true;
            if (isMoveProp)
            {
                Singleton<PropManage>.Instance.m_PropShelfAdapt.PropInOrOut(true);
            }
            if (isTargetProp)
            {
                m_IsComplete = true;
                m_IsCanDrag = false;
                gameObject.transform.Find("道具").gameObject.SetActive(false);
                this.InvokeWaitForSeconds(CloseDoor, 1f);
            }
        }

        /// <summary>
        /// The mouse patient uses its own recovery effect with a 270° X rotation and a 0.26 Z
        /// offset; other roles use the default effect at the origin of the patient's first child.
        /// The effect is destroyed after 5 s.
        /// </summary>
        public void PlayHUIFUEffect()
        {
            EffectName eName = EffectName.病人恢复;
            if (GameControl.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                eName = EffectName.病人恢复老鼠;
            }

            GameObject g_Effect = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(eName));
            g_Effect.transform.parent = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.GetChild(0);

            if (GameControl.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                g_Effect.transform.localEulerAngles = new Vector3(270.0198f, 0f, 0f);
                g_Effect.transform.localPosition = new Vector3(0f, 0f, 0.26f);
            }
            else
            {
                g_Effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                g_Effect.transform.localPosition = Vector3.zero;
            }

            Destroy(g_Effect, 5f);
        }

        /// <summary>
        /// 关闭门
        /// </summary>
        public void CloseDoor()
        {
            transform.Find("门").GetChild(0).DOLocalMoveY(21.2f, 0.5f);
            transform.Find("门").GetChild(1).DOLocalMoveY(-41.7f, 0.5f);
            m_IsCanDrag = false;
        }

        /// <summary>
        /// Called by PropManage once the staggered doors have fully opened.
        /// </summary>
        public void OnOpenDoor()
        {
            m_IsCanDrag = true;
        }

        void Update()
        {

        }

        /// <summary>
        /// A press counts only when this slot is open and no other prop is in use.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (!m_IsCanDrag || !Singleton<PropManage>.Instance.m_isCanDragProp)
            {
                return;
            }
            Singleton<UIManage>.Instance.HideFingerGuide();
            // Clearing forced guidance makes the next BeingTipCaozuo wait 5 s instead of 8 s, and
            // clearing isTipRole switches PlayTip to the generic prompt.
            Singleton<UIManage>.Instance.isNeedForceGuide = false;
            Singleton<PropManage>.Instance.isTipRole = false;
            // The prop spawns on press rather than waiting for the drag threshold. When Unity
            // later sends the real begin-drag, m_isCanDragProp is already false, so that call
            // returns without spawning a second prop.
            OnBeginDrag(eventData);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!m_IsCanDrag || !Singleton<PropManage>.Instance.m_isCanDragProp)
            {
                return;
            }
            // Spawning happens once per use; while the prop exists, repeat calls do nothing.
            if (m_CurrentPropObject == null)
            {
                Singleton<PropManage>.Instance.PlayPropTypeVoice(m_CurrentPropType);
                // Taken before the prop appears, so no other slot can spawn during this use.
                Singleton<PropManage>.Instance.m_isCanDragProp = false;
                Singleton<PropManage>.Instance.EndTipCaozuo();
                OnUseProp();

                m_CurrentPropObject = Instantiate(Singleton<SourceManage>.Instance.GetPropPrefab(m_CurrentPropType));
                // Parenting to the camera keeps the prop fixed in view when the camera moves.
                m_CurrentPropObject.transform.parent = Camera.main.transform;
                // The z value given to ScreenToWorldPoint is the distance in front of the camera
                // along the pointer ray, chosen per type; for example, the pacemaker is placed 3
                // units out under the finger.
                if (m_CurrentPropType == PropType.过敏药膏 || m_CurrentPropType == PropType.烫伤药膏)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1f));
                }
                else if (m_CurrentPropType == PropType.冷冻干雾)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1f));
                }
                else if (m_CurrentPropType == PropType.创口贴)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 0.7f));
                }
                else if (m_CurrentPropType == PropType.消毒喷雾)
                {
                    // The disinfectant spray sits closer, at 1 unit, for the small-wound illness
                    // and at 1.5 units otherwise.
                    if (GameControl.Instance.m_CurrentIllnessType == IllnessType.小伤口)
                    {
                        m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1));
                    }
                    else
                    {
                        m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1.5f));
                    }
                }
                else if (m_CurrentPropType == PropType.镊子)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1.3f));
                }
                else if (m_CurrentPropType == PropType.听诊器)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 2.1f));
                }
                else if (m_CurrentPropType == PropType.扫描仪_碎石震荡机)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1.6f));
                }
                else if (m_CurrentPropType == PropType.扫描仪_胸外心脏挂机)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1.6f));
                }
                else if (m_CurrentPropType == PropType.输液)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1.6f));
                }
                else if (m_CurrentPropType == PropType.药瓶)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1.6f));
                }
                else if (m_CurrentPropType == PropType.针筒)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 1.6f));
                }
                else if (m_CurrentPropType == PropType.水杯)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 2f));
                }
                else if (m_CurrentPropType == PropType.体温计)
                {
                    // The thermometer sits at 2.1 units for the mouse patient and 2.5 otherwise;
                    // 2.5 is also the default for unlisted types.
                    if (GameControl.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
                    {
                        m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 2.1f));
                    }
                    else
                    {
                        m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 2.5f));
                    }
                }
                else if (m_CurrentPropType == PropType.心脏起搏器)
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 3f));
                }
                else
                {
                    m_CurrentPropObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, 2.5f));
                }


                // SetPropType must come first, because the prop's Start reads the type and slot it
                // sets.
                m_CurrentPropObject.transform.GetComponent<PropBase>().SetPropType(this, m_CurrentPropType, isTargetProp);
                // Start is called here so the prop is set up before the pointer-down is forwarded
                // below.
                m_CurrentPropObject.transform.GetComponent<PropBase>().Start();
                if (m_CurrentPropObject.transform.GetComponent<DragStuffBase>() != null)
                {
                    // Forwarding the press lets the prop's drag component take over the gesture
                    // that began on the UI slot.
                    m_CurrentPropObject.transform.GetComponent<DragStuffBase>().OnPointerDown(eventData);
                }
            }


        }

        /// <summary>
        /// Drag events keep arriving on this UI object, so they are relayed to the spawned prop.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            if (m_CurrentPropObject != null && m_CurrentPropObject.transform.GetComponent<DragStuffBase>() != null)
            {
                m_CurrentPropObject.transform.GetComponent<DragStuffBase>().OnDrag(eventData);
            }
        }

        /// <summary>
        /// Release is relayed through OnPointerUp instead, so nothing is done here.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {

        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (m_CurrentPropObject != null && m_CurrentPropObject.transform.GetComponent<DragStuffBase>() != null)
            {
                m_CurrentPropObject.transform.GetComponent<DragStuffBase>().OnPointerUp(eventData);
            }
        }
    }

}
