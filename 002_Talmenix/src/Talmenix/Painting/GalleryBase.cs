using UnityEngine;

namespace Talmenix.Painting
{
    /// <summary>
    /// 画廊: shown and hidden as a whole.
    /// </summary>
    public class GalleryBase : MonoBehaviour
    {
        public bool IsShown
        {
            get { return gameObject.activeSelf; }
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
