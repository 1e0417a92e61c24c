/*
 * Runs the water-glass step. Start picks the glass animator for the current role type, finds the
 * role's drop target and hooks the drag callbacks. It also subscribes to each
 * AnimationStateMachine behaviour on the role animator. Each drag move runs Check. Once the glass
 * is within a third of the screen height of the target, dragging is removed, the role's drinking
 * bools are set and the prop model flies to a point chosen per role type. When the role enters its
 * 喝水 state, EnterAni unsubscribes, plays the glass animation at the role and starts Complete.
 * Complete waits the length of that clip, restores idle, reports the step and destroys the prop.
 */
using DG.Tweening;
using KaoKaoNi;
using UnityEngine;
using Talmenix.Alvedex.HappyStreet.Smallcloud;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
	public class WaterglassProp : PropBase
	{
		public Animator m_PropAnimator;

		public Animator m_RoleAnimator;

		public GameObject m_PropModel;

		private Transform m_TargetTranform;

		private AnimationStateMachine[] _animStateMachine;

		private bool isCanFit;

		public override void Start()
		{
			// The glass animator is on a child named from the role type followed by 水杯, so each
			// role type needs such a child.
			m_PropAnimator = base.transform.Find(Singleton<GameControl>.Instance.m_CurrentCubeRoleType.ToString() + "水杯").GetComponent<Animator>();
			m_RoleAnimator = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
			m_TargetTranform = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/水杯");
			m_DragStuffBase.onEndDrag = OnEndDrag;
			m_DragStuffBase.onDrag = OnDragProp;
			// Both callbacks are added to every behaviour of this type found on the role's
			// animator.
			_animStateMachine = m_RoleAnimator.GetBehaviours<AnimationStateMachine>();
			for (int i = 0; i < _animStateMachine.Length; i++)
			{
				_animStateMachine[i].EnterStateCallback += EnterAni;
				_animStateMachine[i].ExitStateCallback += ExitAni;
			}
			// For the 老鼠 role type, the glass model is tilted 50 degrees about x.
			if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
			{
				base.transform.Find("dj_水杯").localEulerAngles = new Vector3(50f, 0f, 0f);
			}
			Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate
			{
				isCanFit = true;
			}, 1f);
		}

		private void ExitAni(Animator ani, int pathHash)
		{
			if (!(ani != m_RoleAnimator) && pathHash == Animator.StringToHash("Base Layer.喝水"))
			{
			}
		}

		private void EnterAni(Animator ani, int pathHash)
		{
			// Callbacks raised for any other animator are ignored.
			if (ani != m_RoleAnimator)
			{
				return;
			}
			if (pathHash == Animator.StringToHash("Base Layer.喝水"))
			{
				// Unsubscribing from all behaviours makes this branch run once and stops calls
				// into this prop after it is destroyed.
				for (int i = 0; i < _animStateMachine.Length; i++)
				{
					_animStateMachine[i].EnterStateCallback -= EnterAni;
					_animStateMachine[i].ExitStateCallback -= ExitAni;
				}
				// The glass animation is placed at the role's position so it plays in step with
				// the role's drinking clip.
				m_PropAnimator.transform.position = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.position;
				// For the 美美老师 role type, the glass is scaled down to 0.896.
				if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.美美老师)
				{
					m_PropAnimator.transform.localScale = Vector3.one * 0.896f;
				}
				m_PropAnimator.gameObject.SetActive(true);
				m_PropAnimator.gameObject.SetActive(true);
				m_PropAnimator.Play("喝水");
				StartCoroutine(Complete());
				// _MainColorLerp is set to 1 after 1.5 s for 美美老师 and after 3.5 s for any other
				// role type.
				if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.美美老师)
				{
					this.InvokeWaitForSeconds(delegate
					{
						m_PropAnimator.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_MainColorLerp", 1f);
					}, 1.5f);
				}
				else
				{
					this.InvokeWaitForSeconds(delegate
					{
						m_PropAnimator.GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_MainColorLerp", 1f);
					}, 3.5f);
				}
			}
		}

		private System.Collections.IEnumerator Complete()
		{
			// Waits the length of the role's 喝水 clip, as reported by GameObjectUtility.
			yield return new WaitForSeconds(GameObjectUtility.GetAnimationLenghtByName(m_RoleAnimator, "喝水"));
			m_RoleAnimator.SetBool("进入1级", false);
			m_RoleAnimator.SetBool("进入2级", false);
			m_RoleAnimator.SetBool("1衔接进入喝水", false);
			m_RoleAnimator.SetTrigger("刷新");
			m_RoleAnimator.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
			PlayHUIFUEffect();
			Singleton<CameraManage>.Instance.CameraMoveInitPos();
			Singleton<GameControl>.Instance.CompletePropStep(this);
			Object.Destroy(base.gameObject);
		}

		private void Check()
		{
			Vector2 b = Camera.main.WorldToScreenPoint(m_TargetTranform.position);
			Vector2 a = Camera.main.WorldToScreenPoint(base.transform.position);
			// Example: on a 1080-pixel-high screen, the glass must be closer than 360 pixels to
			// the target.
			if (Vector2.Distance(a, b) < (float)Screen.height / 3f)
			{
				base.transform.parent = null;
				m_DragStuffBase.enabled = false;
				// The drag component is removed so the glass can't be dragged or checked again
				// once it is accepted.
				Object.Destroy(m_DragStuffBase);
				m_RoleAnimator.SetBool("进入1级", true);
				m_RoleAnimator.SetBool("进入2级", true);
				m_RoleAnimator.SetBool("1衔接进入喝水", true);
				// Each of the three handled role types has its own world target and flight time
				// for the model, which hides on arrival; for any other type the model does not
				// move.
				if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.兔子)
				{
					m_PropModel.transform.DOMove(new Vector3(-0.04852421f, 0.5464485f, -1.99571f), 0.9f).OnComplete(delegate
					{
						m_PropModel.SetActive(false);
					});
				}
				if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.美美老师)
				{
					m_PropModel.transform.DOMove(new Vector3(-0.2472589f, 0.6320541f, -1.866797f), 0.9f).OnComplete(delegate
					{
						m_PropModel.SetActive(false);
					});
				}
				if (Singleton<GameControl>.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
				{
					m_PropModel.transform.DOMove(new Vector3(-0.3865648f, 0.5039003f, 0.9391642f), 0.75f).OnComplete(delegate
					{
						m_PropModel.SetActive(false);
					});
					// For the 老鼠 role type, the tilt from Start is undone during the flight.
					m_PropModel.transform.DOLocalRotate(Vector3.zero, 0.7f);
				}
			}
		}

		private void OnDragProp()
		{
			Check();
		}

		private void OnEndDrag()
		{
			// Each release before success replays the base Tip hint.
			Tip();
		}

		private void Update()
		{
		}
	}
}
