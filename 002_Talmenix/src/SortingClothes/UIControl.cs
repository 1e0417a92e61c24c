/*
 * Wires the top-left back button, found by name in Start, to BackMain, which GameMain also calls
 * at the end of its sequence. BackMain clears sounds, plays a click, sets
 * UserLogCollectionSystem.isSkip and loads 新主场景 with "loading" as the second argument.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Talmenix.Product;
using Talmenix.Alvedex;
using UserLogCollection;
using Talmenix.Alvedex.RevolvingRestaurant;

namespace SortingClothes
{
    public class UIControl : Singleton<UIControl>
    {
        Button backBtn;  //返回主界面按钮
        void Start()
        {
            // GameObject.Find returns only active objects, so the button must be active when Start
            // runs. ShowBackBtn needs Start to have run first, or backBtn is still null.
            backBtn = GameObject.Find("左上角返回按钮").GetComponent<Button>();
            backBtn.onClick.AddListener(BackMain);
        }

        public void BackMain()
        {
            SoundManager.Main.ClearSound();
            SoundManager.Main.PlayFromResource("音效/", "00通用点击");
            UserLogCollectionSystem.isSkip = true;
            Utility.LoadLevel("新主场景", "loading");
        }

        public void ShowBackBtn(bool isShow)
        {
            backBtn.gameObject.SetActive(isShow);
        }
    }
}
