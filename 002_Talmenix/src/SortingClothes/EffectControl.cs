/*
 * Turns the scene's particle effects on and off: three lists of direction indicators, one per
 * garment kind, and two single effects. Each switch calls Clear and Stop on its effect, then calls
 * Play only when asked to turn it on, so turning an effect on always restarts it from nothing. The
 * list switches find their target by comparing each system's GameObject name with the string
 * passed in, and act on the first match only. A name that matches nothing changes nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Talmenix.Alvedex;


namespace SortingClothes
{
    public class EffectControl : Singleton<EffectControl>
    {

        /// <summary>
        /// IsPlayClothesDirectionEffect matches entries here by name, so names in this list need to
        /// be distinct; with duplicates only the earliest entry is switched.
        /// </summary>
        public List<ParticleSystem> _clothesDirectionEffect;//衣服方向指示特效
        public List<ParticleSystem> _shortsDirectionEffect; //短裤方向指示特效
        public List<ParticleSystem> _socksDirectionEffect; //袜子方向指示特效

        public ParticleSystem _flodedEffect; //奇奇叠好衣服后的特效
        public ParticleSystem _putEndEffect; //放好衣服的特效

        /// <summary>
        /// 开关衣服方向指示
        /// </summary>
        public void IsPlayClothesDirectionEffect(string n, bool b)
        {
            for (int i = 0; i < _clothesDirectionEffect.Count; i++)
            {
                if (_clothesDirectionEffect[i].name == n)
                {
                    // Clear before Stop removes particles that are already alive, so a
                    // switched-off indicator vanishes at once instead of letting its particles
                    // live out.
                    _clothesDirectionEffect[i].Clear();
                    _clothesDirectionEffect[i].Stop();
                    if (b) _clothesDirectionEffect[i].Play();
                    break;
                }
            }

        }

        /// <summary>
        /// 开关短裤方向指示
        /// </summary>
        public void IsPlayShortsDirectionEffect(string n, bool b)
        {
            for (int i = 0; i < _shortsDirectionEffect.Count; i++)
            {
                if (_shortsDirectionEffect[i].name == n)
                {
                    _shortsDirectionEffect[i].Clear();
                    _shortsDirectionEffect[i].Stop();
                    if (b) _shortsDirectionEffect[i].Play();
                    break;
                }
            }
        }

        /// <summary>
        /// 开关袜子方向指示
        /// </summary>
        public void IsPlaySocksDirectionEffect(string n, bool b)
        {
            for (int i = 0; i < _socksDirectionEffect.Count; i++)
            {
                if (_socksDirectionEffect[i].name == n)
                {
                    _socksDirectionEffect[i].Clear();
                    _socksDirectionEffect[i].Stop();
                    if (b) _socksDirectionEffect[i].Play();
                    break;
                }
            }
        }

        /// <summary>
        /// 奇奇叠衣服完成的特效开关
        /// </summary>
        public void IsPlayFoldedEffect(bool b)
        {
            // Same clear, stop, optional play sequence as the list switches, but on one fixed
            // effect with no name lookup.
            _flodedEffect.Clear();
            _flodedEffect.Stop();
            if (b) _flodedEffect.Play();
        }

        /// <summary>
        /// 放好衣服时候的特效开关
        /// </summary>
        public void IsPlayPutEndEffect(bool b)
        {
            _putEndEffect.Clear();
            _putEndEffect.Stop();
            if (b) _putEndEffect.Play();
        }

    }

}
