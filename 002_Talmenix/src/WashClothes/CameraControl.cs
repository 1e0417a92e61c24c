/*
 * Moves the scene's main camera between preset camera poses for the stages of a clothes-washing
 * sequence, mostly with linear DOTween tweens. A second camera, _clothesCamera, is usually snapped
 * or tweened to the same pose so both views line up. Its active state goes together with bit 30 of
 * the main camera's culling mask. Some durations come from the QIQIControl singleton and others
 * from the local _time fields. ChangeCamera calls complete in only three cases, each when the
 * position tween ends.
 */
using System;
using Talmenix.Alvedex;
using DG.Tweening;
using UnityEngine;

namespace WashClothes {
    public class CameraControl : Singleton<CameraControl> {
        /// <summary>
        /// This is the camera that renders and is moved. In this class the _cameraN fields below
        /// serve only as transforms whose position and rotation are copied or tweened to.
        /// </summary>
        public Camera _currentCamera;
        public Camera _clothesCamera;

        public GameObject _sun;

        [Header("开始镜头")]
        public Camera _camera1;
        [Header("衣服分类镜头")]
        public Camera _camera2;
        [Header("去洗衣服镜头1")]
        public Camera _camera3;
        [Header("去洗衣服镜头2")]
        public Camera _camera4;
        [Header("洗衣服镜头")]
        public Camera _camera5;
        [Header("洗衣机特写镜头")]
        public Camera _camera6;
        [Header("洗衣液导入特写")]
        public Camera _camera7;
        [Header("晒衣服镜头")]
        public Camera _camera8;
        [Header("点洗衣液镜头移动镜头")]
        public Camera _camera9;

        public float _time5 = 1;            //洗衣服镜头需要的时间
        public float _time6 = 1;            //洗衣机特写镜头需要的时间
        public float _time7 = 1;            //洗衣液导入特写需要的时间

        public void Init() {
            _currentCamera.transform.position = _camera1.transform.position;
            _currentCamera.transform.rotation = _camera1.transform.rotation;
            // Puts layer 30 back into the main camera's mask. OpenClothesCamera removes it, and
            // CloseClothesCamera leaves it as it is.
            _currentCamera.cullingMask |= 1 << 30;
            CloseClothesCamera();
        }

