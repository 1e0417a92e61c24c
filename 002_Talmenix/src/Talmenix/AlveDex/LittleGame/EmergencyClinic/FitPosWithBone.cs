/*
 * Copies the assigned bone's world position and rotation onto this object every frame so it
 * follows that bone; it does nothing while no bone is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class FitPosWithBone : MonoBehaviour
    {
        public Transform m_BoneCode;

    	void Start ()
        {
        }
    	

    	void Update ()
        {
    		if(m_BoneCode != null)
            {
                transform.position = m_BoneCode.position;
                transform.rotation = m_BoneCode.rotation;
            }
    	}
    }
}
