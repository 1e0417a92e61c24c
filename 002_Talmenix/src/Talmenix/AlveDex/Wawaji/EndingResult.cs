/*
 * Gives a game's outcome, where None is 0 and therefore the value before 成功 or 失败 is set.
 */
using UnityEngine;

namespace Talmenix.Alvedex.Wawaji
{
    public enum EndingResult
    {
        None,
        成功,
        失败,
    }
}
