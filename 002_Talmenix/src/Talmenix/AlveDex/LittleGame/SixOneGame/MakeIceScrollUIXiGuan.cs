/*
 * A scroll list of straw items wired to MakeIceGuoJiangControl. Starting an icon drag hides that
 * item's image and hands its transform to the controller. Ending the drag shows the image again,
 * and a successful drop notifies the controller. Drags raised by items are forwarded to ScrollView
 * through ItemDraging.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
	/// <summary>
	/// 吸管数据ＵＩ　Ｓｃｒｏｌｌ　Ｕｉ　Ｓｃｒｏｌｌｖｉｅｗ
	/// </summary>
	public class MakeIceScrollUIXiGuan : SOScrollUIBase
	{
        // 当前索引
        private int currentIndex;

        // ｘｉｇｕａｎｉｔｅｍ
        public MakeIceScrollItemXiGuan[] items = new MakeIceScrollItemXiGuan[5];

        /// <summary>
        /// Every slot in items must be assigned. Each item gets this transform as its drag parent
        /// and a null click callback, so clicks do nothing here.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            for (var i = 0; i < items.Length; i++)
            {
                items[i].SetIconDragParent(transform);
                items[i].SetCallbacks(OnStartDragItem, OnEndDragItem
                    , OnPutSuccess, null);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        protected override void ItemDraging(PointerEventData eventData)
        {
            ScrollView.OnDrag(eventData);
        }

        /// <summary>
        /// 开始拖动图标
        /// </summary>
        /// <param name="type"></param>
        private void OnStartDragItem(XiGuanType type)
        {
            Debug.Log("开始实例化3D模型替换UI图");

            // The index comes from the controller's OnSwitchXiGuanType, not from the item that
            // raised the event. It is stored so OnEndDragItem restores the same item.
            currentIndex = SOMonoSingleton<MakeIceGuoJiangControl>.Ins.OnSwitchXiGuanType(type);

            items[currentIndex].HideImage();

            SOMonoSingleton<MakeIceGuoJiangControl>.Ins.OnStartDragXiGuan(items[currentIndex].IconTransform); // 拖动吸管
        }

        /// <summary>
        /// 拖动结束
        /// </summary>
        private void OnEndDragItem()
        {
            Debug.Log("重置模型 UI图替换3D模型");

            // Uses the index saved by the most recent OnStartDragItem.
            items[currentIndex].ShowImahe();

            SOMonoSingleton<MakeIceGuoJiangControl>.Ins.OnEndDragXiGuan();
        }

        private void OnPutSuccess(XiGuanType type)
        {
            Debug.Log("吸管成功放置");

            SOMonoSingleton<MakeIceGuoJiangControl>.Ins.OnPutXiGuanSuccess();
        }
    }
}
