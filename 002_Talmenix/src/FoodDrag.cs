using UnityEngine;

/// <summary>
/// A food's place and size on the table, which it goes back to when it is not eaten.
/// </summary>
public class FoodDrag : MonoBehaviour
{
    public Vector3 scale;
    public Vector3 FP;
}
