/*
 * Turns the crank gesture reported by rotateBaseObj into machine animation and ice progress.
 * OnClickRotateReady gives rotateBaseObj the screen position of target as the turning center and
 * registers the drag callbacks. In OnDraging, the turn angle both scrubs a fixed animator state
 * and, while isIceActive is set, reports progress for the current bowl to MakeIceBaoBingControl.
 * OpenHead, CloseHead and OnEndDrag set the animator's IceType integer.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceMachineControl : MonoBehaviour
    {

        public GameObject IceEffect;
        public SORotateBase rotateBaseObj;
        public Transform target;
        public Transform rotateTarget;
        private Vector2 _rotateCenter;
        private Vector3 _rotateAngle;
        /// <summary>
        /// 旋转状态
        /// </summary>
        public int RotateState { get; private set; } = 0;



        public Animator animator;
        //冰块转换方向
        private float angleCount;
        private float angleCount_Ice;
        public bool isCanRotate = false;
        public bool isIceActive = false;

        private void Start()
        {
            _rotateAngle = rotateTarget.localEulerAngles;
            // Hash of the state path so Animator.Play can jump to a normalized time in that state.
            RotateState = Animator.StringToHash("Base Layer.碎冰机_碎碎冰_搅拌_4机器碎冰");
        }

        /// <summary>
        /// 点击准备
        /// </summary>
        public void OnClickRotateReady()
        {
            _rotateCenter = SOMonoSingleton<MakeIceCameraManager>.Ins.MainCaemra.WorldToScreenPoint(target.position);
            rotateBaseObj.Init(_rotateCenter, OnStartDrag, OnDraging, OnEndDrag);
            rotateBaseObj.SetCanRotate(true);
        }

        public void OnStartDrag()
        {

        }


        public void OnDraging(float t)
        {
            // Only negative turn amounts count, so turning the other way is ignored; nothing
            // happens until isCanRotate is set.
            if (t > 0 || !isCanRotate)
            {
                return;
            }
            IceEffect.SetActive(true);
            _rotateAngle -= new Vector3(-t, 0, 0);

            angleCount += t;

            float num = 0;
            // Unary minus applies before the modulo, so an angleCount of -450 gives 450 % 360 /
            // 360 = 0.25 into the animation.
            num = -angleCount % 360 / 360;

            animator.Play(RotateState, 0, num);
            if (isIceActive == true)
            {
                angleCount_Ice += -t;
                // Two full turns, 720 degrees, fill one bowl; the counter then resets so the next
                // bowl starts from zero.
                float num_ice = angleCount_Ice / 720;
                if (num_ice >= 1)
                {
                    num_ice = 1;
                    angleCount_Ice = 0;
                }

                SOMonoSingleton<MakeIceBaoBingControl>.Ins.OnTakeIce(num_ice);
            }

        }


        public void OnEndDrag()
        {
            IceEffect.SetActive(false);
            animator.SetInteger("IceType", 0);
        }

        private void LateUpdate()
        {
            // The angle built in OnDraging is applied each LateUpdate; while it stays at zero, the
            // target's rotation is left untouched.
            if (_rotateAngle != Vector3.zero)
                rotateTarget.localEulerAngles = _rotateAngle;
        }

        public void OpenHead()
        {
            animator.SetInteger("IceType", 2);
        }

        public void CloseHead()
        {
            animator.SetInteger("IceType", 3);
        }
    }
}
