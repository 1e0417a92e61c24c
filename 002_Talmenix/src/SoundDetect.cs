/*
 * Shows a volume level as a sprite: the index is volume / 20, wrapped by the sprite count, so 45
 * selects index 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundDetect : MonoBehaviour {

	[SerializeField]
	Sprite[] soundWaveSprites;//1级~2级~3级~4级~5级~6级 大小
	Image soundWave;

	void Awake()
	{
		soundWave = GetComponent<Image>();
	}

	public void SetVolume(int volume)
	{
		soundWave.sprite = soundWaveSprites[volume / 20 % soundWaveSprites.Length];
	}
}
