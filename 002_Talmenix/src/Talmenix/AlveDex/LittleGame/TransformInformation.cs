/*
 * Serializable snapshot of a transform: local and world position, rotation, scale, Euler angles, a
 * camera field of view, a visibility flag and a label.
 */
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame{
[System.Serializable]
public class TransformInformation {
    public bool _show;
    public Vector3 _localPosition;
    public Vector3 _position;
    public Quaternion _rotation;
    public Vector3 _localScale;
    public Vector3 _scale;
    public Vector3 _angle;
    public float CameraFov;
    public string _desc = "初始";
}
}
