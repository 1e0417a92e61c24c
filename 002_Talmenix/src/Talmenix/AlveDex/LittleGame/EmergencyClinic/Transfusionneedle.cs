/*
 * Handles the drip-needle step. Init shows the bottles and moves the camera. Once the camera
 * arrives, it enables dragging and creates a hidden guide effect on the role's needle point. A
 * drop within a quarter of the screen height of that point, measured in screen space, locks the
 * needle, tints the bottle's tube and starts Shuye. Shuye attaches the needle, drains the water
 * level over 6 s while raising progress, then returns the needle, hides the bottles and calls
 * TransfusionProp.OnComplete. A drop farther away restarts the repeating Tip hint.
 */
using DG.Tweening;
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
	public class Transfusionneedle : MonoBehaviour
	{
		public DragStuffBase m_dragStuffBase;

		public GameObject m_Bottle;

		public GameObject m_LittleBottle;

		public Transform m_targetNeedleTran;

		/// <summary>
		/// Seconds of infusion elapsed; drives both the water shader height and the progress value.
		/// </summary>
		private float shuyeTime;

		private TransfusionProp m_transfusionProp;

		/// <summary>
		/// Parent at Init time, restored after the infusion so the return move uses the original
		/// local space.
		/// </summary>
		private Transform initTransformPar;

		private Vector3 InitLocalScale;

		[Header("注入药剂特效")]
		public ParticleSystem m_zhuruEffect;

		[Header("水的meshRenderer")]
		public MeshRenderer m_WaterRenerer;

		private GameObject tipEffect;

		public Texture2D m_BluePipeTexture2D;

		public void Init(TransfusionProp _transfusionProp)
		{
			initTransformPar = base.transform.parent;
			m_transfusionProp = _transfusionProp;
			m_Bottle.SetActive(true);
			m_LittleBottle.SetActive(true);
			Singleton<CameraManage>.Instance.CameraMoveWihtStringName("输液扎针镜头", 0.3f, delegate
			{
				m_dragStuffBase = GetComponent<DragStuffBase>();
				base.transform.GetComponent<Collider>().enabled = true;
				m_dragStuffBase.isCanDrag = true;
				m_dragStuffBase.onEndDrag = OnEndDrag;
				m_dragStuffBase.onBeginDrag = OnBeginDrag;
				if (!tipEffect)
				{
					tipEffect = Object.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.位置引导));
					tipEffect.transform.parent = m_targetNeedleTran;
					tipEffect.transform.localPosition = Vector3.zero;
					tipEffect.transform.localScale = Vector3.one;
					tipEffect.SetActive(false);
				}
			});
			// Looked up on the current role, replacing any value set in the inspector; OnEndDrag
			// and Shuye read it.
			m_targetNeedleTran = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/输液针头位置");
			InitLocalScale = base.transform.localScale;
			InvokeRepeating("Tip", 3f, 3f);
		}

		private void OnBeginDrag()
		{
			CancelInvoke("Tip");
			// The guide shows only while dragging and hides again on release.
			if ((bool)tipEffect)
			{
				tipEffect.SetActive(true);
			}
		}

		private void Tip()
		{
			base.transform.localScale = InitLocalScale;
			base.transform.DOShakeScale(0.5f, 0.3f, 10, 90f, true);
			// The shake and the yoyo scale both run on the transform's scale from the reset value.
			base.transform.DOScale(InitLocalScale + Vector3.one * 0.3f, 0.15f).SetLoops(4, LoopType.Yoyo);
		}

		private void OnEndDrag()
		{
			if ((bool)tipEffect)
			{
				tipEffect.SetActive(false);
			}
			Vector2 b = Camera.main.WorldToScreenPoint(m_targetNeedleTran.position);
			Vector2 a = Camera.main.WorldToScreenPoint(base.transform.position);
			// Example: on a 1080-pixel-high screen, the needle must land within 270 pixels of the
			// target.
			if (Vector2.Distance(a, b) <= (float)Screen.height / 4f)
			{
				ChangeTexture2D();
				// Blocking further drags, clearing onEndDrag and turning off the collider make the
				// success path run once.
				m_dragStuffBase.isCanDrag = false;
				m_dragStuffBase.onEndDrag = null;
				base.transform.GetComponent<Collider>().enabled = false;
				m_zhuruEffect.Play();
				SoundManager.Instance.PlaySound(SoundType.YX1703004, true);
				SoundManager.Instance.PlaySound(SoundType.YX1702011, true);
				StartCoroutine(Shuye());
			}
			else
			{
				InvokeRepeating("Tip", 3f, 3f);
			}
		}

		private void ChangeTexture2D()
		{
			// Material slot 2 of the bottle's skinned renderer gets the blue tube texture.
			m_Bottle.GetComponent<SkinnedMeshRenderer>().materials[2].SetTexture("_MainTex", m_BluePipeTexture2D);
		}

		private System.Collections.IEnumerator Shuye()
		{
			Object.Destroy(tipEffect);
			// The needle is made a child of the target so it follows the role during the infusion.
			base.transform.parent = m_targetNeedleTran;
			base.transform.localPosition = Vector3.zero;
			base.transform.localEulerAngles = new Vector3(329.549f, 84.5899f, 107.4267f);
			Singleton<CameraManage>.Instance.CameraMoveWihtStringName("老鼠看输液", 0.3f);
			yield return new WaitForSeconds(0.8f);
			// _high falls from 0.04 to 0.04-0.12 = -0.08 over 6 s while progress rises from 0 to
			// 1. At 3 s they are -0.02 and 0.5. The last frame can step slightly past 6.
			while (shuyeTime <= 6f)
			{
				shuyeTime += Time.deltaTime;
				m_WaterRenerer.material.SetFloat("_high", 0.04f - 0.12f * shuyeTime / 6f);
				Singleton<PropProgressManage>.Instance.SetProgress(m_transfusionProp.m_CurrentPropType, shuyeTime / 6f);
				yield return null;
			}
			base.transform.parent = initTransformPar;
			base.transform.DOLocalMove(new Vector3(-0.422f, 0.275f, -0.039f), 0.5f);
			yield return new WaitForSeconds(0.5f);
			m_LittleBottle.SetActive(false);
			m_Bottle.gameObject.SetActive(false);
			// The needle is parked off-screen instead of destroyed.
			base.transform.position = Vector3.one * 1000f;
			m_transfusionProp.OnComplete();
		}
	}
}
