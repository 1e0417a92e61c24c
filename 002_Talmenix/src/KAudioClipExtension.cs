/*
 * Converts an AudioClip's samples to and from raw bytes, four bytes per float, so KAudioClipHelper
 * can join clips in a byte stream.
 */
using System;
using UnityEngine;

public static class KAudioClipExtension
{
    /*
    * 获取指定AudioClip的样本数据
    */
    public static byte[] GetData(this AudioClip clip)
    {
        // samples counts frames per channel. A stereo clip of 1000 samples gives 2000 floats and
        // 8000 bytes.
        var sampleDatas = new float[clip.samples * clip.channels];
        clip.GetData(sampleDatas, 0);

        var tmp = new byte[sampleDatas.Length * 4];

        Buffer.BlockCopy(sampleDatas, 0, tmp, 0, tmp.Length);

        return tmp;
    }

    /*
 * 设置指定AudioClip的样本数据
 */
    public static void SetData(this AudioClip clip, byte[] bytes)
    {
        // The byte length must be a multiple of 4 for the copy to fit the float array.
        var tmp = new float[bytes.Length / 4];
        Buffer.BlockCopy(bytes, 0, tmp, 0, bytes.Length);
        clip.SetData(tmp, 0);
    }
}
