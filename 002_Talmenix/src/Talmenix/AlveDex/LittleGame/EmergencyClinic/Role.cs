/*
 * Base patient component that subclasses override per species. Init stores the role and illness
 * types and then calls OnSetIllnessExpression, so subclass hooks can read those fields.
 * LerpRecover and OnSetIllnessExpression do nothing here. Anesis reports cure counters, spawns the
 * cure effect and plays the recovery voice.
 */
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic {
	public class Role : MonoBehaviour {
		//动画控制器
		public Animator m_CurrentRoleAni;

		public RoleType m_CurrentRoleType;
		public IllnessType m_CurrentIllnessType;

		public SkinnedMeshRenderer m_BodySkinMesh;

		public GameObject CompleteCureEffect;

		void Start () {

		}
		
		/// <summary>
		/// Subclasses call this first. The cure effect is parented to the first child, and the
		/// mouse gets its own prefab, offset, 0.6 scale and rotation. The effect is kept in
		/// CompleteCureEffect so that DestoryCompleteCureEffect can remove it.
		/// </summary>
		public virtual void Anesis() {
			UmengCollect.Event(EventName.治疗完成数);
			if (m_CurrentIllnessType == IllnessType.植物刺伤)
			{
				UmengCollect.Event(EventName.刺伤治疗完成数);
			}


			if (m_CurrentIllnessType == IllnessType.结石)
			{
				UmengCollect.Event(EventName.结石治疗完成数);
			}
			if (m_CurrentRoleType == RoleType.老鼠)
			{
				CompleteCureEffect = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.完成治疗老鼠));
				CompleteCureEffect.transform.parent = transform.GetChild(0);
				CompleteCureEffect.transform.localPosition = new Vector3(0,0.187f,0.116f);
				CompleteCureEffect.transform.localScale = Vector3.one * 0.6f;
				CompleteCureEffect.transform.localEulerAngles = new Vector3(270,0,0);
			}
			else
			{
				CompleteCureEffect = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.完成治疗));
				CompleteCureEffect.transform.parent = transform.GetChild(0);
				CompleteCureEffect.transform.localPosition = new Vector3(0, -0.022f, 0);
				CompleteCureEffect.transform.localEulerAngles = Vector3.zero;
			}
			SoundManager.Instance.PlayVoice (VoiceType.病人恢复健康啦);
		}

		public void DestoryCompleteCureEffect() {
			GameObject.Destroy(CompleteCureEffect);
		}

		/// <summary>
		/// The default prop applies only when called through a Role reference; overrides declare no
		/// default.
		/// </summary>
		public virtual void LerpRecover (float value, PropType _propType = PropType.体温计) {

		}

		/// <summary>
		/// The fields must be assigned before the hook runs, because every override branches on the
		/// illness type.
		/// </summary>
		public virtual void Init (RoleType _roleType, IllnessType _illnessType) {
			m_CurrentRoleAni = GetComponentInChildren<Animator> ();
			m_CurrentRoleType = _roleType;
			m_CurrentIllnessType = _illnessType;
			OnSetIllnessExpression ();
		}

		public virtual void OnSetIllnessExpression () {

		}

		void Update () {

		}
	}
}
