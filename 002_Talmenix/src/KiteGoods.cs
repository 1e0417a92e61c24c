public enum KiteGoods
{
    /// <summary>
    /// None at 0 means no prop and is the default.
    /// </summary>
    None,        //无道具
    奇奇风筝线,      //奇奇风筝线,
    大魔王风筝线, //大魔王风筝线,
    电流,       //电流,
    合体光效,     //合体光效,
    大魔王风筝,    //大魔王风筝,
    奇奇风筝,     //奇奇风筝,
    魔法棒,      //魔法棒,
}
