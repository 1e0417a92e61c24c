/*
 * Pairs a grid position with its NodeType; [Serializable] lets Unity save both fields, and Unity
 * stores the enum as its integer.
 */
using System;
using UnityEngine;

namespace Talmenix.Alvedex.Digtreasure
{
    [Serializable]
    public struct NeighborData
    {
        public Vector2 pos;
        public NodeType currentType;
    }
}
