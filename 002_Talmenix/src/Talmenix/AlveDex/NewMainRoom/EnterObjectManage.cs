/*
 * Shows the entry objects meant for older children and routes clicks in the room by the clicked
 * object's name. AgeShowEnterObject runs at Start and can be called again after the age group
 * changes. OnPointerClick reacts only while MainRoomManage is in MainStatus.none.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Talmenix.Alvedex.NewMainRoom
{
    public class EnterObjectManage : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// 高龄才显示的入口物体
        /// </summary>
        [Header("高龄才显示的入口物体")]
        public List<GameObject> _highAgeEnterObjects = new List<GameObject>();

        // Use this for initialization
        void Start()
        {
            AgeShowEnterObject();
        }

        /// <summary>
        /// 根据年龄显示物体
        /// </summary>
        public void AgeShowEnterObject()
        {
            // Each object is active exactly when MainRoomData._isHighAge is true, so low-age
            // players see none of these.
            var isAgeAction = MainRoomData._isHighAge;
            for (int i = 0; i < _highAgeEnterObjects.Count; i++)
            {
                var obj = _highAgeEnterObjects[i];
                obj.SetActive(isAgeAction);
            }
        }

        /// <summary>
        /// 点击多个物体
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerClick(PointerEventData eventData)
        {
            // The raycast hit, not this component's own object, decides the action, so one handler
            // serves several named objects.
            var gameObj = eventData.pointerCurrentRaycast.gameObject;
            if (gameObj == null)
            {
                return;
            }
            if (!MainRoomManage.IsCurrentStatusEqual(MainStatus.none))
            {
                return;
            }
            // Names must match exactly; unknown names do nothing.
            switch (gameObj.name)
            {
                case "闹钟":
                    ClickClock(gameObj.transform);
                    break;
                case "电视":
                    ClickVideo(gameObj.transform);
                    break;
                case "显示屏":
                    ClickDisplay(gameObj.transform);
                    break;
                case "奇奇":
                    Singleton<MainRoomManage>.Instance._newKiKiControl.ClickQiQi();
                    break;
                default:
                    break;
            }
        }

        private void ClickDisplay(Transform tran)
        {
            Utility.TweenTouchObjScale(tran, 1.1f, 0.3f);
        }

        private void ClickClock(Transform tran)
        {
            Utility.TweenTouchObjScale(tran, 1.1f, 0.3f);
        }

        /// <summary>
        /// Only the TV leaves the room: after the pulse, the character plays its 电视 entry and then
        /// Utility.LoadLevel is called with "video" and "loading".
        /// </summary>
        private void ClickVideo(Transform tran)
        {
            Utility.TweenTouchObjScale(tran, 1.1f, 0.3f);
            Singleton<MainRoomManage>.Instance._newKiKiControl.PlayEnterNextScene("电视", () =>
            {
                Utility.LoadLevel("video", "loading");
            });
        }
    }
}
