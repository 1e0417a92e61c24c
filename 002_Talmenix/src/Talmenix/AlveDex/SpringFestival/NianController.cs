/*
 * Drives the Nian (the game's monster): its entrance, its reactions to hits, its timed attacks on
 * the items, its chase and loss animations, and a full reset between rounds. Attacked is the entry
 * point for each hit. It plays a feedback animation with a particle effect, and ChangeNianObj uses
 * the running hit count to start scripted attacks or dim parts of the life bar. An attack plays at
 * once and schedules its effect on the items: shuffle, fog or freeze. Freezes are undone by a
 * timer or by ten BrokeIce taps. Init must run before a new round, because the counters, the
 * chosen attack type and the transform all carry over otherwise.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Talmenix.Alvedex.SpringFestival
{
    /// <summary>
    /// 年兽的动作执行脚本
    /// </summary>
    public class NianController : Singleton<NianController>
    {
        /// <summary>
        /// Starts at -1, so the first Attacked call raises it to 0. ChangeNianObj acts on 4, 5, 7,
        /// 8 and 9, which are the fifth, sixth, eighth, ninth and tenth hits.
        /// </summary>
        public int AttackedCount = -1; //当前被攻击的次数
        public GameObject Hurt_One;
        public GameObject Hurt_Two;

        public Renderer[] FaceRenderers;  //年兽脸的材质
        public Texture2D[] FaceTexture2Ds;//年兽脸换肤的图片

        public NianAttackType CurrentAttackType; //年兽当前的攻击类型
        private Animator _animator;              //年兽的动作控制器

        /// <summary>
        /// Captured once in Awake. Init restores them after NianRun has moved the object.
        /// </summary>
        private Vector3 _originPos,_originEul,_originScale;

        /// <summary>
        /// -1 means no type is chosen yet. Attack picks 0 or 1 on its first use, and the same type
        /// is reused until Init sets this back to -1.
        /// </summary>
        public int AttackType = -1; //年兽的攻击类型（打乱或迷雾），选定之后不再变更

        public float StartActionDelay = 1f;

        /// <summary>
        /// TipController reads a value of -1 here as "no answer given yet" and shows no shake hint
        /// while it holds.
        /// </summary>
        public int BeforeAttacked = -1;  //之前攻击过的次数

        /// <summary>
        /// Taps on the ice, reset by Init and by each break.
        /// </summary>
        private int _brokeCount;

        /// <summary>
        /// 当年兽受到鞭炮攻击的时候判断状态是否播放完毕
        /// </summary>
        private bool
            _isHitted; //当年兽受到鞭炮攻击的时候，可能连串道具动作是在进行中，此时，判断动作是否完毕，完毕之后可播放年兽的的被摧毁的动作和特效。


        private void Awake()
        {
            _animator = GetComponent<Animator>();
            _originPos = this.transform.position;
            _originEul = this.transform.eulerAngles;
            _originScale = this.transform.localScale;
        }

        private void Update()
        {
            // The 0.5 s Invoke in AttackedAction switches this on. From then on, every frame
            // checks whether animator layer 0 has left both feedback states; once it has, the hit
            // particle is hidden and polling stops.
            if (_isHitted)
            {
                if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("反馈_鞭炮")) //如果反馈动作完成
                {
                    if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("反馈_非鞭炮")) //如果反馈动作完成
                    {
                        if (Singleton<EffectController>.Instance.NianHittedParticle.gameObject.activeSelf) //当受鞭炮攻击特效处于显示状态的时候，将其关闭
                            Singleton<EffectController>.Instance.IsPlayNianHittedParticle(false);
                        _isHitted = false; //状态不再检测
                    }
                }
            }
        }

        /// <summary>
        /// 播放开始动画，进场的动作
        /// </summary>
        /// <returns></returns>
        public float PlayStartAnimation()
        {
            // The roar is delayed by StartActionDelay, while the entrance trigger fires at once.
            this.InvokeWaitForSeconds(() =>
            {
                SoundController.Instance.Play(SoundType.出场可爱的嚎叫的声音);
            }, StartActionDelay);
            _animator.SetTrigger("Start"); //播放开始动作
            // Callers can wait this many seconds for the entrance clip to finish.
            return SpringFestivalUtility.GetAnimationLenghtByName(_animator, "nianshou_chuchang"); //播放动作的时常
        }

        /// <summary>
        /// 当年兽遭到某种攻击的时候，判断是否需要播放某种摧毁特效，提示特效，更改年兽的身体状态
        /// </summary>
        /// <param name="type"></param>
        public void Attacked(ItemType type)
        {
            // The count is raised first so ChangeNianObj sees the new value. NianLife.Hit runs
            // last and may end the game with Win on the twelfth hit.
            AttackedCount++;
            AttackedAction(type);
            ChangeNianObj(type);
            Singleton<NianLife>.Instance.Hit();
        }

        /// <summary>
        /// 当受攻击的第一个反馈动作，反馈动作受指定动画的持续时间延时0.5秒执行（dofiish为列外）
        /// </summary>
        /// <param name="type"></param>
        private void AttackedAction(ItemType type)
        {
            // Cancelling the pending check means a quick second hit restarts the 0.5 s wait, so
            // the particle stays visible through the newer feedback animation.
            CancelInvoke("WaitToCheckHittedAnimation");
            // Any other item type plays no feedback animation or sound, but still shows the hit
            // particle.
            switch (type)
            {
                case ItemType.鞭炮:
                    _animator.Play("反馈_鞭炮");
                    SoundController.Instance.Play(SoundType.从横杆声掉下去又爬上来, false);
                    break;
                case ItemType.非鞭炮:
                    _animator.Play("反馈_非鞭炮");
                    SoundController.Instance.Play(SoundType.整个身子倾斜出去的, false);
                    break;
            }
            Singleton<EffectController>.Instance.IsPlayNianHittedParticle(true);
            // Animator.Play takes effect on a later animator update. Polling straight away could
            // find neither feedback state and hide the particle at once, so the delay lets the
            // state start first.
            Invoke("WaitToCheckHittedAnimation", 0.5f);//反馈执行0.5秒后，再判断动作，判断动作完成的时候执行摧毁动作和特效
        }

        private void WaitToCheckHittedAnimation()
        {
            _isHitted = true;
        }

        /// <summary>
        /// The 空 case returns the length of the charge clip. ChangeNianObj passes that as the delay
        /// before an attack reaches the items. Any type not listed returns 0.
        /// </summary>
        public float GetAnimationLenght(ItemType type)
        {
            switch (type)
            {
                case ItemType.鞭炮:
                    return SpringFestivalUtility.GetAnimationLenghtByName(_animator, "nianshou_bianpao");
                case ItemType.非鞭炮:
                    return SpringFestivalUtility.GetAnimationLenghtByName(_animator, "nianshou_yanhua");
                case ItemType.空:
                    return SpringFestivalUtility.GetAnimationLenghtByName(_animator, "nianshou_tuqiu_1蓄力");
            }
            return 0;
        }

        /// <summary>
        /// 当年兽被攻击之后，根据攻击的第几次发生了变化，播放指定的动作
        /// </summary>
        private void ChangeNianObj(ItemType type)
        {
            // Example: on the eighth hit AttackedCount is 7. That plays the attack and, one
            // charge-clip length later, freezes all items for 6 s. The ninth hit (8) then fades
            // life-bar image 1.
            switch (AttackedCount)
            {
                case 4: //每次攻击都会有一定的随机，这里进行随机赋值
                    Attack( GetAnimationLenght(ItemType.空)); //根据动作持续的长度播放攻击动作和攻击的特效
                    break;
                case 5: 
                    Singleton<NianLife>.Instance.ChangeLiftTexture(1); //指定的动作执行完毕之后更改生命值的显示
                    break;
                case 7:
                    ChoseAttackType(2, GetAnimationLenght(ItemType.空), 6);
                    // This is set right away, while the freeze itself comes later.
                    // ChoseAttackType's freeze branch never sets CurrentAttackType, and
                    // TipController.StartShowShakeTip skips its hint while this value is current.
                    CurrentAttackType = NianAttackType.短期冰冻;
                    break; 
                case 8:
                    Singleton<NianLife>.Instance.ChangeLiftTexture(2);
                    break;
                case 9:
                    // A duration of 0 schedules no thaw, so this partial freeze ends only when
                    // BrokeIce counts ten taps.
                    ChoseAttackType(2, GetAnimationLenght(ItemType.空), 0f, false);
                    CurrentAttackType = NianAttackType.长期冰冻;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// 根据被道具攻击的次数来更改年兽的身上表情的纹理（年兽嘴角受伤）
        /// </summary>
        /// <param name="num"></param>
        public void ChangeHurtObj(int num)
        {
            // The changes build on each other and expect 1, 2, 3 in that order. Case 3 leaves
            // Hurt_One as it is, and any other number does nothing.
            switch (num)
            {
                case 1:
                    Hurt_One.SetActive(false);
                    Hurt_Two.SetActive(false);
                    ChangeTexture(0);
                    break;
                case 2:
                    Hurt_One.SetActive(true);
                    ChangeTexture(1);
                    break;
                case 3:
                    Hurt_Two.SetActive(true);
                    ChangeTexture(2);
                    break;
            }
        }

        /// <summary>
        /// 年兽脸部的更改
        /// </summary>
        /// <param name="num"></param>
        private void ChangeTexture(int num)
        {
            foreach (var face in FaceRenderers)
            {
                // FaceTexture2Ds needs at least three entries for ChangeHurtObj. Renderer.material
                // gives each renderer its own material instance, so the shared material asset
                // keeps its texture.
                face.material.mainTexture = FaceTexture2Ds[num];
            }
        }

        /// <summary>
        /// 攻击类型，及攻击方式：网状攻击，交换道具，被迷雾遮挡
        /// </summary>
        /// <param name="waitTime"></param>
        private void Attack(float waitTime)
        {
            if (AttackType == -1) //更换的类型中的
            {
                // The integer overload of Random.Range excludes its upper bound, so this yields 0
                // (shuffle) or 1 (fog).
                AttackType = UnityEngine.Random.Range(0, 2); //两种类型的其中一种
            }
            ChoseAttackType(AttackType, waitTime); //网状攻击类型会指定，所有冰冻还是部分冰冻
        }

        /// <summary>
        /// 根据攻击的类型，相应的进行交换道具，指定被遮挡或者是网状攻击
        /// </summary>
        /// <param name="type">攻击类型</param>
        /// <param name="waitTime">执行该行为之前的等待时间</param>
        /// <param name="IceTime">网状冰冻的持续时间</param>
        /// <param name="isAll">是否式所有冰冻还是部分冰冻</param>
        private void ChoseAttackType(int type, float waitTime,float IceTime = 6f,bool isAll = true)
        {
            // The attack animation, the sound cut-off and the time-bar pause happen immediately.
            // Only the switch below waits waitTime.
            _animator.Play("攻击");
            Singleton<SoundController>.Instance.DestroySound(SoundType.从横杆声掉下去又爬上来,false);
            Singleton<SoundController>.Instance.DestroySound(SoundType.整个身子倾斜出去的, false);

            // ChangeItems resumes the bar after 1.1 s and ShadeItems resumes it at once. The
            // freeze branch and BrokeIce do not restart it.
            Singleton<TimeBarController>.Instance.PauseUpdateTime();//暂停时间栏的状态更新
            Singleton<EffectController>.Instance.NianAttack(type);//攻击之前需要的攻击类型特效
            Singleton<TipController>.Instance.StopShowShakeTip();

            this.InvokeWaitForSeconds(() =>
            {
                switch (type)
                {
                    case 0:
                        ChangeItems();//更改道具，道具更换位置
                        CurrentAttackType = NianAttackType.打乱;
                        break;
                    case 1:
                        ShadeItems();//迷雾遮挡
                        CurrentAttackType = NianAttackType.雾;
                        break;
                    case 2:
                        FrozenItems(IceTime, isAll); //冰冻
                        break;
                }
            }, waitTime);
        }

        /// <summary>
        /// 无论哪一种攻击，攻击之后玩家的作答准确性都有一个权重
        /// </summary>
        public void IsSetLocal()
        {
            // Starts at -1, so the first call makes it 0. The three values checked match the
            // AttackedCount values at which ChangeNianObj starts an attack.
            BeforeAttacked++;//之前攻击过的类型计数
            if (BeforeAttacked == 4 || BeforeAttacked == 7 || BeforeAttacked == 9) //约定好的动作之后，
            {
                Singleton<ItemsController>.Instance.SetItemsLock(true);
                Singleton<ItemsController>.Instance.ItemsCanClick(false); //不允许点击道具
                var sound = SoundController.Instance.Play(VoiceType.小心年兽发动魔法了);
                if (sound != null)
                    sound.SetVolume(0.6f);
            }
        }

        /// <summary>
        /// 更改道具的位置和道具
        /// </summary>
        private void ChangeItems()
        {
            Singleton<ItemsController>.Instance.AttackRandomItems();//更改道具摆放的位置
            Singleton<EffectController>.Instance.IsShowRandomParticle(true);//打乱魔法粒子效果
            // For 1.1 s the shuffle particles play. Afterwards the attack state is cleared, and
            // hints, the timer and item input all come back.
            this.InvokeWaitForSeconds(() =>
            {
                CurrentAttackType = NianAttackType.None;
                Singleton<TipController>.Instance.StartShowShakeTip();
                Singleton<EffectController>.Instance.IsShowRandomParticle(false);//打乱魔法粒子效果
                Singleton<TimeBarController>.Instance.StartUpdateTime();
                Singleton<ItemsController>.Instance.SetItemsLock(false);
                Singleton<ItemsController>.Instance.ItemsCanClick(true);
            }, 1.1f);
    }

        /// <summary>
        /// 道具被迷雾遮挡
        /// </summary>
        private void ShadeItems()
        {
            this.InvokeWaitForSeconds(() =>
            {
                SoundController.Instance.Play(VoiceType.擦掉烟雾继续找找看);
            }, 2f);
            // The timer restarts at once, while the fog stays and items stay unclickable. Nothing
            // in this class removes the fog.
            Singleton<TimeBarController>.Instance.StartUpdateTime(); //因为在攻击之前更改了动作，所以没有添加遮挡
            Singleton<EffectController>.Instance.IsShowFogEffect(true); //根据显示遮挡
            Singleton<ItemsController>.Instance.ItemsCanClick(false);//设置为不能点击道具
        }

        /// <summary>
        /// 冰冻效果
        /// </summary>
        private void FrozenItems(float duration, bool isAll = true)
        {
            // isAll is false only for the 长期冰冻 freeze started on the tenth hit.
            Singleton<ItemsController>.Instance.IsFreezeItems(true,isAll); //选择显示方式
            this.InvokeWaitForSeconds(() =>
            {
                SoundController.Instance.Play(VoiceType.快点碎冰块吧);
            }, 2f);
            // Items stay locked until BrokeIce reaches ten taps, or a timed freeze thaws.
            Singleton<ItemsController>.Instance.SetItemsLock(true); //道具不能被选择
            // A freeze of 0 s gets no timer, so BrokeIce is its only way out.
            if (duration > 0)
            {
                this.InvokeWaitForSeconds(() =>
                {
                    _brokeCount = 0;
                    Singleton<ItemsController>.Instance.IsFreezeItems(false);
                    Singleton<ItemsController>.Instance.SetItemsLock(false);
                }, duration);
            }
        }

        /// <summary>
        /// 被攻击的计数，第10次时冰块破碎
        /// </summary>
        public void BrokeIce()
        {
            _brokeCount++;
            // Breaks on the tenth tap; the count starts again for the next freeze.
            if (_brokeCount == 10)
            {
                _brokeCount = 0;
                // This halts every coroutine running on this component before the ice is cleared.
                StopAllCoroutines();
                SoundController.Instance.Play(SoundType.点碎冰的声音);
                Singleton<ItemsController>.Instance.IsFreezeItems(false);//道具被冰冻之后在附加一个自己的破碎的特效动作
                Singleton<ItemsController>.Instance.SetItemsLock(false); //道具可以点击
            }
        }

        public void Lost(Action complete)
        {
            _animator.SetTrigger("Lost"); //播放输了的动作
            // The callback fires once the defeat clip has had time to play.
            var waitTime = SpringFestivalUtility.GetAnimationLenghtByName(_animator, "nianshou_dabai"); //输了动作的长度
            this.InvokeWaitForSeconds(() =>
            {
                // A null callback is allowed and just skips the call.
                if (complete != null)
                    complete();
            }, waitTime); //输了动作结束之后的时间，再进行回调,玩家开始赢的行为
        }

        public void NianRun(Transform originPos, Vector3 moveTo, float duration)
        {
            SpringFestivalUtility.SetLayer(this.gameObject, 0); //显示的时候在3D层级
            _animator.Play("追赶");
            // World position and rotation come from the given Transform, but localScale is copied
            // as a local value. DOMove then tweens the world position linearly to moveTo over
            // duration seconds.
            transform.position = originPos.position;
            transform.rotation = originPos.rotation;
            transform.localScale = originPos.localScale; //年兽的坐标，方向，缩放
            transform.DOMove(moveTo, duration).SetEase(Ease.Linear);
        }

        public void InitState()
        {
            // This is lighter than Init: hit counters, attack type and transform are kept, and
            // Invoke calls are not cancelled.
            StopAllCoroutines();
            CurrentAttackType = NianAttackType.None; //在玩家正常作答的情况下
            _isHitted = false;
        }

        public void Init()
        {
            // Both are stopped so no delayed thaw, sound or hit check from the last round lands in
            // the new one.
            StopAllCoroutines();//停止之前的协程
            CancelInvoke();//停止之前的延时操作
            AttackType = -1; //攻击类型重置
            _brokeCount = 0; //破碎次数重置
            // Layer 5 is the hidden state. NianRun switches it back to layer 0 when the Nian shows
            // again.
            SpringFestivalUtility.SetLayer(this.gameObject, 5); //3D层级隐藏
            _animator.Play("空"); //播放空的动作
            BeforeAttacked = -1;//之前被攻击过的次数归零
            // Both return to -1 so the next round's first hit and first IsSetLocal count from 0
            // again.
            AttackedCount = -1;//当前被攻击的次数归零

            transform.position = _originPos;
            transform.eulerAngles = _originEul;//位置，角度恢复
            transform.localScale = _originScale;

            // The life bar is reset along with the Nian, so a new round starts full and white.
            Singleton<NianLife>.Instance.Init();

        }
    }

}
