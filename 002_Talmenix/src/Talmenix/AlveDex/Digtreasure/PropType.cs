/*
 * Three props plus Null at value 3; the default value is 金刚钻, not Null.
 */
namespace Talmenix.Alvedex.Digtreasure
{
    public enum PropType
    {
        金刚钻,
        机械爪,
        炸弹,
        Null
    }
}
