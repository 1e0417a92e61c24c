/*
 * Drives the race HUD: fades the normal canvas in or hides it, runs the medal presentation timed
 * against the medal sound, and flies a particle effect along a curve from a world object to the
 * boost slot. cam is the canvas's world camera, read in Start and used with the main camera to
 * carry scene positions into this canvas. The level image stays hidden from Start until a
 * presentation ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Talmenix.Framework.Extension;

namespace Talmenix.Olympic
{
    public class RaceUIControl : MonoBehaviour
    {
        public MedalUIPresentation medalPresentation;
        public Image backPlate;
        public Image levelImage;
        // prop 2 and boost fx
        public GameObject boostObj; // the final destination of boost
        public GameObject boostFlyFx;

        public GameObject normalUICanvas;

        public GameObject presentationUICanvas;

        Camera cam;

        void Start()
        {
            cam = GetComponent<Canvas>().worldCamera;
            levelImage.gameObject.SetActive(false);
        }

        public void ShowUI()
        {
            normalUICanvas.gameObject.SetActive(true);

            // Without a CanvasGroup the canvas is only activated; with one, alpha starts at 0 and
            // reaches 1 over one second.
            var cg = normalUICanvas.GetComponent<CanvasGroup>();
            if (cg != null) {
                cg.alpha = 0;
                DOTween.To(() => cg.alpha, v => cg.alpha = v, 1, 1);
            }
        }

        public void HideUI()
        {
            normalUICanvas.gameObject.SetActive(false);
        }

        public IEnumerator PresetentationCoroutine(MedalType medal, int level)
        {
            float time = 0;
            if (medal != MedalType.None)
            {
                string soundName = "medal_" + medal.ToString().ToLower() + "_" + level;
                SoundMaster.Ins.PlayObjectSound(soundName);
                SendUmengEvent(medal, level);
                var objSound = SoundMaster.Ins.GetObjectSound(soundName);
                // When the sound is found, its clip length sets the least time before the level
                // image shows; otherwise time stays 0.
                if (objSound != null)
                {
                    time = objSound.target.GetComponent<AudioSource>().clip.length;
                }
            }

            backPlate.gameObject.SetActive(true);

            float t = Time.realtimeSinceStartup;
            yield return medalPresentation.ShowCoroutine(medal, level, levelImage.gameObject);
            // Real time spent in the presentation is subtracted so only the rest of the clip is
            // waited out: a 4 second clip after 2.5 seconds of presentation waits 1.5 more.
            t = Time.realtimeSinceStartup - t;

            time -= t;
            if (time > 0)
                yield return new WaitForSeconds(time);

            levelImage.gameObject.SetActive(true);
        }

        void SendUmengEvent(MedalType medal, int level)
        {
            // Sends one analytics event per medal and level; bronze has a case only for level 0,
            // and any other combination sends nothing.
            if (medal == MedalType.Bronze)
            {
                switch (level)
                {
                    case 0: AnalyticsUtility.Event("932CB4DDD0AD44E8401EAA5A22BF867C", "铜牌第1局");break;
                }
            }
            else if (medal == MedalType.Silver)
            {
                switch (level)
                {
                    case 0: AnalyticsUtility.Event("44A70A40E721DAF6756F61FF21ABED60", "银牌第1局");break;
                    case 1: AnalyticsUtility.Event("44A70A40E721DAF6756F61FF21ABED60", "银牌第2局");break;
                    case 2: AnalyticsUtility.Event("44A70A40E721DAF6756F61FF21ABED60", "银牌第3局");break;
                }
            }
            else if (medal == MedalType.Golden)
            {
                switch (level)
                {
                    case 0: AnalyticsUtility.Event("BEC1B42B3970F2AB94A9F6414D777D04", "金牌第1局");break;
                    case 1: AnalyticsUtility.Event("BEC1B42B3970F2AB94A9F6414D777D04", "金牌第2局");break;
                    case 2: AnalyticsUtility.Event("BEC1B42B3970F2AB94A9F6414D777D04", "金牌第3局");break;
                }
            }
        }

        /// <summary>
        /// 显示道具2到加速槽的动画
        /// </summary>
        public void ShowProp2BoostFx(GameObject obj, Action onComplete)
        {
            var fx = Instantiate(this.boostFlyFx);
            Debug.Log(obj.transform.position);
            var screenPos = Camera.main.WorldToScreenPoint(obj.transform.position);
            Vector3 screenWorldPoint;
            // The object's world position goes to screen space through the main camera, then to a
            // world point on this canvas's plane through the canvas camera.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(GetComponent<RectTransform>(), screenPos, cam, out screenWorldPoint);
            fx.GetComponent<RectTransform>().anchoredPosition = screenWorldPoint;
            fx.transform.SetParent(this.transform);

            
            Vector3[] anchor = new Vector3[3];

            anchor[0] = fx.transform.position;
            anchor[2] = boostObj.transform.position;
            // The control point is the midpoint raised by 230.4 on y, so the path arcs upward:
            // start (0,0,0) and end (400,100,0) give (200,280.4,0).
            anchor[1] = anchor[0] + (anchor[2] - anchor[0]) * 0.5f + new Vector3(0, 230.4f);

            DraveTia.BezierCurve curve = new DraveTia.BezierCurve(anchor);
            var tweenNum = 0f;
            // tweenNum runs from 0 to 1 over 1.5 seconds, and each update puts the effect at that
            // point on the curve; at the end particles stop and onComplete runs if given.
            DOTween.To(()=>tweenNum, v => tweenNum = v, 1, 1.5f ).OnUpdate(()=>{
                var pos = curve.GetVector(tweenNum);

                fx.transform.position = pos;
            }).OnComplete(() =>{
                    fx.GetComponent<ParticleSystem>().Stop();
                if(onComplete != null)
                    onComplete();
            });
        }
    }
}
