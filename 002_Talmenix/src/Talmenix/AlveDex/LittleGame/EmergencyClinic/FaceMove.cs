/*
 * Shows a happy or sad face above the patient; it stays hidden until SetAndShowFace picks a
 * material, then pulses endlessly while its parent turns toward the main camera each frame.
 */
using DG.Tweening;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class FaceMove : MonoBehaviour
    {
        public Material m_HappyFaceMat;
        public Material m_SadFaceMat;

        public MeshRenderer m_CurrentMeshRender;

        void Start()
        {
            m_CurrentMeshRender.enabled = false;
            // The RoleType.老鼠 role gets its own fixed rotation and offset.
            if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                transform.localEulerAngles = new Vector3(0,180, 30); 
                transform.localPosition = new Vector3(0.09f, 0.09f, 0.0394f);
            }
        }

        public void SetAndShowFace(bool isHappy)
        {
            if (isHappy)
            {
                m_CurrentMeshRender.material = m_HappyFaceMat;
            }
            else
            {
                m_CurrentMeshRender.material = m_SadFaceMat;
            }

            m_CurrentMeshRender.enabled = true;

            // A loop count of -1 with Yoyo swings between the current scale and 0.12 until the
            // tween is killed.
            transform.DOScale(Vector3.one * 0.12f,0.75f).SetLoops(-1,LoopType.Yoyo);

        }

        private void Update()
        {
            // Turning the parent, not this object, keeps the local offset set in Start.
            transform.parent.LookAt(Camera.main.transform);
        }
    }
}
