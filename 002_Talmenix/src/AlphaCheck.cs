///<summary>
///编辑器执行，
///</summary> 
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[ExecuteInEditMode]
[AddComponentMenu("Event/Alpha Check")]
public class AlphaCheck : MonoBehaviour
{
    /// <summary>
    /// 是否算上颜色里面的加上a的值
    /// </summary> 
    [Tooltip("Include material tint color when checking alpha.")]
	public bool IncludeMaterialAlpha;
    /// <summary>
    /// 超过阀值的时候才会去认定是有响应
    /// </summary> 
    [Range(0f, 1f)]
    [Tooltip("Below that value of alpha this component won't react to raycast.")]
    public float AlphaThreshold = 0.9f;

    /// <summary>
    /// OnEnable 的时候，场景中查找AlphaRaycaster脚本，没有会自动去添加一个Alpha的射中脚本
    /// </summary> 
    void OnEnable()
    {
        //Raycaster and Canvas are added automatically:
        if (!FindObjectOfType<AlphaRaycaster>())
        {
            // FindObjectOfType returns any active Canvas, so the raycaster goes on whichever one
            // it finds first. With no Canvas in the scene, nothing is added.
            var canvas = FindObjectOfType<Canvas>();
            if (!canvas)
                return;
            var alphaRay = canvas.gameObject.AddComponent<AlphaRaycaster>();
            // This is set only when the raycaster is created here; an AlphaRaycaster already in
            // the scene keeps its own SelectiveMode.
            alphaRay.SelectiveMode = true;
        }
    }
}
