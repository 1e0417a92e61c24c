/*
 * Slides the tool tray between an on-screen and an off-screen local x, choosing the on-screen x
 * from the screen aspect ratio. When sliding in finishes, it calls TipTargetProp.ShowTipImage and
 * PropManage.BeingTipCaozuo; in forced-guide mode the latter is passed as the tip callback, so it
 * runs when the guide is dismissed. Sliding out hides the tip and moves the tray to x = 1109 after
 * a 0.5 s delay. During that move the tray camera's depth is 4, and it is set back to 1 at the
 * end.
 */
using UnityEngine;
using DG.Tweening;
using bbb.v1;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class UIPosAdapt : MonoBehaviour
    {
        void Start()
        {

        }

        //道具盘滑入or滑出
        public void PropInOrOut(bool isIn)
        {
            // Kills any running tween on the tray so an in-move and an out-move never run
            // together.
            DOTween.Kill(transform);
            if (isIn)
            {
                // Plays the slide sound 0.8 s into the 2 s move.
                this.InvokeWaitForSeconds(() => { SoundManager.Instance.PlaySound(SoundType.YX1704004); }, 0.8f);
                // A ratio within 0.01 of 2 picks this branch; for example 2160x1080 gives 2.0 and
                // x = 492.
                if (Mathf.Abs((float)Screen.width / (float)Screen.height - 2f) <= 0.01f)
                {
                    transform.DOLocalMove(new Vector3(492, 0, 0), 2)
                        .OnComplete(() =>
                        {
                            if (UIManage.Instance.isNeedForceGuide)
                            {
                                TipTargetProp.Instance.ShowTipImage(() =>
                                {
                                    PropManage.Instance.BeingTipCaozuo();
                                });
                            }
                            else
                            {
                                TipTargetProp.Instance.ShowTipImage(null);
                                PropManage.Instance.BeingTipCaozuo();
                            }
                        });
                }
                else
                {
                    float xPos = 420.73f;
                    // A ratio of about 2.0556, such as 2960x1440, also gets x = 492; other ratios
                    // get 420.73, for example 1920x1080 at about 1.78.
                    if (Mathf.Abs((float)Screen.width / (float)Screen.height - 2.0555556f) <= 0.01f)
                    {
                        xPos = 492;
                        DebugBuild.Log("2960/1440f");
                    }
                    else
                    {
                        xPos = 420.73f;
                    }
                    transform.DOLocalMove(new Vector3(xPos, 0, 0), 2)
                        .OnComplete(() =>
                        {
                            // Only this branch raises the tray camera's depth to 4 when the slide
                            // ends; the 2:1 branch leaves the depth unchanged.
                            Camera.main.transform.Find("道具镜头").GetComponent<Camera>().depth = 4;
                            if (UIManage.Instance.isNeedForceGuide)
                            {
                                TipTargetProp.Instance.ShowTipImage(() =>
                                {
                                    PropManage.Instance.BeingTipCaozuo();
                                });
                            }
                            else
                            {
                                TipTargetProp.Instance.ShowTipImage(null);
                                PropManage.Instance.BeingTipCaozuo();
                            }
                        });
                }
            }
            else
            {
                TipTargetProp.Instance.HideTipImage();
                Camera.main.transform.Find("道具镜头").GetComponent<Camera>().depth = 4;
                // The out-move starts after a 0.5 s delay and lasts 1 s; the camera depth drops to
                // 1 only when it completes.
                transform.DOLocalMove(new Vector3(1109, 0, 0), 1)
                    .OnComplete(() => { Camera.main.transform.Find("道具镜头").GetComponent<Camera>().depth = 1; })
                    .SetDelay(0.5f);
            }
        }

        /// <summary>
        /// Sets the position without tweening and checks only the 2:1 ratio, so every other ratio,
        /// including about 2.0556, gets 420.73.
        /// </summary>
        void Adapt()
        {
            if (Mathf.Abs((float)Screen.width / (float)Screen.height - 2f) <= 0.01f)
            {
                transform.localPosition = new Vector3(492, 0, 0);
            }
            else
            {
                transform.localPosition = new Vector3(420.73f, 0, 0);
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
