/*
 * Keeps a single patient in the treatment scene. Each illness-case click from GameControl replaces
 * the current patient with a new instance of the species prefab, placed at the treatment position.
 * It then starts the "<illness>待机" animation state and calls Role.Init.
 */
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic {
	//病人管理
	public class RoleManage : Singleton<RoleManage> {
		[Header ("当前正在接受治疗的人")]public GameObject m_CurrentCureRole;
		// Use this for initialization
		void Start () {
			// Subscribes once on Start. A click that fires before this point does not create a
			// patient.
			Singleton<GameControl>.Instance.ClickIllnessAction += OnClickIlnessCase;
		}

		private void OnClickIlnessCase (RoleType _roleType, IllnessType _illnessType) {
			if (m_CurrentCureRole != null) {
				GameObject.Destroy (m_CurrentCureRole);
			}
			//创建病人
			var prefab = Singleton<SourceManage>.Instance.GetRolePrefab (_roleType);
			GameObject role = GameObject.Instantiate (prefab);
			role.name = _roleType.ToString();
			role.GetComponent<GameObjectPosition> ().SetInformationWorld ("治疗位置");
			role.transform.parent = transform;
			m_CurrentCureRole = role;
			//播放病症动画
			var ani = role.GetComponentInChildren<Animator>();
			// The state name is the illness enum name plus "待机", so the animator needs a state for
			// each illness of this species.
			ani.Play (_illnessType+"待机");
			Role ro = role.GetComponent<Role> ();
			ro.Init (_roleType, _illnessType);
		}

		void Update () {

		}
	}
}
