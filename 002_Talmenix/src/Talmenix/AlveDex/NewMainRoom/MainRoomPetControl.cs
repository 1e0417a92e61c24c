/*
 * Shows the room's current pet and opens the pet scene when it is tapped. ShowRoomNowPet, run from
 * Start, either instantiates the starting-pet prefab with an aura effect or loads the named pet
 * through AssetBundlesDownloader. In both cases it registers the object with RoomPetStateControl
 * and stores it in _nowPetObj. A click on that exact object starts Kiki's transition to the pet
 * scene, downloading the pet package first when it is not yet loadable.
 */
using Talmenix.Framework.Extension;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.NewMainRoom
{
    public class MainRoomPetControl : MonoBehaviour , IPointerClickHandler
    {
        public GameObject _startPet;
        [Header("不用设置我")]
        public GameObject _nowPetObj;

        void Start()
        {
            ShowRoomNowPet();
        }

        public void ShowRoomNowPet()
        {
            var nowPetName = MainRoomData._nowPet;
            if (nowPetName == "小鸭子")
            {
                ShowStartPet();
                return;
            }
            _nowPetObj = AssetBundlesDownloader.Instance.LoadAssetPet(nowPetName);
            RoomPetStateControl.Instance.InitPetStateEvent(_nowPetObj);
        }

        void ShowStartPet()
        {
            _nowPetObj = Instantiate(_startPet);
            // false keeps the prefab's local position, rotation and scale under this transform.
            _nowPetObj.transform.SetParent(transform, false);
            SoundPlayer.Play("356宠物出现特效", "音效", true, false);
            var go = Instantiate(Resources.Load("宠物/MagicAura") as GameObject);
            go.transform.SetParent(_nowPetObj.transform, false);
            Destroy(go, 3f);
            RoomPetStateControl.Instance.InitPetStateEvent(_nowPetObj);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.pointerCurrentRaycast.gameObject == null)
            {
                return;
            }

            // Compared by reference, so a hit on a child of the pet does not count.
            if (eventData.pointerCurrentRaycast.gameObject == _nowPetObj)
            {             
                var callback = new System.Action(() =>
                {
                    MainRoomManage.Instance._newKiKiControl.PlayEnterNextScene("宠物", () =>
                    {
                        Utility.LoadLevel("pet", "loading");
                    }, () =>
                    {
                        string fullpath = AssetBundlesDownloader.Instance.GetFullPath(AssetBundlesDownloader.Instance.GetPetSceneKey);
                        MainRoomManage.Instance.SetNextSceneAssetBundle(fullpath);
                    });
                });

                // When LoadPetSceneNew returns false the transition waits for
                // DownloadPetPackageNew to call back; otherwise it starts at once.
                if(!AssetBundlesDownloader.Instance.LoadPetSceneNew())
                {
                    AssetBundlesDownloader.Instance.DownloadPetPackageNew(callback);
                }
                else
                {
                    callback();
                }
            }
        }
    }
}
