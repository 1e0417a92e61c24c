/*
 * Handles the rabbit patient's plant-thorn, burn and small-wound cases. OnSetIllnessExpression
 * turns on the thorn or bacteria children, or swaps in the illness texture with "_Range" 0.
 * LerpRecover fades the wound or the burn while treatment goes on. Anesis removes the burn effect
 * and sets "_Range" to 1. StagerecoverEffect and PlayTanshanSound add burn feedback.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic {
	public class TuziRole : Role {
		public GameObject EffectTanshan;

		public override void OnSetIllnessExpression () {
			base.OnSetIllnessExpression ();
			// Only runs when the role type is 兔子, even though the component is attached to this
			// prefab.
			if (m_CurrentRoleType == RoleType.兔子) {
				if (m_CurrentIllnessType == IllnessType.植物刺伤) {
					transform.Find("植物刺伤位置").gameObject.SetActive(true);
					transform.Find("位置/植物刺伤细菌").gameObject.SetActive(true);
				}

				if (m_CurrentIllnessType == IllnessType.烫伤 || m_CurrentIllnessType == IllnessType.小伤口) {
					if (m_CurrentIllnessType == IllnessType.烫伤) {
						EffectTanshan.SetActive (true);
					}
					m_BodySkinMesh.material.SetTexture ("_MainTex2",
						Singleton<SourceManage>.Instance.GetTuziIllnessTex (m_CurrentIllnessType));
					m_BodySkinMesh.material.SetFloat ("_Range", 0);
					if (m_CurrentIllnessType == IllnessType.小伤口) {
						transform.Find("位置/小伤口细菌").gameObject.SetActive(true);
					}
				}
			}
		}

		public override void Anesis () {
			base.Anesis ();
			if (m_CurrentIllnessType == IllnessType.烫伤 || m_CurrentIllnessType == IllnessType.小伤口) {
				if (m_CurrentIllnessType == IllnessType.烫伤) {
					EffectTanshan.SetActive (false);
				}
				float _range = 0;

				// The tween lasts 1 second, but each update writes 1, so "_Range" is at 1 from the
				// first update onward.
				DOTween.To (() => _range, x => _range = x, 1, 1).OnUpdate (() => {
					m_BodySkinMesh.material.SetFloat ("_Range", 1);
				});
			}
		}

		public override void LerpRecover (float value, PropType _prop) {
			// Other illnesses return before the base call, so LerpRecover has no effect on them.
			if (m_CurrentIllnessType != IllnessType.烫伤 && m_CurrentIllnessType != IllnessType.小伤口) {
				return;
			}
			base.LerpRecover (value, PropType.体温计);
			if (m_CurrentIllnessType == IllnessType.小伤口) {
				var count = Singleton<GameControl> .Instance.TargetCount;
				var jinDu = Singleton<GameControl> .Instance.m_CurrentTargetCount;
				var jinduBi = (float) jinDu / (float) count;
				float start = 128;
				// _Range works out to (done + value) / count; with 3 targets, 1 done and value 0.5
				// it is 0.5.
				float finalY = start - (128 * jinduBi + value * 128 / count);
				m_BodySkinMesh.material.SetFloat ("_Range", 1 - finalY / 128);
			} else if (m_CurrentIllnessType == IllnessType.烫伤) {
				// The cold spray fades the burn effect's children to alpha 0 at value 1. Any other
				// prop fades the ointment layer instead.
				if (_prop == PropType.冷冻干雾) {
					List<Renderer> mat = new List<Renderer> ();
					for (int i = 0; i < EffectTanshan.transform.childCount; i++) {
						mat.Add (EffectTanshan.transform.GetChild (i).GetComponent<Renderer> ());
					}
					for (int i = 0; i < mat.Count; i++) {
						mat[i].material.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f, (128 - 128 * value) / 255));
					}
				} else {
					// The 1.15 factor makes the ointment reach 0 at about value 0.87; value 0.5
					// gives 0.425.
					float num = Mathf.Clamp01 (1 - value * 1.15f);

					m_BodySkinMesh.material.SetFloat ("_AlphaOintment",
						num);
				}

			}
		}

		public void Disappeardisease () {
			float _range = 0;
			DOTween.To (() => _range, x => _range = x, 1, 5).OnUpdate (() => {
				m_BodySkinMesh.material.SetFloat ("_Range", _range);
				m_BodySkinMesh.material.SetFloat ("_AlphaOintment", _range);
			});
		}

		public void PlayTanshanSound () {
			// The sound plays only before the first target is finished.
			if (Singleton<GameControl>.Instance.m_CurrentTargetCount == 0) {
				SoundManager.Instance.PlaySound (SoundType.YX1701001);
			}
		}
		
		public void StagerecoverEffect() 
		{
			if (m_CurrentIllnessType == IllnessType.烫伤) {
				SoundManager.Instance.PlaySound(SoundType.YX1704014,true,true);
				var EffectAni = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.阶段治疗完成兔子烫伤));
				EffectAni.transform.parent = transform.Find("位置");
				EffectAni.transform.localEulerAngles = Vector3.zero;
				// The effect position depends on whether a cryospray prop is still in the scene.
				if (GameObject.FindObjectOfType<CryosprayProp>() != null) {
						EffectAni.transform.localPosition = new Vector3(0.141f, 0.2692f, -0.2247f);
					} else {
						EffectAni.transform.localPosition = new Vector3(0.141f, 0.232f, -0.2811f);
					}
				GameObject.Destroy(EffectAni, 3);
			}
		}
	}
}