        public void ChangeCamera(CameraType type, Action complete = null) {
            switch (type) {
                case CameraType.开始镜头:
                    break;
                case CameraType.衣服分类镜头:
                    // Position and rotation tween in parallel over QIQIControl's _time2 after a 1
                    // second delay. Meanwhile _clothesCamera jumps straight to the target.
                    _currentCamera.transform.DOMove(_camera2.transform.position, Singleton<QIQIControl>.Instance._time2).SetEase(Ease.Linear).SetDelay(1f);
                    _currentCamera.transform.DORotateQuaternion(_camera2.transform.rotation, Singleton<QIQIControl>.Instance._time2).SetEase(Ease.Linear).SetDelay(1f);

                    _clothesCamera.transform.position = _camera2.transform.position;
                    _clothesCamera.transform.rotation = _camera2.transform.rotation;
                    break;
                case CameraType.去洗衣服镜头:
                    CloseClothesCamera();
                    // Chains three legs, each started from the previous one's OnComplete: _camera3
                    // after a 1 s delay over _time3, then _camera4 over _time4, then _camera5 over
                    // _time5, all taken from QIQIControl. Rotation runs a matching chain. With
                    // every time at 2, the camera rests on _camera5's pose after 1+2+2+2 = 7 s,
                    // and complete is never called.
                    _currentCamera.transform.DOMove(_camera3.transform.position, Singleton<QIQIControl>.Instance._time3).SetEase(Ease.Linear).SetDelay(1f).OnComplete(() => {
                        _currentCamera.transform.DOMove(_camera4.transform.position, Singleton<QIQIControl>.Instance._time4).SetEase(Ease.Linear).OnComplete(() => {
                            _currentCamera.transform.DOMove(_camera5.transform.position, Singleton<QIQIControl>.Instance._time5).SetEase(Ease.Linear);
                        });
                    });
                    _currentCamera.transform.DORotateQuaternion(_camera3.transform.rotation, Singleton<QIQIControl>.Instance._time3).SetEase(Ease.Linear).SetDelay(1f).OnComplete(() => {
                        _currentCamera.transform.DORotateQuaternion(_camera4.transform.rotation, Singleton<QIQIControl>.Instance._time4).SetEase(Ease.Linear).OnComplete(() => {
                            _currentCamera.transform.DORotateQuaternion(_camera5.transform.rotation, Singleton<QIQIControl>.Instance._time5).SetEase(Ease.Linear);
                        });
                    });
                    
                    break;
                case CameraType.洗衣服镜头:
                    // Only the position tween calls complete, so callers are told once, after
                    // _time5 seconds. The rotation tween has the same length and an empty
                    // callback.
                    _currentCamera.transform.DOMove(_camera5.transform.position, _time5).SetEase(Ease.Linear).OnComplete(() => {
                         if (complete != null) complete();
                        });
                    _currentCamera.transform.DORotateQuaternion(_camera5.transform.rotation, _time5).SetEase(Ease.Linear).OnComplete(() => {
                     });

                    _clothesCamera.transform.position = _camera5.transform.position;
                    _clothesCamera.transform.rotation = _camera5.transform.rotation;
                    break;
                case CameraType.洗衣机特写镜头: 
                    _currentCamera.transform.DOMove(_camera6.transform.position, _time6).SetEase(Ease.Linear).OnComplete(() => {
                        if (complete != null) complete();
                        });
                    _currentCamera.transform.DORotateQuaternion(_camera6.transform.rotation, _time6).SetEase(Ease.Linear).OnComplete(() => {
                         
                     });
                    break;
                case CameraType.洗衣液导入特写:
                    _currentCamera.transform.DOMove(_camera7.transform.position, _time7).SetEase(Ease.Linear).OnComplete(() => {
                        if (complete != null) complete();
                        });
                    _currentCamera.transform.DORotateQuaternion(_camera7.transform.rotation, _time7).SetEase(Ease.Linear).OnComplete(() => {
                         
                     });

                    _clothesCamera.transform.position = _camera7.transform.position;
                    _clothesCamera.transform.rotation = _camera7.transform.rotation;
                    break;
                // Rotation here is tweened in local space toward the target's world rotation,
                // unlike the earlier cases.
                case CameraType.点洗衣液镜头移动镜头:
                    _currentCamera.transform.DOMove(_camera9.transform.position, 0.5f).SetEase(Ease.Linear);
                    _currentCamera.transform.DOLocalRotateQuaternion(_camera9.transform.rotation, 0.5f).SetEase(Ease.Linear);

                    // Each frame of _clothesCamera's 0.5 s move calls
                    // WashMachineControl.UpdateWashLiquidPosition, keeping that object in step
                    // with the camera.
                    _clothesCamera.transform.DOMove(_camera9.transform.position, 0.5f).SetEase(Ease.Linear).OnUpdate(() => {
                         Singleton<WashMachineControl>.Instance.UpdateWashLiquidPosition();
                     });
                    _clothesCamera.transform.DOLocalRotateQuaternion(_camera9.transform.rotation, 0.5f).SetEase(Ease.Linear);
                    break;
                case CameraType.返回洗衣液导入特写:
                    // Goes back to _camera7's pose over the same fixed 0.5 s, without the
                    // per-frame liquid update.
                    _currentCamera.transform.DOMove(_camera7.transform.position, 0.5f).SetEase(Ease.Linear);
                    _currentCamera.transform.DOLocalRotateQuaternion(_camera7.transform.rotation, 0.5f).SetEase(Ease.Linear);

                    _clothesCamera.transform.DOMove(_camera7.transform.position,0.5f).SetEase(Ease.Linear);
                    _clothesCamera.transform.DOLocalRotateQuaternion(_camera7.transform.rotation, 0.5f).SetEase(Ease.Linear);
                    break;
                case CameraType.晒衣服镜头:
                    // An instant cut with no tween; it also activates _sun. As in the tweened
                    // cases without it, complete is not called.
                    _sun.SetActive(true);
                    _currentCamera.transform.position = _camera8.transform.position;
                    _currentCamera.transform.rotation = _camera8.transform.rotation;

                    _clothesCamera.transform.position = _camera8.transform.position;
                    _clothesCamera.transform.rotation = _camera8.transform.rotation;
                    break;
            }

        }

        public void OpenClothesCamera() {
            _clothesCamera.gameObject.SetActive(true);
            // Clears bit 30 (value 1073741824), so objects on layer 30 are not drawn by the main
            // camera while _clothesCamera is active.
            _currentCamera.cullingMask &= ~(1 << 30);
        }

        public void CloseClothesCamera() {
            _clothesCamera.gameObject.SetActive(false);
        }


    }
}
