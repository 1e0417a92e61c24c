/*
 * Moves MainCaemra onto the position and rotation of one of several placeholder cameras with
 * DOTween, so the view glides there over 0.3 seconds instead of switching to another camera. The
 * position and rotation tweens run side by side. In the two methods that take a callback, only the
 * rotation tween carries it, so a caller that chains its next step through it waits until the turn
 * has finished.
 */
using DG.Tweening;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceCameraManager : SOMonoSingleton<MakeIceCameraManager>
    {
        public Camera MainCaemra;
        public Camera UpCamera;
        public Camera ShowCamera;
        public Camera PutIceCamera;
        public Camera MakingIceCamera;
        public Camera OthersCamera;
        public Camera UICamera;
        private float _moveTime = 0.3f;


        /// <summary>
        /// 切换为投放冰的相机
        /// </summary>
        public void TurnToPutIceCamera()
        {
            MainCaemra.transform.DOMove(PutIceCamera.transform.position, 0.3f);
            MainCaemra.transform.DORotateQuaternion(PutIceCamera.transform.rotation, 0.3f);
        }
        /// <summary>
        /// 切换为制作冰的相机
        /// </summary>
        /// <param name="action"></param>
        public void TurnToMakingIceCamera(System.Action action = null)
        {
            MainCaemra.transform.DOMove(MakingIceCamera.transform.position, 0.3f);
            // The callback is attached to the rotation tween. Both tweens last 0.3 s, so it fires
            // when the move has also ended; a null action does nothing.
            MainCaemra.transform.DORotateQuaternion(MakingIceCamera.transform.rotation, 0.3f).OnComplete(() =>
            {
                if (action != null)
                {
                    action();
                }
            });
        }
        public void TurnToOthersCamera(System.Action action = null)
        {
            MainCaemra.transform.DOMove(OthersCamera.transform.position, 0.3f);
            MainCaemra.transform.DORotateQuaternion(OthersCamera.transform.rotation, 0.3f).OnComplete(() =>
            {
                if (action != null)
                {
                    action();
                }
            });
        }
    }


}
