/*
 * Drives a coin box: opening plays a sound and the open animation, writes the native coin total
 * into the label and pops the coin icon in after half a second. Closing kills that tween and hides
 * the icon. UpdateValue counts the label up to the new total.
 */
using UnityEngine;
using System.Collections;
using Talmenix.Uno;
using DG.Tweening;
using UnityEngine.UI;

namespace Talmenix.Product
{
    public class PCScheduleCoinBox : MonoBehaviour
    {
        [SerializeField]
        private DragonBones.UnityArmatureComponent boxArm;

        [SerializeField]
        private Transform coinTrans;

        [SerializeField]
        private Text coinText;

        public void OnOpen()
        {
            BBAudio.Sfx.Play("PCSchedule/sfx/05006",false);
            coinText.text = PCScheduleNative.GetCoin().ToString();
            boxArm.animation.Play("baoxiang_dakai");
            coinTrans.localScale = Vector3.zero;
            coinTrans.DOScale(1f,0.5f).SetDelay(0.5f).SetEase(Ease.OutBack);
        }

        public void OnClose()
        {
            boxArm.animation.Play("baoxiang_daiji");
            coinTrans.DOKill(false);
            coinTrans.localScale = Vector3.zero;
        }

        public void UpdateValue()
        {
            StopCoroutine("UpdateValueCoroutine");
            StartCoroutine(UpdateValueCoroutine());
        }

        IEnumerator UpdateValueCoroutine()
        {
            // The label holds the running value, so it must contain a plain integer, as OnOpen
            // writes. The count rises by one per frame: shown 5 and total 7 display 6, then 7. A
            // total at or below the shown value leaves the text unchanged.
            int curVal = int.Parse(coinText.text);
            int nextVal = PCScheduleNative.GetCoin();

            var data =  BBAudio.Sfx.Play("PCSchedule/sfx/05003_1",true);
            while(curVal++ < nextVal)
            {
                coinText.text = curVal.ToString();
                yield return null;
            }

            data.Stop();
            BBAudio.Sfx.Play("PCSchedule/sfx/05003_2",false);
        }
    }
}
