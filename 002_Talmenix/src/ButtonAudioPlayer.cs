/*
 * Plays audioKey through AudioManager with playMode on every click of the sibling Button; the
 * Multiple default lets clicks overlap.
 */
using UnityEngine;
using DraveTia;

public class ButtonAudioPlayer : MonoBehaviour
{
    public string audioKey;
    public AudioPlayMode playMode = AudioPlayMode.Multiple;

    // Use this for initialization
    void Start()
    {
        var btn = GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(() =>
        {
            AudioManager.Play(audioKey, playMode);
        });
    }
}
