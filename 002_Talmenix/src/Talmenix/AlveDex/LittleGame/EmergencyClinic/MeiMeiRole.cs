/*
 * Shows and fades the teacher patient's symptoms for three illnesses: fever (a glow effect), red
 * eye (an effect on each eye plus an eye-skin shader) and allergy (body shader values).
 * OnSetIllnessExpression spawns the effects and resets the shaders. LerpRecover and
 * LerpYANGEyeEffect fade them while treatment is in progress. AllergicEffectChange and
 * Disappeardisease handle the ointment and injection steps, and Anesis clears everything once the
 * patient is cured. Progress comes from GameControl's finished and total target counts, and fades
 * are written to the "_TintColor" alpha or the "_Range" and "_AlphaOintment" shader floats.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic {
	public class MeiMeiRole : Role {
		[Header ("美美老师发烧特效位置")]
		public Transform m_feverEffectTran;

		[Header ("美美老师红眼病左边骨骼位置")]
		public Transform m_LeftEyeEffectTran;

		[Header ("美美老师红眼病右边骨骼位置")]
		public Transform m_RightEyeEffectTran;

		[Header ("美美老师红眼病左边特效")]
		public GameObject LeftEyeEffect;

		[Header ("美美老师红眼病右边特效")]
		public GameObject RightEyeEffect;

		/// <summary>
		/// Replaced by the spawned fever effect; LerpRecover tints its children and Anesis shrinks
		/// and destroys it.
		/// </summary>
		public GameObject m_FeverEffect;


		[Header ("左眼蒙皮")]
		public SkinnedMeshRenderer m_LeftEyeSkinmesh;

		[Header ("右眼蒙皮")]
		public SkinnedMeshRenderer m_RightEyeSkinmesh;

		/// <summary>
		/// Not read or written anywhere in this class.
		/// </summary>
		private float m_illnessLerpValue;

		public override void LerpRecover (float value, PropType _prop) {
			var totalValue = Singleton<GameControl>.Instance.TargetCount;
			var curretnValue = Singleton<GameControl>.Instance.m_CurrentTargetCount;
			var wanchengPrecent = (float) curretnValue / (float) totalValue;
			base.LerpRecover (value, PropType.体温计);
			if (m_CurrentIllnessType == IllnessType.发烧) {
				List<Renderer> mat = new List<Renderer> ();
				for (int i = 0; i < m_FeverEffect.transform.childCount; i++) {
					mat.Add (m_FeverEffect.transform.GetChild (i).GetComponent<Renderer> ());
				}
				float f = 128;
				// finalY = 128 * (1 - (done + value) / total); with 4 targets, 1 done and value
				// 0.5 it is 80, an alpha of 80/255, about 0.31, and it reaches 0 when the last
				// target completes.
				float finalY = f - (128 * wanchengPrecent + value * f / totalValue);
				for (int i = 0; i < mat.Count; i++) {
					mat[i].material.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f, finalY / 255));
				}
			} else if (m_CurrentIllnessType == IllnessType.红眼病) {
				// While an eye-drop prop exists in the scene, this method leaves the eyes alone,
				// and LerpYANGEyeEffect tweens them instead.
				if (GameObject.FindObjectOfType<EyedropsProp>()!=null) {
					return;
				}
				// Before any target is finished, the red-eye effects fade: value 0 gives alpha
				// 128/255 and value 1 gives 1/255. After that, the eye skin "_Range" follows value
				// directly.
				if (Singleton<GameControl>.Instance.m_CurrentTargetCount == 0) {
					List<Renderer> leftmat = new List<Renderer> ();
					for (int i = 0; i < LeftEyeEffect.transform.childCount; i++) {
						leftmat.Add (LeftEyeEffect.transform.GetChild (i).GetComponent<Renderer> ());
					}
					List<Renderer> rightmat = new List<Renderer> ();
					for (int i = 0; i < LeftEyeEffect.transform.childCount; i++) {
						rightmat.Add (RightEyeEffect.transform.GetChild (i).GetComponent<Renderer> ());
					}
					for (int i = 0; i < leftmat.Count; i++) {
						leftmat[i].material.SetColor ("_TintColor",
							new Color (0.5f, 0.5f, 0.5f, (128 - 127 * value) / 255));
					}
					for (int i = 0; i < rightmat.Count; i++) {
						rightmat[i].material.SetColor ("_TintColor",
							new Color (0.5f, 0.5f, 0.5f, (128 - 127 * value) / 255));
					}
				} else {
					m_LeftEyeSkinmesh.materials[0].SetFloat ("_Range", value);
					m_RightEyeSkinmesh.materials[0].SetFloat ("_Range", value);
				}

			} else if (m_CurrentIllnessType == IllnessType.过敏) {
				return;
			}
		}

		public void AllergicEffectChange (PropType type, float precent) {
			if (type == PropType.过敏药膏) {
				// The alpha drops 1.5 times as fast as precent: 0.4 gives 0.4, and it hits 0 at
				// about two thirds.
				m_BodySkinMesh.material.SetFloat ("_AlphaOintment", 1 - precent * 1.5f);
			} else if (type == PropType.针筒) {
				var _allerhicPrecent = m_BodySkinMesh.material.GetFloat ("_AlphaOintment");
				// An alpha still near 1 means no ointment has been applied, so the injection tints
				// the body instead: precent 1 gives a color of (178/255, 161/255, 1).
				if (_allerhicPrecent >= 0.999f) {
					m_BodySkinMesh.material.SetColor ("_MainColor",
						new Color ((255 - 77 * precent) / 255, (255 - 94 * precent) / 255, 1));
				} else {
					m_BodySkinMesh.material.SetFloat ("_Range", precent);
					m_BodySkinMesh.material.SetFloat ("_AlphaOintment", precent);
				}
			}
		}

		public bool Disappeardisease () {
			// A red channel below 0.9 needs an injection tint with precent above about 0.33. Only
			// then do both shader values tween from 0 to 1 over 5 seconds, and the method returns
			// true.
			if (m_BodySkinMesh.material.GetColor ("_MainColor").r < 0.9f) {
				float _range = 0;
				DOTween.To (() => _range, x => _range = x, 1, 5).OnUpdate (() => {
					m_BodySkinMesh.material.SetFloat ("_Range", _range);
					m_BodySkinMesh.material.SetFloat ("_AlphaOintment", _range);
				});
				return true;
			} else {
				return false;
			}
		}

		public void LerpYANGEyeEffect (bool isLeft, int dropCount) {
			if (Singleton<GameControl>.Instance.m_CurrentTargetCount == 0) {
				List<Renderer> leftrender = new List<Renderer> ();
				for (int i = 0; i < LeftEyeEffect.transform.childCount; i++) {
					leftrender.Add (LeftEyeEffect.transform.GetChild (i).GetComponent<Renderer> ());
				}
				List<Renderer> rightrender = new List<Renderer> ();
				for (int i = 0; i < LeftEyeEffect.transform.childCount; i++) {
					rightrender.Add (RightEyeEffect.transform.GetChild (i).GetComponent<Renderer> ());
				}
				if (isLeft) {
					for (int i = 0; i < leftrender.Count; i++) {
						// Copying i into index gives each tween callback its own renderer and not
						// the final loop value.
						var index = i;
						float value = leftrender[index].material.GetColor ("_TintColor").a;
						// The target alpha falls with drops out of three: 1 drop gives about 0.34
						// and 3 drops give 1/255.
						DOTween.To (() => value, x => value = x, (128 - 127 * ((float) dropCount / 3)) / 255,
							0.3f).OnUpdate (() => {
							leftrender[index].material.SetColor ("_TintColor",
								new Color (0.5f, 0.5f, 0.5f, value));
						});
					}
				} else {
					for (int i = 0; i < rightrender.Count; i++) {
						var index = i;
						float value = rightrender[index].material.GetColor ("_TintColor").a;
						DOTween.To (() => value, x => value = x, (128 - 127 * ((float) dropCount / 3)) / 255,
							0.3f).OnUpdate (() => {
							rightrender[index].material.SetColor ("_TintColor",
								new Color (0.5f, 0.5f, 0.5f, value));
						});
					}
				}
			} else {
				if (isLeft) {
					float value = m_LeftEyeSkinmesh.materials[0].GetFloat ("_Range");
					// Once targets are under way, the eye-skin "_Range" is written as drops out of
					// three, for example 2 drops give about 0.67.
					DOTween.To (() => value, x => value = x, (float) dropCount / 3, 0.3f).OnUpdate (() => {
						m_LeftEyeSkinmesh.materials[0].SetFloat ("_Range", (float) dropCount / 3);
					});
				} else {
					float value = m_RightEyeSkinmesh.materials[0].GetFloat ("_Range");
					DOTween.To (() => value, x => value = x, (float) dropCount / 3, 0.3f).OnUpdate (() => {
						m_RightEyeSkinmesh.materials[0].SetFloat ("_Range", (float) dropCount / 3);
					});
				}
			}
		}

		public override void OnSetIllnessExpression () {
			base.OnSetIllnessExpression ();
			if (m_CurrentIllnessType == IllnessType.发烧) //发烧特效
			{
				// Overwrites the serialized field with a new instance attached to the fever bone,
				// with zero local position and rotation.
				m_FeverEffect =
					GameObject.Instantiate (Singleton<SourceManage>.Instance.GetEffectPrefab (EffectName.发烧红晕));
				m_FeverEffect.transform.parent = m_feverEffectTran;
				m_FeverEffect.transform.localPosition = Vector3.zero;
				m_FeverEffect.transform.localEulerAngles = Vector3.zero;
			}

			if (m_CurrentIllnessType == IllnessType.红眼病) {
				LeftEyeEffect =
					GameObject.Instantiate (Singleton<SourceManage>.Instance.GetEffectPrefab (EffectName.红眼病));
				LeftEyeEffect.transform.parent = m_LeftEyeEffectTran;
				LeftEyeEffect.transform.localPosition = Vector3.zero;
				LeftEyeEffect.transform.localEulerAngles = Vector3.zero;
				RightEyeEffect =
					GameObject.Instantiate (Singleton<SourceManage>.Instance.GetEffectPrefab (EffectName.红眼病));
				RightEyeEffect.transform.parent = m_RightEyeEffectTran;
				// The right effect gets a small fixed local offset, while the left one sits
				// exactly on its bone.
				RightEyeEffect.transform.localPosition = new Vector3 (0.0073f, -0.0033f, 0.0042f);
				RightEyeEffect.transform.localEulerAngles = Vector3.zero;
				m_LeftEyeSkinmesh.materials[0].SetFloat ("_Range", 0);
				m_RightEyeSkinmesh.materials[0].SetFloat ("_Range", 0);
			}

			if (m_CurrentIllnessType == IllnessType.过敏) {
				m_BodySkinMesh.material.SetFloat ("_Range", 0);
			}
		}

		public override void Anesis () {
			base.Anesis ();
			// The fever effect shrinks over 2 seconds and is destroyed when the shrink ends.
			if (m_CurrentIllnessType == IllnessType.发烧 && m_FeverEffect != null) {
				m_FeverEffect.transform.DOScale (Vector3.zero, 2);
				GameObject.Destroy (m_FeverEffect, 2);
			}

			if (m_CurrentIllnessType == IllnessType.红眼病) {
				if (LeftEyeEffect != null) {
					LeftEyeEffect.transform.DOScale (Vector3.zero, 2);
					GameObject.Destroy (LeftEyeEffect, 1);
				}

				if (RightEyeEffect != null) {
					RightEyeEffect.transform.DOScale (Vector3.zero, 2);
					GameObject.Destroy (RightEyeEffect, 1);
				}

				m_LeftEyeSkinmesh.materials[0].SetFloat ("_Range", 1);
				m_RightEyeSkinmesh.materials[0].SetFloat ("_Range", 1);
			}

			if (m_CurrentIllnessType == IllnessType.过敏) {
				// Skips the tween when the body "_Range" is already at about 1, for example after
				// Disappeardisease has finished.
				if (m_BodySkinMesh.material.GetFloat ("_Range")>=0.99f) {
					return;
				}
				float _range = 0;
				DOTween.To (() => _range, x => _range = x, 1, 1).OnUpdate (() => {
					m_BodySkinMesh.material.SetFloat ("_Range", 1);
				});
			}
		}
		
		/// <summary>
		/// Allergy only: plays a sound and spawns a stage-complete effect under the "位置" child at a
		/// fixed offset, destroyed after 3 seconds.
		/// </summary>
		public void StagerecoverEffect() 
		{
			if (m_CurrentIllnessType == IllnessType.过敏) {
				SoundManager.Instance.PlaySound(SoundType.YX1704014,true,true);
				var EffectAni = GameObject.Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.阶段治疗完成美美老师过敏));
				EffectAni.transform.parent = transform.Find("位置");
				EffectAni.transform.localEulerAngles = Vector3.zero;
				EffectAni.transform.localPosition = new Vector3(0.198f, 0.437f, -0.144f);
				GameObject.Destroy(EffectAni, 3);
			}
		}
	}
}
