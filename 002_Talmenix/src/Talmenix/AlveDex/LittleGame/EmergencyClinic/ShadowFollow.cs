using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
	public class ShadowFollow : MonoBehaviour {

		public Transform m_FollowTransform;

		public bool isFollow;

		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			// Does nothing until it is switched on and has a target.
			if (!isFollow || m_FollowTransform == null)
			{
				return;
			}

			// Copies only X and Z, so the shadow keeps its own height when the target jumps or
			// rises.
			transform.position = new Vector3(m_FollowTransform.position.x, transform.position.y, m_FollowTransform.position.z);
		}
	}
}
