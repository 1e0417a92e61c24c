using System;
using System.Collections;
using System.Collections.Generic;
using Talmenix.Alvedex;
using Talmenix.Alvedex.RevolvingRestaurant;
using UnityEngine;

/// <summary>
/// The scene's spoken lines: a line is the voice clip named after its text, and the callback runs when it has been
/// said. A new line cuts the one before.
/// </summary>
public class SceneAudioManage : Singleton<SceneAudioManage>
{
    private readonly List<Action> _waitingActions = new List<Action>();

    public void PlayVoiceForDescription(string description, Action complete = null, bool loop = false)
    {
        StopAllVoice(false);
        var sound = SoundManager.Main.PlayFromResource(SoundType.人声, description, true, false);
        if (sound.clip == null)
        {
            if (complete != null)
                complete();
            return;
        }
        sound.SetLoop(loop);
        if (complete != null && !loop)
            StartCoroutine(WaitVoice(sound.clip.length, complete));
    }

    private IEnumerator WaitVoice(float time, Action complete)
    {
        _waitingActions.Add(complete);
        yield return new WaitForSeconds(time);
        if (_waitingActions.Remove(complete))
            complete();
    }

    /// <summary>
    /// Stops the lines being said; with invokeComplete their callbacks run now, else they are dropped.
    /// </summary>
    public void StopAllVoice(bool invokeComplete)
    {
        SoundManager.Main.DestorySoundByType(SoundType.人声);
        var actions = _waitingActions.ToArray();
        _waitingActions.Clear();
        if (invokeComplete)
        {
            foreach (var action in actions)
                action();
        }
    }

    public void StopAllSound()
    {
        SoundManager.Main.DestorySoundByType(SoundType.音效);
    }
}
