/*
 * Four levels in order, then Over after the last.
 */
using UnityEngine;

public enum Level
{
    FirstLevel,
    SecondLevel,
    ThirdLevel,
    FourthLevel,
    Over
}
