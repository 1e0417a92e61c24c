/*
 * Defines the barbecue game's object, rotation and step states, and an interface that receives a
 * cut line as two screen positions. In onObjectState and BBQStep, max comes last and its value
 * equals the number of members before it (5 and 7).
 */
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet.Barbecue
{
    public enum onObjectState
    {
        CanMove,
        onChuan,
        onRoast,
        onTuJiang,
        onDragtoPlate,
        max,
    }

  
    public enum rotateState
    {
        defult,
        onBeginDrag,
        从左拖动,
        从右拖动,
        onEndDrag,


    }

    public enum BBQStep
    {
        defult,
        ChuanHG,
        ChuanYM,
        RoastYM,
        Complete,
        DragToPlate,
        Show,
        max,
    }

    public interface CuttingBoardCommonUIInterface
    {
        void SetCutline(Vector2 startScreenPosition, Vector2 endScreenPosition);
    }
  
}
