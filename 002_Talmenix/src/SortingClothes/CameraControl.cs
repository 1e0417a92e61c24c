/*
 * ChangeCamera tweens _currentCamera to the position and rotation of the marker camera chosen by
 * type. Only the marker cameras' transforms are read here.
 */
using System;
using Talmenix.Alvedex;
using DG.Tweening;
using UnityEngine;

namespace SortingClothes
{
    /// <summary>
    /// Moves the main camera to the pose of the marker camera for each CameraType; complete fires
    /// when the move ends.
    /// </summary>
    public class CameraControl : Singleton<CameraControl>
    {
        public Camera _currentCamera;

        [Header("初始镜头")]
        public Camera _camera1;
        [Header("整理衣服特写镜头")]
        public Camera _camera2;
        [Header("衣柜前镜头")]
        public Camera _camera3;
        [Header("放衣服镜头")]
        public Camera _camera4;

        public float _time = 1;            //镜头移动需要的时间
        public float _followTime = 4;      //跟随奇奇去衣柜的时间：转身0.5秒加走路3.5秒

        public void ChangeCamera(CameraType type, Action complete)
        {
            Camera target;
            // Every move takes _time, except the follow to the wardrobe, which uses _followTime.
            float time = _time;
            switch (type)
            {
                case CameraType.整理衣服特写镜头:
                    target = _camera2;
                    break;
                case CameraType.去衣柜镜头跟随:
                    target = _camera3;
                    time = _followTime;
                    break;
                case CameraType.放衣服镜头:
                    target = _camera4;
                    break;
                // Any other type, including the initial shot, goes back to _camera1.
                default:
                    target = _camera1;
                    break;
            }
            _currentCamera.transform.DOMove(target.transform.position, time).SetEase(Ease.Linear);
            // Both tweens share the duration and the linear ease, so they end together. complete
            // hangs only on the rotation tween and may be null.
            _currentCamera.transform.DORotateQuaternion(target.transform.rotation, time).SetEase(Ease.Linear).OnComplete(() => {
                if (complete != null) complete();
            });
        }
    }
}
