/*
 * Every effect is switched through its own method. Only the fog has behavior of its own, bound in
 * Start, where hiding it is followed by unlocking the items before enabling their clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.SpringFestival
{
    /// <summary>
    /// 特效控制: switches the game's effects. A tap on the fog wipes it away and lets the items be clicked again, unlocked.
    /// </summary>
    public class EffectController : Singleton<EffectController>
    {
        [Header("年兽受击特效")]
        public ParticleSystem NianHittedParticle;
        [Header("年兽攻击特效：0打乱 1雾 2冰冻")]
        public List<GameObject> NianAttackEffects = new List<GameObject>();
        [Header("打乱魔法粒子")]
        public GameObject RandomParticle;
        [Header("雾")]
        public GameObject FogEffect;
        [Header("时间快到的警示")]
        public GameObject TimeCloserEffect;

        void Start()
        {
            // The handler is bound once in Start and runs each time the fog is tapped while it is
            // shown.
            MyEventTriggerListener.Get(FogEffect).onClick = (PointerEventData evenData) =>
            {
                SoundController.Instance.Play(SoundType.擦除);
                IsShowFogEffect(false);
                Singleton<ItemsController>.Instance.SetItemsLock(false);
                Singleton<ItemsController>.Instance.ItemsCanClick(true);
            };
        }

        public void IsPlayNianHittedParticle(bool isPlay)
        {
            NianHittedParticle.gameObject.SetActive(isPlay);
            // The object is activated before Play, because a particle system on an inactive object
            // does not play. Turning the effect off only deactivates the object.
            if (isPlay)
                NianHittedParticle.Play();
        }

        public void NianAttack(int type)
        {
            // Only the effect at index type stays active; a type outside 0 to Count-1, such as -1,
            // hides them all.
            for (int i = 0; i < NianAttackEffects.Count; i++)
                NianAttackEffects[i].SetActive(i == type);
        }

        public void IsShowRandomParticle(bool isShow)
        {
            RandomParticle.SetActive(isShow);
        }

        public void IsShowFogEffect(bool isShow)
        {
            // The spray sound plays only when showing the fog; hiding it is silent.
            if (isShow)
                SoundController.Instance.Play(SoundType.喷出烟雾的声音);
            FogEffect.SetActive(isShow);
        }

        public void IsShowTimeCloserEffect(bool isShow)
        {
            TimeCloserEffect.SetActive(isShow);
        }
    }
}
