/*
 * Extensions that address blend shapes by name: each call looks up the index on the shared mesh,
 * then sets or reads the weight on this renderer.
 */
using UnityEngine;

public static class SkinnedMeshRendererExtension
{
    /// <summary>
    /// 设置Mesh的BlendShape权重
    /// </summary>
    /// <param name="skinnedMeshRenderer"></param>
    /// <param name="blendShapeName">BlendShape名称</param>
    /// <param name="value">权重值，通常是0-100f</param>
    public static void SetBlendShapeWeight(this SkinnedMeshRenderer skinnedMeshRenderer, string blendShapeName, float value)
    {
        // An unknown name gives index -1, which is passed through unchanged.
        int i = skinnedMeshRenderer.sharedMesh.GetBlendShapeIndex(blendShapeName);
        skinnedMeshRenderer.SetBlendShapeWeight(i, value);
    }

    /// <summary>
    /// 获取Mesh的BlendShape的权重
    /// </summary>
    /// <param name="skinnedMeshRenderer"></param>
    /// <param name="blendShapeName">BlendShape名称</param>
    /// <returns></returns>
    public static float GetBlendShapeWeight(this SkinnedMeshRenderer skinnedMeshRenderer, string blendShapeName)
    {
        int i = skinnedMeshRenderer.sharedMesh.GetBlendShapeIndex(blendShapeName);
        return skinnedMeshRenderer.GetBlendShapeWeight(i);
    }
}
