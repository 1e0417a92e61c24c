/*
 * Runs the scanner prop for the stone step. Start sets the cured role's animator bools for
 * entering the step and takes over the end-drag callback. Dropping the scanner moves it into
 * place, shows progress and moves the camera. The screen then opens and StoneBreakMachine.Init
 * starts the beam tool. StoneBreakMachine calls CompleteStone once all stones are broken. That
 * plays a shutdown effect, slides the scanner away, returns the role to its recovery idle, reports
 * the step done and destroys the prop.
 */
using DG.Tweening;
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
	public class StoneScannerProp : PropBase
	{
		public Animator m_roleAni;

		private StoneBreakMachine m_StoneBreakMachine;

		public GameObject OpenScreen;

		public GameObject CloseScreen;

		public GameObject Jieshi;

		private GameObject scannerStaringEffect;

		private GameObject closeEffect;

		public override void Start()
		{
			m_roleAni = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
			// Detached so the later world-space moves are not affected by a parent transform.
			base.transform.parent = null;
			m_roleAni.SetBool("进入1级", true);
			m_roleAni.SetBool("进入2级", true);
			m_roleAni.SetBool("1衔接进入碎石震旦", true);
			m_StoneBreakMachine = base.transform.GetComponentInChildren<StoneBreakMachine>();
			m_DragStuffBase.onEndDrag = OnEndDragScanner;
		}

		private void OnEndDragScanner()
		{
			// Any drop ends the drag phase: the scanner goes to a fixed world position wherever it
			// was released. Its DragStuffBase is destroyed at the end of this method.
			base.transform.DOMove(new Vector3(-0.3643f, 0.7352324f, 1.237134f), 0.5f);
			Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
			Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType, delegate
			{
				// The start-up effect is created only once, parented to the scanner with a small z
				// offset.
				if (!scannerStaringEffect)
				{
					scannerStaringEffect = Object.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.扫描仪开机));
					scannerStaringEffect.transform.parent = base.transform;
					scannerStaringEffect.transform.localPosition = new Vector3(0f, 0f, 0.0129f);
					scannerStaringEffect.transform.localScale = new Vector3(0.38f, 0.38f, 1f);
					scannerStaringEffect.transform.localEulerAngles = Vector3.zero;
				}
				// 0.2 s after the camera arrives, the open screen shows and the scanner's collider
				// turns off so it no longer takes input. Then the beam tool starts.
				this.InvokeWaitForSeconds(delegate
				{
					OpenScreen.SetActive(true);
					Jieshi.SetActive(true);
					CloseScreen.SetActive(false);
					base.transform.GetComponent<Collider>().enabled = false;
					m_StoneBreakMachine.Init();
				}, 0.2f);
				SoundManager.Instance.PlaySound(SoundType.YX1703007, true);
			}, 1f);
			Object.Destroy(m_DragStuffBase);
		}

		public void CompleteStone()
		{
			StartCoroutine(Complete());
		}

		private System.Collections.IEnumerator Complete()
		{
			UmengCollect.Event(EventName.消除结石完成数);
			yield return new WaitForSeconds(0.5f);
			SoundManager.Instance.PlaySound(SoundType.YX1703017, true);
			closeEffect = Object.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.扫描仪关机));
			closeEffect.transform.parent = base.transform;
			closeEffect.transform.localEulerAngles = Vector3.zero;
			closeEffect.transform.localPosition = new Vector3(0f, 0f, 0.013f);
			yield return new WaitForSeconds(1f);
			base.transform.DOLocalMoveX(base.transform.localPosition.x + 1.5f, 1f);
			yield return new WaitForSeconds(1f);
			// The scanner is parked off-screen rather than destroyed, because destroying it would
			// stop this coroutine before its remaining steps.
			base.transform.position = Vector3.one * 1000f;
			Singleton<CameraManage>.Instance.CameraMoveInitPos();
			Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
			m_roleAni.SetBool("进入4级", true);
			PlayHUIFUEffect();
			yield return new WaitForSeconds(3.5f);
			// The bools set in Start are cleared, the 刷新 trigger fires, and the recovery idle bool
			// named after the current illness type is set.
			m_roleAni.SetBool("进入4级", false);
			m_roleAni.SetBool("进入1级", false);
			m_roleAni.SetBool("进入2级", false);
			m_roleAni.SetBool("1衔接进入碎石震旦", false);
			m_roleAni.SetTrigger("刷新");
			m_roleAni.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType.ToString() + "待机状态", true);
			// The step is reported before the prop is destroyed.
			Singleton<GameControl>.Instance.CompletePropStep(this);
			Object.Destroy(base.gameObject);
		}
	}
}
