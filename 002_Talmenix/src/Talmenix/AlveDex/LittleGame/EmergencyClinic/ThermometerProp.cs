/*
 * Runs the thermometer step. The patient enters its pose and the camera moves in, and the camera's
 * callback sets isCanCheck. Dragging the prop shows the infrared effect and polls Check every 0.1
 * s. Once the prop's compare point comes within a sixth of the screen height of the patient's
 * thermometer mark, dragging ends for good, a reading counts up, and timed callbacks fly the prop
 * out and finish the step. Releasing early stops polling and calls Tip.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class ThermometerProp : PropBase
    {
        [Header("温度显示")]
        public TextMesh m_TextMesh;
        public GameObject hongwaiEffect;
        public Transform ComparePoint;

        /// <summary>
        /// Set by the camera callback; until then Check returns at once, even while the prop is
        /// being dragged.
        /// </summary>
        bool isCanCheck;
        public override void Start()
        {
            m_DragStuffBase.onEndDrag = OnEndDrag;
            m_DragStuffBase.onBeginDrag = OnBeginDrag;

            if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                transform.localEulerAngles = new Vector3(13.18519f, 152.7581f, 355.2037f);
            }
            // The RoleType.老鼠 role also gets a resized lens and a moved frame inside the infrared
            // effect.
            if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                hongwaiEffect.transform.Find("len").transform.localScale = new Vector3(1.4f, 0.6f, 1);
                hongwaiEffect.transform.Find("框").transform.localPosition = new Vector3(-5.49f, -0.85f, -5.44632f);
            }


            RoleAniInProp(true);
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, () =>
            {
                isCanCheck = true;
            });
        }
        void OnBeginDrag()
        {
            hongwaiEffect.SetActive(true);
            InvokeRepeating("Check", 0.1f, 0.1f);
        }

        void RoleAniInProp(bool isIn)
        {
            Animator m_CurrentAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            if (isIn)
            {
                m_CurrentAni.SetBool("进入1级", true);
                m_CurrentAni.SetBool("进入2级", true);
                m_CurrentAni.SetBool("1衔接进入体温计", true);
            }
            else
            {
                m_CurrentAni.SetBool("进入1级", false);
                m_CurrentAni.SetBool("进入2级", false);
                m_CurrentAni.SetBool("1衔接进入体温计", false);
                m_CurrentAni.SetTrigger("刷新");
                m_CurrentAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType + "待机状态", true);
            }
        }

        /// <summary>
        /// After a success onEndDrag is null, so Tip runs only for releases that did not reach the
        /// spot.
        /// </summary>
        void OnEndDrag()
        {
            CancelInvoke("Check");
            Tip();
            hongwaiEffect.SetActive(false);
        }

        void Check()
        {
            if (!isCanCheck)
            {
                return;
            }
            Vector3 tiwenjiPos = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/体温计").position;
            Vector3 tiwenjiScreenPos = Camera.main.WorldToScreenPoint(tiwenjiPos);
            Vector3 comparePointScreenPos = Camera.main.WorldToScreenPoint(ComparePoint.position);
            // Both points are compared as screen pixels, with depth dropped by the Vector2
            // conversion. On a 1080-pixel-high screen the threshold is 180 pixels.
            if (Vector2.Distance(tiwenjiScreenPos, comparePointScreenPos) <= Screen.height / 6f)//找到了
            {

                CancelInvoke("Check");
                m_DragStuffBase.onEndDrag = null;
                m_DragStuffBase.isCanDrag = false;
                // Destroying the drag component ends all further drag input on this prop.
                Destroy(m_DragStuffBase);
                if (Singleton<GameControl>.Instance.m_CurrentIllnessType == IllnessType.发烧)
                {
                    ShowTemperature(true);
                }
                else
                {
                    ShowTemperature(false);
                }
                // Timed from the success: the reading's 3 s count finishes first and FlyOut runs
                // at 5 s. At 6.5 s the UI door closes only if this is the target prop, then the
                // animation and camera reset, the step is reported and the prop is destroyed.
                this.InvokeWaitForSeconds(() => { FlyOut(); }, 5);
                this.InvokeWaitForSeconds(() =>
                {
                    if (m_isTargetProp)
                    {
                        m_PropUI.CloseDoor();
                    }
                    RoleAniInProp(false);
                    Singleton<CameraManage>.Instance.CameraMoveInitPos();
                    Singleton<GameControl>.Instance.CompletePropStep(this);
                    Destroy(this.gameObject);
                }, 6.5f);
            }
        }

        /// <summary>
        /// Counts an int from 0 up to 39 with fever, or 36 without, over 3 s. Each value is written
        /// to the text mesh while a looping sound plays. At the end, a fever sets _IsRed on the
        /// text material and shows the sad face. Otherwise the colour is set to white and the happy
        /// face is shown. In both cases the looping sound is destroyed.
        /// </summary>
        public void ShowTemperature(bool isFever)
        {
            int curValue = 0;
            int endValue = 36;
            if (isFever)
            {
                endValue = 39;
            }
            else
            {
                endValue = 36;
            }

            SoundManager.Instance.PlaySound(SoundType.YX1701004).SetLoop(true);

            DOTween.To(() => curValue, x => curValue = x, endValue, 3f).OnUpdate(() =>
            {
                m_TextMesh.text = curValue.ToString();
            }).OnComplete(
                () =>
                {
                    if (isFever)
                    {
                        SoundManager.Instance.PlaySound(SoundType.YX1702014);
                        SoundManager.Instance.PlayVoice(VoiceType.体温计发烧);
                        m_TextMesh.GetComponent<MeshRenderer>().material.SetInt("_IsRed", 1);
                    }
                    else
                    {
                        SoundManager.Instance.PlayVoice(VoiceType.体温计没发烧);
                        m_TextMesh.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
                    }
                    hongwaiEffect.SetActive(false);
                    GetComponentInChildren<FaceMove>().SetAndShowFace(!isFever);
                    SoundManager.Instance.DestroySound(SoundType.YX1701004);
                });

        }
        private void Update()
        {
        }
    }
}
