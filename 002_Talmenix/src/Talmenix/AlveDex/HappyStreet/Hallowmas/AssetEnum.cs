/*
 * Lists the face parts and light kinds of the Hallowmas game.
 */
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet.Hallowmas
{
    public enum FaceType
    {
        眼睛0,
        眼睛1,
        嘴巴,
    }

    /// <summary>
    /// Within this namespace, LightType hides UnityEngine.LightType, so Unity's enum must be fully
    /// qualified here.
    /// </summary>
    public enum LightType
    {   //不可改变顺序
        黄星星,
        紫星星,
        蜡烛,
    }
}
