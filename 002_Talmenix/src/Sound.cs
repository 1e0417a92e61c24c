using UnityEngine;

/// <summary>
/// One playing sound of a sound manager: its clip on its own AudioSource. Finish stops it and hands it back to the
/// manager, which drops it (RemoveSound).
/// </summary>
public class Sound
{
    public string name = "";
    public string ID = "";
    public AudioClip clip;
    public AudioSource audioSource;
    public Talmenix.Alvedex.RevolvingRestaurant.SoundType soundType;
    public bool loop;
    public float playTime;

    private readonly MonoBehaviour _manager;

    public Sound(MonoBehaviour manager)
    {
        _manager = manager;
    }

    public Sound SetLoop(bool isLoop)
    {
        loop = isLoop;
        if (audioSource != null)
            audioSource.loop = isLoop;
        return this;
    }

    public Sound SetID(string id)
    {
        ID = id;
        return this;
    }

    public Sound SetVolume(float volume)
    {
        if (audioSource != null)
            audioSource.volume = volume;
        return this;
    }

    public void Finish()
    {
        FinishNoComplete();
    }

    public void FinishNoComplete()
    {
        if (audioSource != null)
            audioSource.Stop();
        if (_manager != null)
            _manager.SendMessage("RemoveSound", this, SendMessageOptions.DontRequireReceiver);
    }
}
