/*
 * Per-animal component that plays the animal's sounds through SoundManager. It keeps at most one
 * tracked Sound per animal by removing the previous one before each new play. Start also sets the
 * pose of the object named MIAOMIAO and calls a dress-up helper for the animal whose _name is 奇奇.
 */
using UnityEngine;
using Talmenix.Alvedex.RevolvingRestaurant;

public class AnimalSelf : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        _audioSource = GetComponent<AudioSource>();
        //设置妙妙的眼睛正前方
        if (gameObject.name == "MIAOMIAO")
        {
            // Forcing z to be positive undoes any mirrored z scale on MIAOMIAO. KAnimalManager
            // later scales 妙妙 to +0.6 z and every other chosen animal to -0.6.
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y,Mathf.Abs(transform.localScale.z));
            // This 140-degree yaw holds only until KAnimalManager.StartSpeak or OnAnimalClick
            // turns 妙妙 to 180.
            transform.localEulerAngles = new Vector3(0, 140, 0);
        }
        //奇奇穿旗袍
        if (_name == "奇奇")
        {
            UnificationUtility.QiQiDressCloths(transform);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    public void PlaySound(string path,bool name=true)
    {
        if (_sound != null)
        {
            // Removing the old Sound destroys its AudioSource and untracks it, so a new line cuts
            // off this animal's previous one.
            SoundManager.Main.RemoveSound(_sound);
        }
        if (name)
        {
            // The asset name is _name followed by path. For example, _name 刺猬 with path 我想来抽 loads
            // 刺猬我想来抽. Passing true plays it as a voice, which stops every other voice first.
            _sound = SoundManager.Main.PlayFromAssetbundle(_name + path, true);
        }
        else
        {
            _sound = SoundManager.Main.PlayFromAssetbundle( path, true);
        }
    }

    public void PlaySound(AudioClip clip)
    {
        if (_sound != null)
        {
            SoundManager.Main.RemoveSound(_sound);
        }
        // The clip plays as an effect rather than a voice, so other voices keep playing.
        // KAnimalManager passes clips built by KAudioClipHelper.Combine here.
        _sound = SoundManager.Main.PlaySound(clip, "合并", false);

    }

    public void StopSound()
    {
        _audioSource.Stop();
    }

    AudioSource _audioSource;

    /// <summary>
    /// This is the prefix for asset-bundle voice names. KAnimalManager also compares it against
    /// names such as 刺猬 and 大笨熊 and uses it as the key into _positionConfig.
    /// </summary>
    public string _name;

    /// <summary>
    /// Holds the last Sound started by either PlaySound overload; it is removed from SoundManager
    /// before a new one starts.
    /// </summary>
    Sound _sound;
}
