/*
 * BackMap hides the egg page and hands control to the map, whose Show sets the map state and
 * restarts its idle tip timer.
 */
using UnityEngine;
using Talmenix.Alvedex;

namespace KaoKaoNi
{
    /// <summary>
    /// 扭蛋界面
    /// </summary>
    public class EggPage : Singleton<EggPage>
    {
        [Header("扭蛋界面")]
        public GameObject _eggPage;

        public void BackMap()
        {
            _eggPage.SetActive(false);
            MapControl.Instance.Show();
        }
    }
}
