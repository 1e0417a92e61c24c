/*
 * Plays character sound effects from inside an Animator state machine. When a state is entered,
 * its short-name hash is compared against the hashes of known state names, and the matching
 * SoundType is started through the SoundManager singleton. When a state is left, the looping
 * sounds are destroyed again. OnStateEnter first runs checks that apply to any animator, then
 * hands off to one method per character, and each of those returns early unless the animator's
 * GameObject name matches. Sounds started with SetLoop(true) keep playing until OnStateExit
 * reaches the matching Destroy method for the same state; one-shot sounds are left to finish on
 * their own.
 */
using UnityEngine;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame
{
    /// <summary>
    /// 在这里实现角色播放声音
    /// </summary>
    public class AnimatorSoundController : StateMachineBehaviour
    {

        public AnimatorSoundController()
        {

        }

        /// <summary>
        /// 状态进入
        /// </summary>
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Each check compares against shortNameHash, so the string must be the state's bare
            // name in the Animator, without a layer or sub-state-machine path. A renamed state
            // simply matches nothing and plays no sound. The checks are separate ifs rather than
            // else-ifs, so every block whose name matches fires. The hash is recomputed from the
            // string on every entry.
            if (stateInfo.shortNameHash == Animator.StringToHash("LS_huifu"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00002, true, true); ;
            }

            // This shared check plays YX17RS00011, the same sound type that PlayLaosuSound starts
            // for LS_suishizhendang, but here it is not limited to one animator.
            if (stateInfo.shortNameHash == Animator.StringToHash("LS_suishizhendang_fankui"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00011, true, true); ;
            }

            // The TZ_ states in this shared block play on any animator that enters them; the
            // tuzi-only states are in PlayTuziSound.
            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_chouzhi"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01001, true, true); ;
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_huifu"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01006, true, true); ;
            }
            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_huifu_daiji"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01007, true, true); ;
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_lengdong_ed"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01009, true, true); ;
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_niezi_lian"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01012, true, true); ;
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_niezi_shou"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01013, true, true); ;
            }

            // Each of these three returns at once unless animator.name is exactly its character's
            // GameObject name, so for a given animator at most one of them adds sounds. Names are
            // compared literally, including suffixes such as " (1)", so renaming or duplicating
            // the GameObject in the scene stops its sounds.
            PlayLaosuSound(animator, stateInfo, layerIndex);

            PlayTuziSound(animator, stateInfo, layerIndex);

            PlayYangSound(animator, stateInfo, layerIndex);
        }



        /// <summary>
        /// 状态更新
        /// </summary>
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        /// <summary>
        /// Sounds for the yang character's states. The three 待机 states and MM_tingzhen, MM_tiwenji
        /// and MM_yaogao loop until DestoryYangSound removes them on exit. MM_bingdai, MM_heyao,
        /// MM_huifu, MM_yaogao_ed and 喝水 play once.
        /// </summary>
        private void PlayYangSound(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // The early exit keeps state names that recur in the other characters' methods, such
            // as 喝水, from playing this character's sound on another animator.
            if (animator.name != "JZS_yang_NOani_0 (1)")
                return;

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_bingdai"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02001, true, true);

            }

            if (stateInfo.shortNameHash == Animator.StringToHash("发烧待机"))
            {
                // SetLoop is applied to the object PlaySound returns, so this sound repeats until
                // a DestroySound call for the same SoundType; that call is in DestoryYangSound.
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02002, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("过敏待机"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02003, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("红眼病待机"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02008, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("喝水"))
            {

            }

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_heyao"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02007, true, true);

            }

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_huifu"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02010, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_tingzhen"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02014, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_tiwenji"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02015, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_yaogao_ed"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02021, true, true);
            }

            // Each hash is an exact match, so MM_yaogao_ed never triggers this block; only
            // MM_yaogao starts the looping YX17RS02022.
            if (stateInfo.shortNameHash == Animator.StringToHash("MM_yaogao"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02022, true, true).SetLoop(true);
            }

            // The other two characters map the same 喝水 state name to their own types, YX17RS01005
            // and YX17RS00001.
            if (stateInfo.shortNameHash == Animator.StringToHash("喝水"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS02004, true, true);

            }

        }

        /// <summary>
        /// Stops the yang character's looping sounds when their state is exited. Every state given
        /// SetLoop(true) in PlayYangSound has a matching entry here, so a new looping state added
        /// there needs a line here too, or its sound keeps playing after the state ends. There is
        /// no animator-name check, so exiting one of these state names on any animator destroys the
        /// sound of that type.
        /// </summary>
        private void DestoryYangSound(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (stateInfo.shortNameHash == Animator.StringToHash("发烧待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS02002);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("过敏待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS02003);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("红眼病待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS02008);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_tingzhen"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS02014);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_tiwenji"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS02015);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("MM_yaogao"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS02022);
            }
        }


        /// <summary>
        /// Sounds for the tuzi character's states. The three 待机 states loop and are stopped by
        /// DestoryTuziSound, while TZ_chuankoutie_ed, TZ_niezi_ed, TZ_tingzhen and 喝水 play once.
        /// </summary>
        private void PlayTuziSound(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (animator.name != "JZS_tuzi_NOani_0")
                return;

            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_chuankoutie_ed"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01002, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("植物刺伤待机"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01004, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("小伤口待机"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01016, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("烫伤待机"))
            {

                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01017, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_niezi_ed"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01011, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("TZ_tingzhen"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01018, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("喝水"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS01005, true, true);
            }
        }

        /// <summary>
        /// Mirrors the looping entries in PlayTuziSound; like the other Destroy methods, it is not
        /// limited by animator name.
        /// </summary>
        private void DestoryTuziSound(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (stateInfo.shortNameHash == Animator.StringToHash("植物刺伤待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS01004);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("小伤口待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS01016);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("烫伤待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS01017);
            }
        }



        /// <summary>
        /// Sounds for the Laoshu character's states. 结石待机, 心脏病待机, 窒息待机, LS_qiboqi and LS_yangqizhao
        /// loop and are destroyed in DestoryLaoshuSound. The remaining states play once, including
        /// LS_tingzhen and LS_tiwenji, unlike the yang character's versions.
        /// </summary>
        private void PlayLaosuSound(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (animator.name != "JZS_LS_NOani_0 (1)")
                return;

            if (stateInfo.shortNameHash == Animator.StringToHash("结石待机"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00003, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("心脏病待机"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00019, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("窒息待机"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00022, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_qiboqi"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00004, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_qiboqi_ed"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00005, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_saomiaoyi_ed"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00006, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_shuye"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00007, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_shuye_ed"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00008, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_shuye_fankui"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00009, true, true);
            }

            // Entering LS_suishizhendang plays YX17RS00011 once; the shared check in OnStateEnter
            // plays the same type for LS_suishizhendang_fankui.
            if (stateInfo.shortNameHash == Animator.StringToHash("LS_suishizhendang"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00011, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_suishizhendang_ed"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00012, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_tingzhen"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00013, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_tiwenji"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00014, true, true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_yangqizhao"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00020, true, true).SetLoop(true);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("喝水"))
            {
                bbb.v1.SoundManager.Instance.PlaySound(SoundType.YX17RS00001, true, true);
            }

        }

        /// <summary>
        /// Each case matches one SetLoop(true) state in PlayLaosuSound by SoundType; states that
        /// play once have no entry and are not cut off on exit.
        /// </summary>
        private void DestoryLaoshuSound(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (stateInfo.shortNameHash == Animator.StringToHash("结石待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS00003);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_qiboqi"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS00004);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("心脏病待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS00019);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("窒息待机"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS00022);
            }

            if (stateInfo.shortNameHash == Animator.StringToHash("LS_yangqizhao"))
            {
                bbb.v1.SoundManager.Instance.DestroySound(SoundType.YX17RS00020);
            }
        }



        /// <summary>
        /// 状态退出
        /// </summary>
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // All three Destroy methods run on every exit. Because they key only on the state
            // hash, their order does not matter, and a state name that appears in none of the
            // lists does nothing.
            DestoryLaoshuSound(animator, stateInfo, layerIndex);

            DestoryTuziSound(animator, stateInfo, layerIndex);

            DestoryYangSound(animator, stateInfo, layerIndex);
        }
    }
}
