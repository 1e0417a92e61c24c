/*
 * Shows an effect object while an NPC animation runs. It subscribes to the AnimationStateMachine
 * behaviours on the animators of the start and end NPCs. It turns the effect on, with an optional
 * sound, when the start state's event arrives, and turns it off when the end state's event
 * arrives. Start subscribes and OnDestroy unsubscribes, and the cached animators link the two.
 */
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 动画状态机监听类
    /// </summary>
    public class AnimatorEffect : MonoBehaviour
    {
        public GameObject EffectGameObject;
        public NpcAni StartNpcAni;
        public NpcAni EndNpcAni;
        public string SoundName;

        /// <summary>
        /// Null when the matching NpcAni has type NULL; ReleaseStateMachine then skips it.
        /// </summary>
        private Animator startAnimator;
        private Animator endAnimator;

        void Start()
        {
            startAnimator = InitStaeMachine(StartNpcAni);
            endAnimator = InitStaeMachine(EndNpcAni);
        }

        /// <summary>
        /// Looks up the NPC through PlotRoleController and reads the Animator from its
        /// AinmationPlayer component.
        /// </summary>
        private Animator InitStaeMachine(NpcAni CurAni)
        {
            if (CurAni.CurType == NpcType.NULL)
            {
                return null;
            }

            Animator animator = Singleton<PlotRoleController>.Instance.GetNpc(CurAni.CurType).GetComponent<AinmationPlayer>().AnimCom;
            AnimationStateMachine[] behaviours = animator.GetBehaviours<AnimationStateMachine>();
            // Hooks every AnimationStateMachine on the animator. IsEnter picks enter or exit
            // events. OnDestroy unsubscribes.
            for (int i = 0; i < behaviours.Length; i++)
            {
                if (CurAni.IsEnter)
                {
                    behaviours[i].EnterStateCallback += EnterStateCallback;
                }
                else
                {
                    behaviours[i].ExitStateCallback += ExitStateCallback;
                }
            }
            return animator;
        }

        private void ExitStateCallback(Animator animator, int i)
        {
            ShowOrHide(animator, i, false);
        }

        private void EnterStateCallback(Animator animator, int i)
        {
            ShowOrHide(animator, i, true);
        }

        /// <summary>
        /// Both checks run on every event, so when the start and end NPCs share an animator, one
        /// event can reach both blocks.
        /// </summary>
        private void ShowOrHide(Animator animator, int i, bool isEnter)
        {
            // Only events of the kind StartNpcAni listens for, enter or exit, are considered here.
            if (StartNpcAni.IsEnter == isEnter)
            {
                // The hash is built as a full path: for example, an AniName of Walk gives the hash
                // of "Base Layer.Walk". Only states on the layer named Base Layer can match.
                if (animator == startAnimator && i == Animator.StringToHash("Base Layer." + StartNpcAni.AniName))
                {
                    EffectGameObject.SetActive(true);
                    if (!string.IsNullOrEmpty(SoundName))
                    {
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, SoundName);
                    }
                }
            }

            if (EndNpcAni.IsEnter == isEnter)
            {
                if (animator == endAnimator && i == Animator.StringToHash("Base Layer." + EndNpcAni.AniName))
                {
                    EffectGameObject.SetActive(false);
                }
            }
        }

        void Update()
        {

        }

        void OnDestroy()
        {
            ReleaseStateMachine(startAnimator);
            ReleaseStateMachine(endAnimator);
        }

        // Removing a handler that was never added does nothing, so both kinds are removed whichever was added.
        private void ReleaseStateMachine(Animator animator)
        {
            if (animator == null)
            {
                return;
            }

            AnimationStateMachine[] behaviours = animator.GetBehaviours<AnimationStateMachine>();
            for (int i = 0; i < behaviours.Length; i++)
            {
                behaviours[i].EnterStateCallback -= EnterStateCallback;
                behaviours[i].ExitStateCallback -= ExitStateCallback;
            }
        }
    }
}
