/*
 * Scroll list of six juice items that forwards each item's drag events to MakeIceGuoJiangControl.
 * The item index returned at drag start is kept in currentIndex and used again at drag end.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceScrollUIJuice : SOScrollUIBase
    {
        public MakeIceScrollItemJuice[] items = new MakeIceScrollItemJuice[6];
        int currentIndex;

        protected override void Start()
        {
            base.Start();
            for ( int i = 0; i < items.Length; i++ )
            {
                // Dragged icons are reparented under this list's transform.
                items[i].SetIconDragParent( this.transform );
                // No click handler is passed, so clicks only reach the item's base handling.
                items[i].SetCallbacks( OnStartDragItem, OnEndDragItem, OnPutSuccess, null);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        protected override void ItemDraging( PointerEventData eventData )
        {
            //让当前脚本接受响应滑动操作，不能使用 base.ItemDraging(eventData), 
            //因为它处理滑动事件后，在本脚本中会调用ScrollView.OnDrag(eventData);使滑动翻倍

            ScrollView.OnDrag( eventData );
        }

        private void OnStartDragItem(JuiceType type)
        {
            Debug.Log("开始实例化3D模型替换UI图");
            // currentIndex comes from the control's juice index, so items must be ordered to match
            // indices 0 to 5.
            currentIndex = MakeIceGuoJiangControl.Ins.OnSwitchJuiceType(type);
            items[currentIndex].HideImage();
            MakeIceGuoJiangControl.Ins.OnStartDragJuice(items[currentIndex].IconTransform);
        }

        private void OnEndDragItem()
        {
            Debug.Log("重置模型 UI图替换3D模型");
            items[currentIndex].ShowImahe();
            MakeIceGuoJiangControl.Ins.OnEndDragJuice();
        }

        private void OnPutSuccess(JuiceType type)
        {
            Debug.Log("果酱成功放置");
            // The success call comes before OnEndDragItem in the item's drop handling.
            MakeIceGuoJiangControl.Ins.OnPutJuiceSuccess();
        }
    }
}
