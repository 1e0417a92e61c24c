/*
 * Lazily creates one shared loader, and GetVoice renames the loaded clip to the requested name.
 * The name must match a clip in that folder: Resources.Load returns null otherwise, and the rename
 * then throws.
 */
using UnityEngine;

namespace KaoKaoNi
{
    /// <summary>
    /// Loads the quiz's voices by name from Resources "考考你/语音/".
    /// </summary>
    public class GetResources
    {
        static GetResources _instance;

        public static GetResources Instance
        {
            get
            {
                if (_instance == null) _instance = new GetResources();
                return _instance;
            }
        }

        public AudioClip GetVoice(string name)
        {
            AudioClip clip = Resources.Load<AudioClip>("考考你/语音/" + name);
            clip.name = name;
            return clip;
        }
    }
}
