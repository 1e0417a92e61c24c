/*
 * Scroll list of ten GuoPian items that forwards their drag start, drag end and drop success to
 * MakeIceGuoJiangControl. The index returned at drag start is kept in currentIndex so drag end
 * shows the right icon again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceScrollUIPian : SOScrollUIBase
    {
        public MakeIceScrollItemPian[] items = new MakeIceScrollItemPian[10];        
        int currentIndex;

        protected override void Start()
        {
            base.Start();
            for ( int i = 0; i < items.Length; i++ )
            {
                // Every item is given this list's transform as its drag parent.
                items[i].SetIconDragParent( this.transform );
                // Click callback left null.
                items[i].SetCallbacks( StartDrag,EndDrag,OnPutSuccess,null );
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

        private void StartDrag(GuoPianType type)
        {
            Debug.Log("开始实例化3D模型替换UI图");
            // The returned 0 to 9 index selects the item, so items must be ordered to match the
            // GuoPianType cases.
            currentIndex = MakeIceGuoJiangControl.Ins.OnSwitchPianType(type);
            items[currentIndex].HideImage();
            MakeIceGuoJiangControl.Ins.StartDragPian(items[currentIndex].IconTransform);
        }

        
        private void EndDrag()
        {
            Debug.Log("重置模型 UI图替换3D模型");
            // Uses currentIndex from StartDrag.
            items[currentIndex].ShowImahe();
           MakeIceGuoJiangControl.Ins.EndDragPian();
        }

        private void OnPutSuccess(GuoPianType type)
        {
            Debug.Log("果片成功放置");
            // Called before EndDrag, while the stored GuoPian index is still the one being
            // dropped.
            MakeIceGuoJiangControl.Ins.OnPutPianSuccess(type);
        }
    }
}
