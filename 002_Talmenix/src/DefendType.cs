/*
 * Outcome of a defend round: 保卫成功 is 0, 保卫失败 is 1.
 */
using UnityEngine;




    public enum DefendType 
    {
        保卫成功,
        保卫失败
    }
