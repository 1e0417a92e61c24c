using UnityEngine;

namespace Talmenix.Painting
{
    /// <summary>
    /// 绘画菜单: its age selector shows over it.
    /// </summary>
    public class PaintingMenu : MonoBehaviour
    {
        public GameObject ageSelector;

        public void OpenAgeSelector()
        {
            ageSelector.SetActive(true);
        }
    }
}
