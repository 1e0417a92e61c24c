/*
 * Loops a reveal of the tip objects: every 0.5 seconds one more is turned on. Half a second after
 * the last one appears, all are hidden, and the cycle restarts half a second later. Disabling
 * stops the loop and resets it to the first tip.
 */
using System.Collections;
using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class SOUITipControl : MonoBehaviour
    {
        public GameObject[] objTip;
        int index = 0;
        int length = 0;
        private void OnEnable()
        {
            length = objTip.Length;
            ShowTip();
        }
        private void OnDisable()
        {
            StopAllCoroutines();
            index = 0;
        }
        private void ShowTip()
        {
            objTip[index].SetActive(true);
            index++;
            StartCoroutine(WaitSomeTime(0.5f));
        }
        private IEnumerator WaitSomeTime(float time)
        {
            yield return new WaitForSeconds(time);
            // With three tips, they appear at 0, 0.5 and 1 s, are hidden at 1.5 s, and the first
            // shows again at 2 s.
            if (index == length)
            {
                index = 0;
                for (int i = 0; i < length; i++)
                {
                    objTip[i].SetActive(false);
                }
                StartCoroutine(WaitSomeTime(0.5f));
            }
            else
            {
                ShowTip();
            }
        }
    }
}
