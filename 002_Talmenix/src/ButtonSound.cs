/*
 * Plays a click sound on an AudioSource that it reuses or adds on the same object, with the clip
 * loaded from Resources by path.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ui button的点击音效，为了方便多个按钮可以指向同一个AudioSource，音乐从Resources里加载
/// </summary>
public class ButtonSound : MonoBehaviour
{
    [SerializeField]
    private string path;

    private AudioSource aud;

    private void Awake()
    {
        if (GetComponent<AudioSource>()==null)
        {
            aud = gameObject.AddComponent<AudioSource>();
        }
        else
        {
            aud = GetComponent<AudioSource>();
        }
        aud.playOnAwake = false; //正常不需要play on awake,在下面的AddListener的时候回去播放
        aud.clip = Resources.Load<AudioClip>(path);
    }
    // Use this for initialization
    void Start () {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            // Stopping first makes rapid clicks restart the clip from its start instead of leaving
            // it running.
            aud.Stop(); //当点击 ，停止播放
            aud.Play(); 
        });
    }
}
