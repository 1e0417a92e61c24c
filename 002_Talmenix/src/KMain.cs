using LitJson;
using Talmenix.Alvedex;
using UnityEngine;

/// <summary>
/// The role-play card scene's main (on "Scripts"): the voices by name from the scene's asset bundle, the voice of each
/// card game's name, the game on the chosen card, and the start of the animals' pick.
/// </summary>
public class KMain : MonoBehaviour
{
    public static KMain _instance;

    /// <summary>卡片游戏名 → 游戏名字的语音, read from a JSON object.</summary>
    public TextAsset _soundConfigFile;
    public JsonData _soundConfig;
    public string _gameName = string.Empty;

    void Awake()
    {
        _instance = this;
        _soundConfig = JsonMapper.ToObject(_soundConfigFile.text);
    }

    void Start()
    {
        // The voices are in the scene's asset bundle; the game starts once it is loaded, a frame or more later, when
        // KAnimalManager's Start has placed the animals.
        AssetBundleLoader.Main.LoadAssetBundle("过家家", () => KAnimalManager._instance.StartGame());
    }

    void OnDestroy()
    {
        AssetBundleLoader.Unload();
    }

    public AudioClip GetAudioClip(string name)
    {
        return AssetBundleLoader.Load<AudioClip>(name);
    }
}
