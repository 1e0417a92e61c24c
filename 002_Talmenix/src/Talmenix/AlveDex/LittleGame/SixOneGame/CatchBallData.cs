using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// The order of members fixes their integer values, so a serialized CatchBallData entry would
    /// change meaning if members were reordered.
    /// </summary>
    public enum CatchBallDirection
    {
        forward,
        back,
        right,
        left,
        forwardLeft,
        forwardRight
    }

    /// <summary>
    /// 起始点
    /// Serializable so Unity can edit instances in the inspector; time is a float with no unit
    /// shown.
    /// </summary>
    [System.Serializable]
    public struct CatchBallData
    {
        /// <summary>
        /// Filled in CatchBallManager.Start from the children of InitPositionAll, in hierarchy
        /// order.
        /// </summary>
        public Vector3 InitPosition;
        public Vector3 EndPosition;
        public CatchBallDirection catchBallDirection;
        public float time;
    }
}
