/*
 * Drives the beam tool that breaks the stones. Init slides the tool in and, once that tween ends,
 * hooks its DragStuffBase callbacks. While a drag is active, Update runs Check each frame. Check
 * casts a ray from the camera through m_FirePointTran and adds frame time to every stone the ray
 * hits; stones that are not hit stop rocking. A stone whose hitTime reaches its breakTime breaks
 * and raises the prop progress. When all stones in m_StoneList are broken, the parent
 * StoneScannerProp finishes the step. A Tip scale pulse repeats every 3 s while the tool is idle.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
	public class StoneBreakMachine : MonoBehaviour
	{
		private DragStuffBase m_dragStuffBase;

		public List<Stone> m_StoneList;

		public Transform m_FirePointTran;

		/// <summary>
		/// True only from the start to the end of a drag; gates the per-frame Check.
		/// </summary>
		private bool isCanCheck;

		public GameObject zhunxin;

		public GameObject m_MachineObject;

		/// <summary>
		/// Stones broken so far; each break raises progress by a quarter.
		/// </summary>
		private int BreakCount;

		/// <summary>
		/// Captured in Init before the first Tip, so every pulse starts from the original scale.
		/// </summary>
		private Vector3 InitLocalScale;

		[Header("碎石震动波特效")]
		public ParticleSystem m_WaveformEffect;

		private void Start()
		{
			zhunxin.SetActive(false);
			m_MachineObject.SetActive(false);
		}

		private void PlayShakeSound()
		{
			// Check calls this on every frame of contact, so the looping sound is started only
			// when it is not already playing.
			if (!SoundManager.Instance.IsPlaying(SoundType.YX1703008))
			{
				SoundManager.Instance.PlaySound(SoundType.YX1703008, true);
				DebugBuild.Log("PlayYX1703008");
			}
		}

		private void DestorySkakeSound()
		{
			SoundManager.Instance.DestroySound(SoundType.YX1703008);
		}

		private void Tip()
		{
			// Resetting first stops an interrupted pulse from leaving the tool enlarged.
			base.transform.localScale = InitLocalScale;
			// Four 0.15 s yoyo loops grow the tool by 0.3 on each axis and back twice, about 0.6 s
			// in all.
			base.transform.DOScale(InitLocalScale + Vector3.one * 0.3f, 0.15f).SetLoops(4, LoopType.Yoyo);
		}

		private void Update()
		{
			if (isCanCheck)
			{
				Check();
			}
		}

		public void Init()
		{
			// From() moves the tool from 1 unit to the left into its current spot. Dragging is
			// enabled only on completion, so the tool can't be grabbed mid-slide.
			base.transform.DOLocalMoveX(base.transform.localPosition.x - 1f, 0.5f).From().OnComplete(delegate
			{
				m_dragStuffBase = GetComponent<DragStuffBase>();
				m_dragStuffBase.isCanDrag = true;
				base.transform.GetComponent<Collider>().enabled = true;
				m_dragStuffBase.onBeginDrag = OnBegingDrag;
				m_dragStuffBase.onDrag = OnDrag;
				m_dragStuffBase.onEndDrag = OnEndDrag;
			});
			InitLocalScale = base.transform.localScale;
			m_MachineObject.SetActive(true);
			InvokeRepeating("Tip", 3f, 3f);
		}

		private void OnBegingDrag()
		{
			isCanCheck = true;
			m_WaveformEffect.Play();
			CancelInvoke("Tip");
		}

		private void OnDrag()
		{
		}

		private void OnEndDrag()
		{
			isCanCheck = false;
			// All stones stop rocking when the drag ends; their hitTime is kept.
			for (int i = 0; i < m_StoneList.Count; i++)
			{
				m_StoneList[i].ShakeStone(false);
			}
			InvokeRepeating("Tip", 3f, 3f);
			DestorySkakeSound();
		}

		private void Check()
		{
			// flag records whether any stone was hit this frame; if none was, the shake sound is
			// removed.
			bool flag = false;
			for (int i = 0; i < m_StoneList.Count; i++)
			{
				if (CheckRay(m_StoneList[i]))
				{
					flag = true;
					PlayShakeSound();
					BreakStone(m_StoneList[i]);
				}
				else
				{
					m_StoneList[i].ShakeStone(false);
				}
			}
			if (!flag)
			{
				DestorySkakeSound();
			}
		}

		private void BreakStone(Stone _stone)
		{
			// Adding Time.deltaTime once per contact frame makes breakTime a count of seconds of
			// beam contact.
			_stone.hitTime += Time.deltaTime;
			_stone.ShakeStone(true);
			// Stone.BreakStone disables the collider, so this branch runs once per stone and
			// BreakCount counts each stone once.
			if (_stone.hitTime >= _stone.breakTime)
			{
				BreakCount++;
				// Progress tweens over 0.3 s from the previous quarter to the new one. On the
				// third break, value goes from 0.5 to 0.75 and is pushed to PropProgressManage on
				// each update.
				float currentValue = (float)BreakCount / 4f;
				float value = (float)(BreakCount - 1) / 4f;
				DOTween.To(() => value, delegate(float x)
				{
					value = x;
				}, currentValue, 0.3f).OnUpdate(delegate
				{
					Singleton<PropProgressManage>.Instance.SetProgress(GetComponentInParent<StoneScannerProp>().m_CurrentPropType, value);
				});
				_stone.BreakStone();
				DestorySkakeSound();
				SoundManager.Instance.PlaySound(SoundType.YX1703011, true);
				if (IsComplete())
				{
					m_WaveformEffect.Stop();
					DebugBuild.Log("结石全部清楚了");
					// After 1 s the scanner runs its completion sequence, and the drag component
					// is destroyed so no new drag can start.
					this.InvokeWaitForSeconds(delegate
					{
						GetComponentInParent<StoneScannerProp>().CompleteStone();
						Object.Destroy(m_dragStuffBase);
					}, 1f);
				}
			}
		}

		private bool IsComplete()
		{
			bool flag = true;
			for (int i = 0; i < m_StoneList.Count; i++)
			{
				if (!m_StoneList[i].m_isBreaked)
				{
					flag = false;
					break;
				}
			}
			return flag;
		}

		private bool CheckRay(Stone _stone)
		{
			// The fire point is projected to the screen and a ray is cast back from the main
			// camera through that point. A stone counts as hit when it lies under the fire point
			// in the camera's view, at any depth.
			Vector2 vector = Camera.main.WorldToScreenPoint(m_FirePointTran.position);
			Ray ray = Camera.main.ScreenPointToRay(vector);
			RaycastHit[] array = Physics.RaycastAll(ray);
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
				{
					RaycastHit raycastHit = array[i];
					// Matches against the collider stored by Stone.Init.
					if (raycastHit.collider == _stone.m_Collider)
					{
						return true;
					}
				}
				return false;
			}
			return false;
		}
	}
}
