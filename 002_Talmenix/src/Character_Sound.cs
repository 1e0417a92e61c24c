/*
 * Characters a sound belongs to; QiQi is the default 0.
 */
using UnityEngine;

public enum Character_Sound 
{
    QiQi,
    BearShadow,
    Rabbit,
    Tip,
}
