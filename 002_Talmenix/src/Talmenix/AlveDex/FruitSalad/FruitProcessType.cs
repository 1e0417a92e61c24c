/*
 * Four fruit processing steps valued 0–3; an unset value is Hide.
 */
namespace Talmenix.Alvedex.FruitSalad
{
    public enum FruitProcessType
    {
        Hide,
        Dig,
        Replace,
        Shred
    }
}
