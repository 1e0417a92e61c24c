/*
 * Times two catch effects with one coroutine that dispatches on a step name. StartCatchBallEffect
 * shows GetBall after 0.35 s and hides it 1 s later, while StartGetScoreEffect shows GetScore at
 * once and hides it after 1 s. An unknown step name only logs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    /// <summary>
    /// 接球效果控制器
    /// </summary>
    public class CatchBallEffectControl : MonoBehaviour
    {
        /// <summary>
        /// 获得球效果  
        /// </summary>
        public GameObject GetBall;

        /// <summary>
        /// 获得加分效果  
        /// </summary>
        public GameObject GetScore;

        /// <summary>
        /// 接球效果方法
        /// </summary>
        public void StartCatchBallEffect()
        {
            StartCoroutine(WaitSomeTime(0.35f, "StartGetBall"));
        }
        public void StartGetScoreEffect()
        {
            GetScore.SetActive(true);
            StartCoroutine(WaitSomeTime(1, "StopGetScore"));
        }
        IEnumerator WaitSomeTime(float time, string type)
        {
            yield return new WaitForSeconds(time);
            switch (type)
            {
                case "StartGetBall":
                    GetBall.SetActive(true);
                    // Starting a new coroutine here makes the hide run 1 s after the show, which
                    // is 1.35 s after the original call.
                    StartCoroutine(WaitSomeTime(1, "StopGetBall"));
                    break;
                case "StopGetBall":
                    GetBall.SetActive(false);
                    break;
                case "StopGetScore":
                    GetScore.SetActive(false);
                    break;
                default:
                    Debug.Log("ERREO!!");
                    break;
            }
        }
    }
}
