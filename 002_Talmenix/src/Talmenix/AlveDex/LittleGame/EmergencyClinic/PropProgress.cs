/*
 * Holds one prop's fill bar: writing m_ProgressValue sets the Image fill and moves the optional
 * ProgressEffect along the bar.
 */
using UnityEngine;
using UnityEngine.UI;
using Talmenix.AlveDex.LittleGame.EmergencyClinic;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class PropProgress : MonoBehaviour
    {
        #region  Data

        public PropType m_CurrentPropType;


        public Image m_ProgressImage;

        public Image m_ProgressPropImage;

        private float progressValue;
        public float m_ProgressValue
        {
            get { return progressValue; }
            set
            {
                progressValue = value;
                // The effect is placed using the stored fill amount; for example, 0.5 puts it
                // halfway between effectStarLocalPos and effectEndLocalPos.
                m_ProgressImage.fillAmount = progressValue;
                if (ProgressEffect != null)
                {
                    ProgressEffect.transform.localPosition = Vector3.Lerp(effectStarLocalPos, effectEndLocalPos, m_ProgressImage.fillAmount);
                }
            }
        }

        public bool isComplete;

        //进度条进度特效
        [Header("进度条进度特效")]
        public GameObject ProgressEffect;
        public Vector3 effectStarLocalPos;
        public Vector3 effectEndLocalPos;
        #endregion

        void Start()
        {
            // Replaces any inspector value with the Image on the 图标 child. PropProgressManage
            // copies this sprite, so this Start must have run first.
            m_ProgressPropImage = transform.Find("图标").GetComponent<Image>();
        }

        void Update()
        {

        }
    }
}
