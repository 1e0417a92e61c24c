/*
 * Holds one electrode's colour, polarity and ice state. ChangeFrozestate moves the ice state
 * forward with effects, a texture change and sounds. Child 1 is the ice cover that LevelControl
 * shows when it freezes electrodes: Semifrozen swaps its texture and Thaw hides it.
 */
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
	public class ElectricNatrue : MonoBehaviour
	{
		//电子类型
		public EleColorType _selfColor;
		//电极类型
		public electrodeType _selfElectrode;

		public FrozenState _selfFroze;

		private GameObject _semifrozenEffect;
		private GameObject _thawEffect;

		// Use this for initialization
		void Start()
		{
			// Both child objects must exist under these names, or Find returns null and reading
			// .gameObject throws.
			_semifrozenEffect=transform.Find("冰冻球破碎效果").gameObject;
			_thawEffect = transform.Find("冰渣碎裂的效果").gameObject;
		}

		/// <summary>
		/// 改变冰封状态
		/// </summary>
		public void ChangeFrozestate(FrozenState selefroze)
		{
			_selfFroze = selefroze;
			switch (selefroze)
			{
				case FrozenState.Semifrozen:
					_semifrozenEffect.SetActive(true);
					transform.GetChild(1).GetComponent<MeshRenderer>().material.mainTexture =Singleton<LevelControl>.Instance.IceThawImage;
					SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003005_1");
					break;
				case FrozenState.Thaw:
					_thawEffect.SetActive(true);
					transform.GetChild(1).gameObject.SetActive(false);
					SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003005_2");
					break;
			}

		}
	}
}
