/*
 * Lists the roles, gift kinds and single-box open-and-close states of the gifts game, all with
 * explicit values. enum_gift_name has no access modifier, so it is internal to the assembly.
 */
using UnityEngine;

namespace Talmenix.Alvedex.Gifts
{
    public enum RoleType
    {
        狐狸 = 0,
        熊 = 1,
        奇奇 = 2,
        妙妙 = 3,
    }

    public enum GiftType
    {
        目标礼物 = 0,
        干扰礼物 = 1,
        时间 = 2,
    }

    public enum SingleBoxOpenState
    {
        待机 = 0,
        开始打开 = 1,
        完全打开 = 2,
        开始关闭 = 3,
        完全关闭 = 4,
    }

    enum enum_gift_name
    {
        gifts = 0,
        blocks = 1,
        nones = 2,
        time = 3,
    }

}
