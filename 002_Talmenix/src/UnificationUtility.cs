using UnityEngine;

public static class UnificationUtility
{
    /// <summary>
    /// 奇奇穿旗袍: the qipao under QiQi's model is shown.
    /// </summary>
    public static void QiQiDressCloths(Transform qiqi)
    {
        foreach (var item in qiqi.GetComponentsInChildren<Transform>(true))
        {
            if (item.name == "旗袍")
                item.gameObject.SetActive(true);
        }
    }
}
