/*
 * Lists three disturbance kinds plus Null, which is 3; default(DisturbStuffType) is 魔法药水, not
 * Null.
 */
namespace Talmenix.Alvedex.Digtreasure
{
    public enum DisturbStuffType
    {
        魔法药水,
        旋涡,
        鼹鼠,
        Null
    }
}
