using UnityEngine;

public static class GameObjectExtension
{
    /// <summary>
    /// Searches every child below the object, inactive ones included, depth first; null when none has the name.
    /// </summary>
    public static GameObject FindChildWithName(this GameObject gameObject, string name)
    {
        foreach (Transform child in gameObject.transform)
        {
            if (child.name == name)
                return child.gameObject;
            var found = child.gameObject.FindChildWithName(name);
            if (found != null)
                return found;
        }
        return null;
    }
}
