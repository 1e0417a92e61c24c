/*
 * Holds the state of one stone in the stone-breaking minigame. It has a break threshold chosen
 * from the object name and a hit time that StoneBreakMachine feeds. While hit, the stone rocks and
 * shows a shake effect. When it breaks, it turns off its collider and then hides its mesh.
 */
using DG.Tweening;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
	public class Stone : MonoBehaviour
	{
		public bool m_isBig;

		public Collider m_Collider;

		/// <summary>
		/// Seconds this stone has spent under the beam. StoneBreakMachine.BreakStone adds to it on
		/// each frame of contact, and nothing here resets it, so contact time carries over between
		/// drags.
		/// </summary>
		public float hitTime;

		/// <summary>
		/// Seconds of contact needed to break, set by Init: 3 for a big stone, 1 otherwise.
		/// </summary>
		public float breakTime;

		/// <summary>
		/// Set by BreakStone; StoneBreakMachine.IsComplete checks it on every stone.
		/// </summary>
		public bool m_isBreaked;

		private bool isLeft;

		private bool isDoShake;

		[Header("碎石震中")]
		public ParticleSystem m_ShakeEffect;

		[Header("碎石震碎")]
		public ParticleSystem m_BreakEffect;

		public void Init(bool _isBig, Collider _collider)
		{
			m_isBig = _isBig;
			m_Collider = _collider;
			if (m_isBig)
			{
				breakTime = 3f;
			}
			else
			{
				breakTime = 1f;
			}
		}

		public void ShakeStone(bool isShake)
		{
			if (isShake)
			{
				// This is called on every frame of contact, so a rock that is already running is
				// left to finish rather than restarted.
				if (DOTween.IsTweening(base.transform))
				{
					return;
				}
				// Flips on each new rock, so successive tweens alternate between +90 and -90
				// degrees on z.
				isLeft = !isLeft;
				if (isLeft)
				{
					// Duration shrinks as hit time grows. A big stone (breakTime 3) hit for 1 s
					// rocks for (3-1)/8 = 0.25 s, so it shakes faster as it nears breaking.
					base.transform.DOLocalRotate(new Vector3(0f, 180f, base.transform.localEulerAngles.z + 90f), (breakTime - hitTime) / 8f).SetEase(Ease.Linear);
				}
				else
				{
					base.transform.DOLocalRotate(new Vector3(0f, 180f, base.transform.localEulerAngles.z - 90f), (breakTime - hitTime) / 8f).SetEase(Ease.Linear);
				}
				if (!m_ShakeEffect.gameObject.active)
				{
					m_ShakeEffect.gameObject.SetActive(true);
				}
				return;
			}
			// This is the stop path, reached when the beam leaves the stone or the drag ends.
			// Killing the tweens leaves the stone at whatever angle it had reached.
			StopCoroutine("DoShakeRotate");
			isDoShake = false;
			m_ShakeEffect.gameObject.SetActive(false);
			DOTween.Kill(base.transform);
		}

		private System.Collections.IEnumerator DoShakeRotate()
		{
			float time = -0.15f;
			DOTween.To(() => time, delegate(float x)
			{
				time = x;
			}, 0.15f, 0.05f).SetLoops(-1, LoopType.Yoyo);
			while (isDoShake)
			{
				if (time >= 0f)
				{
					base.transform.transform.RotateAroundLocal(new Vector3(0f, 0f, 1f), base.transform.localEulerAngles.z + 1f * Time.deltaTime * hitTime / 10f);
				}
				else
				{
					base.transform.transform.RotateAroundLocal(new Vector3(0f, 0f, 1f), base.transform.localEulerAngles.z - 1f * Time.deltaTime * hitTime / 10f);
				}
				yield return null;
			}
		}

		public void BreakStone()
		{
			// With the collider off, RaycastAll no longer returns this stone, so
			// StoneBreakMachine.CheckRay stops matching it and its hit time stops growing.
			GetComponent<Collider>().enabled = false;
			m_isBreaked = true;
			base.transform.GetComponentInParent<StoneScannerProp>().m_roleAni.Play("LS_suishizhendang_fankui");
			m_BreakEffect.Play();
			// The shake effect and mesh are hidden 0.3 s later so the break effect can show first;
			// the GameObject stays active.
			this.InvokeWaitForSeconds(delegate
			{
				m_ShakeEffect.gameObject.SetActive(false);
				GetComponent<MeshRenderer>().enabled = false;
			}, 0.3f);
		}

		private void Start()
		{
			Collider component = GetComponent<Collider>();
			// Size comes from the object name: a name containing 大 makes the stone big.
			if (base.name.Contains("大"))
			{
				Init(true, component);
			}
			else
			{
				Init(false, component);
			}
		}
	}
}
