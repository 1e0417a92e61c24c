/*
 * Drives the clinic camera with DOTween. Each move looks up a stored position and rotation by a
 * string key from a GameObjectPosition component, then tweens this transform there and calls an
 * optional callback when the rotation finishes. Keys are built by joining enum names: the current
 * role type, an optional illness type and a prop type. Clicking an illness case, received through
 * GameControl.ClickIllnessAction, zooms and moves both this camera and its child camera 道具镜头 to
 * the role's 治疗镜头 pose. Three seconds later, Push2Cure eases both in again over two seconds.
 */
using bbb.v1;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class CameraManage : Singleton<CameraManage>
    {
        // Use this for initialization
        void Start()
        {
            // Subscribes in Start, so GameControl.Instance must already exist by then; clicks
            // raised before this Start runs are not received.
            GameControl.Instance.ClickIllnessAction += OnClickIllnessCase;
        }

        /// <summary>
        /// 视角切换到当前选中道具的位置
        /// </summary>
        /// <param name="_propType"></param>
        public void CameraMovePropPos(PropType _propType, UnityEngine.Events.UnityAction action = null, float delayTime = 1f)
        {

            DebugBuild.Log("现在镜头在" + GameControl.Instance.m_CurrentCubeRoleType.ToString() + _propType.ToString());
            // The lookup uses the GameObjectPosition on Camera.main, while the tween moves this
            // transform, so the key must exist in that component's data. For role 老鼠 and prop
            // 冷冻干雾, the key is "老鼠冷冻干雾".
            TransformInformation _transformInfomations = Camera.main.transform.GetComponent<GameObjectPosition>().GetInformation(GameControl.Instance.m_CurrentCubeRoleType.ToString() + _propType.ToString());
            transform.DOMove(_transformInfomations._position, 0.75f).SetDelay(delayTime);
            // The position and rotation tweens share duration and delay, so they end together. The
            // callback and the prop sound run from the rotation tween's OnComplete, about
            // delayTime + 0.75 seconds after the call (1.75 s with the default).
            transform.DORotate(_transformInfomations._rotation.eulerAngles, 0.75f).SetDelay(delayTime).OnComplete(delegate
           {
               if (action != null)
                   action.Invoke();
               PlaySound(_propType);
           });
        }

        private void PlaySound(PropType _propType)
        {
            // Only these two prop types get a sound on arrival; any other PropType plays nothing.
            if (_propType == PropType.冷冻干雾 || _propType == PropType.烫伤药膏)
                SoundManager.Instance.PlaySound(SoundType.YX1700001, true, true);

        }

        public void CameraMovePropPos(PropType _propType, IllnessType _illnessType, UnityEngine.Events.UnityAction action = null)
        {

            DebugBuild.Log("现在镜头在" + GameControl.Instance.m_CurrentCubeRoleType.ToString() + _illnessType.ToString() + _propType.ToString());
            // Works like the other overload, but the key also holds the illness name between role
            // and prop, the delay is fixed at one second and no sound is played.
            TransformInformation _transformInfomations = Camera.main.transform.GetComponent<GameObjectPosition>().GetInformation(GameControl.Instance.m_CurrentCubeRoleType.ToString() + _illnessType.ToString() + _propType.ToString());
            transform.DOMove(_transformInfomations._position, 0.75f).SetDelay(1f);
            transform.DORotate(_transformInfomations._rotation.eulerAngles, 0.75f).SetDelay(1f).OnComplete(delegate
           {
               if (action != null)
                   action.Invoke();
           });
        }

        public void CameraMoveWihtStringName(string posName, float DelayTime = 0f, UnityEngine.Events.UnityAction action = null)
        {
            // The caller supplies the full key; with the default delay of zero, the callback fires
            // after 0.75 seconds.
            TransformInformation _transformInfomations = Camera.main.transform.GetComponent<GameObjectPosition>().GetInformation(posName);
            transform.DOMove(_transformInfomations._position, 0.75f).SetDelay(DelayTime);
            transform.DORotate(_transformInfomations._rotation.eulerAngles, 0.75f).SetDelay(DelayTime).OnComplete(delegate
           {
               if (action != null)
                   action.Invoke();
           });
        }





        /// <summary>
        /// 视角切换到初始位置
        /// </summary>
        public void CameraMoveInitPos()
        {
            DebugBuild.Log("现在镜头在" + GameControl.Instance.m_CurrentCubeRoleType.ToString() + "治疗镜头");
            // Unlike the prop moves, this reads the GameObjectPosition on this object. It moves
            // the child 道具镜头 camera along with the main one so both keep the same view. 老鼠 uses a
            // field of view of 42, every other role 30.
            TransformInformation _transformInfomations = GetComponent<GameObjectPosition>().GetInformation(GameControl.Instance.m_CurrentCubeRoleType.ToString() + "治疗镜头");

            if (GameControl.Instance.m_CurrentCubeRoleType == RoleType.老鼠)
            {
                transform.GetComponent<Camera>().DOFieldOfView(42, 0.8f);
                transform.Find("道具镜头").GetComponent<Camera>().DOFieldOfView(42, 0.8f);

            }
            else
            {
                transform.GetComponent<Camera>().DOFieldOfView(30, 0.8f);
                transform.Find("道具镜头").GetComponent<Camera>().DOFieldOfView(30, 0.8f);

            }

            transform.DORotate(_transformInfomations._rotation.eulerAngles, 0.85f);
            transform.Find("道具镜头").DORotate(_transformInfomations._rotation.eulerAngles, 0.85f); ;
            transform.DOMove(_transformInfomations._position, 0.85f);
            transform.Find("道具镜头").DOMove(_transformInfomations._position, 0.85f); ;
        }

        /// <summary>
        /// 点击一个病情
        /// </summary>
        /// <param name="_roleType"></param>
        /// <param name="_illnessType"></param>
        private void OnClickIllnessCase(RoleType _roleType, IllnessType _illnessType)
        {
            // Uses the same 治疗镜头 pose as Push2Cure. This first step uses a wider field of view (50
            // main and 42 child for 老鼠, 38 for the others) over 0.85 seconds.
            TransformInformation _transformInfomations = GetComponent<GameObjectPosition>().GetInformation(_roleType.ToString() + "治疗镜头");

            if (_roleType == RoleType.老鼠)
            {
                transform.GetComponent<Camera>().DOFieldOfView(50, 0.8f);
                transform.Find("道具镜头").GetComponent<Camera>().DOFieldOfView(42, 0.8f);
            }
            else
            {
                transform.GetComponent<Camera>().DOFieldOfView(38, 0.8f);
                transform.Find("道具镜头").GetComponent<Camera>().DOFieldOfView(38, 0.8f);
            }
            transform.DORotate(_transformInfomations._rotation.eulerAngles, 0.85f);
            transform.Find("道具镜头").DORotate(_transformInfomations._rotation.eulerAngles, 0.85f); ;
            transform.DOMove(_transformInfomations._position, 0.85f);
            transform.Find("道具镜头").DOMove(_transformInfomations._position, 0.85f); ;

            // After 3 seconds, Push2Cure narrows the view to 42 or 30 over two seconds, so the
            // camera pulls back first and then pushes in.
            this.InvokeWaitForSeconds(() =>
            {
                Push2Cure(_roleType, _illnessType);
            }, 3);

        }

        /// <summary>
        /// 探头视角 
        /// </summary>
        /// <param name="_roleType"></param>
        /// <param name="_illnessType"></param>
        private void Push2Cure(RoleType _roleType, IllnessType _illnessType)
        {
            TransformInformation _transformInfomations = GetComponent<GameObjectPosition>().GetInformation(_roleType.ToString() + "治疗镜头");
            if (_roleType == RoleType.老鼠)
            {
                transform.GetComponent<Camera>().DOFieldOfView(42, 2.0f);
                transform.Find("道具镜头").GetComponent<Camera>().DOFieldOfView(42, 2.0f);
            }
            else
            {
                transform.GetComponent<Camera>().DOFieldOfView(30, 0.8f);
                transform.Find("道具镜头").GetComponent<Camera>().DOFieldOfView(30, 2.0f);
            }
            transform.DORotate(_transformInfomations._rotation.eulerAngles, 2.0f);
            transform.Find("道具镜头").DORotate(_transformInfomations._rotation.eulerAngles, 2.0f); ;
            transform.DOMove(_transformInfomations._position, 2.0f);
            transform.Find("道具镜头").DOMove(_transformInfomations._position, 2.0f); ;
        }


        // Update is called once per frame
        void Update()
        {
        }
    }
}
