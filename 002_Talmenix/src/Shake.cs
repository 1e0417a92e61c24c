using UnityEngine;

/// <summary>
/// Rocks its object from side to side until StopMove.
/// </summary>
public class Shake : MonoBehaviour
{
    public float angle = 5;
    public float speed = 10;
    private bool _move = true;
    private Quaternion _rotation;

    void Start()
    {
        _rotation = transform.localRotation;
    }

    void Update()
    {
        if (_move)
            transform.localRotation = _rotation * Quaternion.Euler(0, 0, Mathf.Sin(Time.time * speed) * angle);
    }

    public void StopMove()
    {
        _move = false;
        transform.localRotation = _rotation;
    }
}
