/*
 * Names two animation directions, In (0) and Out (1); an unset value is In.
 */
namespace Talmenix.Alvedex.Buwawa
{
    public enum UVAnimaType
    {
        In,
        Out
    }
}
