/*
 * Value type pairing a scalar with two Edge values, splitA and splitB.
 */
using UnityEngine;

public struct EdgeHit
{
    public float scalar;
    public Edge splitA;
    public Edge splitB;
}
