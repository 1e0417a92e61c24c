/*
 * Selects the In or Out direction of a UV animation.
 */
namespace Talmenix.Olympic
{
    public enum UVAnimaType
    {
        In,
        Out,
    }
}
