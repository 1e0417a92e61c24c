/*
 * Runs the ice-pack step. The player drops the pack near a target point on the patient, after
 * which it is parented there, tweened into place and left to thaw. On a successful drop, OnEndDrag
 * disables dragging, tweens the pack and then calls ShowThaw, which fills progress and a blend
 * shape over 5 s. After 8 s, the step finishes by resetting the camera and patient animation and
 * reporting to GameControl. While the pack thaws, pointer presses shake it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using bbb.v1;
namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 冰袋对象控制器类
    /// </summary>
    public class IcebagProp : PropBase, IPointerDownHandler
    {
        /// <summary>
        /// 冰袋蒙版动画替换脚本对象
        /// </summary>
        public SkinnedMeshRenderer m_skinnedMeshRenderer;

        /// <summary>
        /// Gates OnPointerDown: false until ShowThaw runs and while a shake is playing.
        /// </summary>
        private bool isCanClick;
        public override void Start()
        {//重写开始方法，实现抽象方法

            m_DragStuffBase.onEndDrag = OnEndDrag;

            RoleAniInProp(true);
            //显示当前进度条
            Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, true);
            // No completion callback is passed here, so drops are checked as soon as Start has
            // run.
            Singleton<CameraManage>.Instance.CameraMovePropPos(m_CurrentPropType);
        }
        /// <summary>
        /// 角色进入冰袋区域动画设置
        /// </summary>
        /// <param name="isIn"></param>
        private void RoleAniInProp(bool isIn)
        {
            // True sets the three flags for the ice-pack animation; false clears them, fires 刷新
            // and sets the idle flag named by the current illness type.
            var animator = Singleton<RoleManage>.Instance.m_CurrentCureRole.GetComponentInChildren<Animator>();
            if (isIn)
            {
                animator.SetBool("进入1级", true);
                animator.SetBool("进入2级", true);
                animator.SetBool("1衔接进入冰袋",true);
            }
            else
            {  
                animator.SetBool("进入1级", false);
                animator.SetBool("进入2级", false);
                animator.SetBool("1衔接进入冰袋", false);
                animator.SetTrigger("刷新");
                animator.SetBool("恢复" + Singleton<GameControl>.Instance.m_CurrentIllnessType + "待机状态",true);
            }
        }
        /// <summary>
        /// 拖拽结束 完成步骤
        /// </summary>
        private void OnEndDrag()
        {//实现抽象方法：道具拖拽结束方法

            //根据是否放到角色的冰袋区域返回信息
            Vector3 targetPos = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/冰袋").position;
            // A drop hits when the screen distance is at most height/3.5, about 308.6 pixels on a
            // 1080-pixel screen.
            Vector3 targetScreenPos = Camera.main.WorldToScreenPoint(targetPos);
            Vector3 propScreenPos = Camera.main.WorldToScreenPoint(transform.position);
            //判断是否已经飞到了目标区域
            if (Vector2.Distance(targetScreenPos, propScreenPos) <= Screen.height/3.5f)
            {
                //停止重写拖拽
                m_DragStuffBase.onEndDrag = null;
                //永久禁止拖拽
                m_DragStuffBase.isCanDrag = false;
                // Clearing the callback and disabling dragging make this the only successful drop;
                // the 8 s timer below starts together with the 0.5 s move and rotation.
                transform.parent = Singleton<RoleManage>.Instance.m_CurrentCureRole.transform.Find("位置/冰袋");
                transform.DOLocalMove(Vector3.zero,0.5f).OnComplete(delegate
                {
                    ShowThaw();
                });
                transform.DOLocalRotate(new Vector3(46.37326f,0, 0), 0.5f);
                //冰袋敷伤口 开始实现冰袋翻转特效，角色动画
                this.InvokeWaitForSeconds( () =>
                {
                    //回调镜头
                    Singleton<CameraManage>.Instance.CameraMoveInitPos();
                    //隐藏进度条
                    Singleton<PropProgressManage>.Instance.ShowSingleOrHideProgress(m_CurrentPropType, false);
                    //播放回复特效
                    PlayHUIFUEffect();
                    //角色退出动画
                    RoleAniInProp(false);
                    //完成步骤
                    Singleton<GameControl>.Instance.CompletePropStep(this);
                    //销毁对象
                    Destroy(gameObject);

                },8f);//动画播放完毕
            }
            else
            {
                Tip();
            }
        }

        /// <summary>
        /// Clicks are enabled here, so shaking works only once the pack is in place.
        /// </summary>
        private void ShowThaw()
        {
            isCanClick = true;
            float tmp = 0;
            GameObject fog = Instantiate(Singleton<SourceManage>.Instance.GetEffectPrefab(EffectName.冰袋雾气));
            fog.transform.parent = transform.GetChild(0);
            fog.transform.localPosition = Vector3.zero;
            SoundManager.Instance.PlaySound(SoundType.YX1702007);
            SoundManager.Instance.PlaySound(SoundType.YX1702009);
            // tmp runs from 0 to 20 over 5 s. Progress is tmp/20, so it reaches 1, while the
            // blend-shape weight itself only reaches 20; at tmp 10 the progress is 0.5.
            DOTween.To(() => tmp, x => tmp = x, 20, 5).OnUpdate(delegate
            {
                Singleton<PropProgressManage>.Instance.SetProgress(m_CurrentPropType,tmp/20);
                m_skinnedMeshRenderer.SetBlendShapeWeight(0,tmp);
            });

        }

        // Update is called once per frame
        void Update()
        {
   
        }

        public void OnPointerDown(PointerEventData eventData)
        { 
            // Ignores presses until the current shake completes, so shakes never overlap.
            if (!isCanClick)
                return;
            isCanClick = false;
            transform.DOShakeScale(0.5f, 0.3f, 10, 90, true).OnComplete(delegate
            {
                isCanClick = true;    
            });
        }
    }
}
