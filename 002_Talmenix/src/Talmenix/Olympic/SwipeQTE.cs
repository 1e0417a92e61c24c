/*
 * Runs a swipe quick-time event in the race; the "race_qte_show" and "race_qte_cancel"
 * notifications call Generate and Cancel. Generate picks one of four directions, turns and mirrors
 * the arrow and its particles to match, and fades it in. While generated, Update fills the handle
 * from the longest matching drag and ends the event on a long enough released swipe. QTEFinished
 * hides the tour, fades the arrow out, clears generated and raises Finish with the result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Talmenix.Framework.Extension;
using DraveTia;
namespace Talmenix.Olympic
{
    public class SwipeQTE : MonoBehaviour
    {
        public SimpleTouches touches;
        public RectTransform arrow;
        public float toleranceDeg;
        public float minArrowFillSize;
        public float maxArrowFillSize;
        public RectTransform handle;
        public BasketBallGameEffect successFx;

        private CanvasGroup canvasGroup;
        private bool tourReady = true;

        public event Action<bool> Finish;

        public bool QTEGenerated
        {
            get { return generated; }
        }

        /// <summary>
        /// Index order sets the target: 0 right, 1 up-right, 2 left, 3 down-left; Generate's angle
        /// math depends on this order.
        /// </summary>
        private static readonly Vector3[] DIRECTIONS = new Vector3[]
        {
        Vector3.right,
        new Vector3(1,1),
        Vector3.left,
        new Vector3(-1,-1)
        };

        int targetDirIndex;

        float screenSize;
        bool generated;

        bool reverse;

        void Start()
        {
            arrow.gameObject.SetActive(false);
            // The screen diagonal in pixels scales both the minimum swipe length and the handle
            // fill.
            screenSize = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height);
            canvasGroup = arrow.GetComponent<CanvasGroup>();

            GNotify.RACE.Watch("race_qte_show",onRaceShow);
            GNotify.RACE.Watch("race_qte_cancel",onRaceCancel);
        }

        void OnDestroy()
        {
            GNotify.RACE.Unwatch("race_qte_show",onRaceShow);
            GNotify.RACE.Unwatch("race_qte_cancel",onRaceCancel);
        }

        void Update()
        {
            if (!generated)
            {
                return;
            }

            List<SimpleTouches.SimpleTouchData> dataList = touches.GetData();
            float maxMagnitude = 0;
            foreach (SimpleTouches.SimpleTouchData data in dataList)
            {
                Vector2 swipeVector = data.current - data.origin;

                int dir = GetDirection(swipeVector);

                if (data.phase == TouchPhase.Ended)
                {
                    // A released touch ends the event only if long enough; its direction decides
                    // the result, so a wrong or unmatched direction counts as failure.
                    if (IsValidSwipe(swipeVector))
                    {
                        QTEFinished(dir == targetDirIndex, false);
                    }
                }
                else if (data.phase == TouchPhase.Moved)
                {
                    if (dir != targetDirIndex)
                        continue;

                    float mg = swipeVector.magnitude;
                    if (maxMagnitude < swipeVector.magnitude)
                    {
                        maxMagnitude = swipeVector.magnitude;
                    }
                }
            }

            //update handle position
            if (generated && maxMagnitude > 0)
            {
                // A drag a third of the diagonal long fills fully: on 1920x1080 (diagonal about
                // 2203), a 367 pixel drag gives 0.5 and puts the handle halfway between min and
                // max.
                maxMagnitude = Mathf.Clamp01(maxMagnitude * 3 / screenSize);
                handle.anchoredPosition = new Vector2(maxMagnitude * (maxArrowFillSize - minArrowFillSize) + minArrowFillSize, handle.anchoredPosition.y);
            }
        }

        void QTEFinished(bool isCorrect, bool disappearImmediately)
        {
            if (isCorrect)
                SoundMaster.Ins.PlaySound("swipe");

            MonoSingleton<RaceManager>.Ins.tour.HideTour();
            if (isCorrect)
            {
                successFx.Play();
            }

            generated = false;

            //reset handle position
            handle.anchoredPosition = new Vector2(isCorrect ? maxArrowFillSize : minArrowFillSize, handle.anchoredPosition.y);

            //fade out
            var dotWeenner = DOTween.To(() => canvasGroup.alpha, a => canvasGroup.alpha = a, 0, 0.15f).OnComplete(() => arrow.gameObject.SetActive(false));

            if (!disappearImmediately)
            {
                // Both calls in this class pass false, so the 0.15 second fade always waits 0.25
                // seconds first.
                dotWeenner.SetDelay(0.25f);
            }

            //fire event, tell outside that this QTE is 'done'
            if (Finish != null)
                Finish(isCorrect);
        }

        public void Generate()
        {

            generated = true;

            // The first event always targets right and shows tour step 2 after half a second;
            // later events pick a random direction.
            if (tourReady)
            {
                tourReady = false;
                DOVirtual.DelayedCall(0.5f, () => {
                    MonoSingleton<RaceManager>.Ins.tour.ShowTour(2);
                });
                targetDirIndex = 0;
            }
            else
            {
                targetDirIndex = Mathf.FloorToInt(UnityEngine.Random.value * (DIRECTIONS.Length));
            }



            // Angles trace as 0, 45, 180 and 225 degrees for indexes 0 to 3; 180 and above lose
            // 180 and are mirrored on x, so left is the right arrow flipped at 0 and down-left the
            // up-right arrow flipped at 45.
            float realAngle = targetDirIndex * 90;
            if (realAngle == 90 || realAngle == 270) realAngle -= 45;
            int originRealAngle = (int)realAngle;
            float scale = 1;
            if (realAngle >= 180)
            {
                realAngle -= 180;
                scale = -1;
            }
            ParticleSystem[] ps = arrow.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem p in ps)
            {
                p.startRotation = realAngle * Mathf.Deg2Rad;
                p.transform.localScale = new Vector3(scale * Mathf.Abs(p.transform.localScale.x), p.transform.localScale.y, p.transform.localScale.z);

            }
            arrow.localScale = new Vector3(scale * Mathf.Abs(arrow.localScale.x), arrow.localScale.y, arrow.localScale.z);
            int angle = (int)realAngle;
            arrow.rotation = Quaternion.Euler(0, 0, angle);



            successFx.GetComponent<ParticleSystem>().startRotation = originRealAngle * Mathf.Deg2Rad;

            Debug.Log(targetDirIndex);

            arrow.gameObject.SetActive(true);


            //fade in
            canvasGroup.alpha = 0;
            var rotaWeener = DOTween.To(() => canvasGroup.alpha, a => canvasGroup.alpha = a, 1, 0.15f);

            handle.anchoredPosition = new Vector2(minArrowFillSize, handle.anchoredPosition.y);
        }

        public void Cancel()
        {
            QTEFinished(false, false);
        }

        bool IsValidSwipe(Vector3 vec)
        {
            // Compares |x| + |y| with a tenth of the diagonal, about 220 pixels on 1920x1080.
            return Mathf.Abs(vec.x) + Mathf.Abs(vec.y) > screenSize / 10;
        }

        int GetDirection(Vector3 vec)
        {
            // Returns the first direction within toleranceDeg of the swipe, so with overlapping
            // tolerances the lower index wins; a zero-length swipe yields NaN, fails every test
            // and gives -1.
            for (int i = 0; i < DIRECTIONS.Length; i++)
            {
                Vector3 targetDir = DIRECTIONS[i].normalized;
                float dot = Vector3.Dot(vec, targetDir);
                float angle = dot / (vec.magnitude * targetDir.magnitude);
                float deg = Mathf.Acos(angle) * Mathf.Rad2Deg;

                if (deg <= toleranceDeg)
                {
                    return i;
                }
            }

            return -1;
        }

        void onRaceShow()
        {
            Generate();
        }

        void onRaceCancel()
        {
            Cancel();
        }
    }
}
