/*
 * Chooses which ending page to show; None comes last, with value 4.
 */
using UnityEngine;

namespace Talmenix.Olympic
{
    /// <summary>
    /// 结束页类型
    /// </summary>
    public enum EndingMode
    {
        Racing,
        Trampoline,
        Diving,
        Basketball,
        None
    }
}
