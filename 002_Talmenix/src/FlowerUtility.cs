using UnityEngine;

public static class FlowerUtility
{
    /// <summary>
    /// Sets the object's layer and, with includeChildren, the layer of every object below it; includeInactive also
    /// reaches the inactive ones.
    /// </summary>
    public static void SetLayer(GameObject obj, int layer, bool includeChildren, bool includeInactive)
    {
        obj.layer = layer;
        if (!includeChildren)
            return;
        foreach (Transform item in obj.GetComponentsInChildren<Transform>(includeInactive))
        {
            item.gameObject.layer = layer;
        }
    }
}
