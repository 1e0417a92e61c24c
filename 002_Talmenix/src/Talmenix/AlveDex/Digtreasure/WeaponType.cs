/*
 * Two drill kinds, 普通电钻 (0, the default) and 机械手电钻 (1).
 */
namespace Talmenix.Alvedex.Digtreasure
{
    public enum WeaponType
    {
        普通电钻,
        机械手电钻
    }
}
