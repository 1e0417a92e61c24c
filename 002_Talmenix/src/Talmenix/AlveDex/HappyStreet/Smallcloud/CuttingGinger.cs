/*
 * Cuts the ginger into slices with swipes over the knife, which is this object. A press starts a
 * cut and the release ends it; CheckIsCut accepts a swipe whose vertical travel is large enough,
 * splits the current ginger with a plane through the knife's screen position, and keeps one piece
 * as the next target. After six cuts ComplectSlipt moves the game to the 装生姜 step and disables
 * this component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class CuttingGinger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public Camera mainCamera;
        public Camera UIcamera;
        public Transform GingerParent;

        GameObject CurrentGinger;

        Vector3 startEnterPos;
        Vector3 endExitPos;

        public GameObject slideEffect;
        public GameObject gingerEffect;

        int cutCount;

        bool isCutting;

        float DepthZ;
        void Start()
        {
            CurrentGinger = GingerParent.GetChild(0).gameObject;

            cutCount = 0;
            // The screen depth of the first ginger is taken once and used for the plane's anchor
            // point on every cut.
            DepthZ = mainCamera.WorldToScreenPoint(CurrentGinger.transform.position).z;
        }

        void OnBeginCut(PointerEventData eventData)
        {
            Debug.Log("进入切割");
            // Presses are ignored after six cuts or outside the 切生姜 step; isCutting then stays
            // false, so the matching release does nothing either.
            if (cutCount >= 6 || Singleton<MakegingerteaControl>.Instance.currentStep != CookingStep.切生姜)
                return;

            isCutting = true;
            startEnterPos = eventData.position;
            gingerEffect.SetActive(false);
        }

        void OnEndCut(PointerEventData eventData)//这里手指滑动生姜，生姜必须是完整的。。
        {
            if (!isCutting)
                return;
            isCutting = false;
            endExitPos = eventData.position;
            CheckIsCut(startEnterPos, endExitPos);
        }


        /// <summary>
        /// 检查是够切到了生姜
        /// </summary>
        /// <returns></returns>
        private void CheckIsCut(Vector3 startPos, Vector3 endPos)
        {
            //判断刀片移动是不是水平的（这里上或者下移动超过一定的值）
            float v1 = Mathf.Abs(startPos.y - endPos.y);
            // Only vertical travel is tested, in pixels: a press at y 500 and release at 420 (80)
            // cuts, while 500 to 460 (40) is ignored.
            if (v1 > 60)
            {
                Vector3 UIpos = UIcamera.WorldToScreenPoint(transform.position);

                UIpos = new Vector3(UIpos.x, UIpos.y, 0);

                //从UI坐标获取屏幕坐标再进行投射。
                Vector3 pos1 = UIpos + new Vector3(0, Screen.height / 10, 0);
                // Two points a tenth of the screen height above and below the knife are projected
                // to the far clip plane; their difference is the world direction of a vertical
                // line on screen.
                Vector3 pos2 = UIpos - new Vector3(0, Screen.height / 10f, 0);

                Vector3 dir1 = mainCamera.ScreenToWorldPoint(new Vector3(pos1.x, pos1.y, mainCamera.farClipPlane));
                Vector3 dir2 = mainCamera.ScreenToWorldPoint(new Vector3(pos2.x, pos2.y, mainCamera.farClipPlane)); 

                //UI坐标的中点投射到刀片所处位置的Z面得。
                Vector3 point0 =mainCamera.ScreenToWorldPoint(new Vector3(UIpos.x, UIpos.y, DepthZ ));

                // Crossing that direction with world down gives a normal at right angles to both,
                // and the plane passes through the knife's screen point projected to the ginger's
                // depth.
                Plane plane = new Plane(Vector3.Normalize(Vector3.Cross(dir1 - dir2, Vector3.down)),point0);


                GameObject[] pieces = CurrentGinger.transform.GetComponent<ShatterTool>().Split(new Plane[] { plane });

                // The split is assumed to return at least two pieces; pieces[0] becomes the ginger
                // that the next swipe cuts.
                CurrentGinger = pieces[0];

                //位移开
                pieces[0].transform.localPosition += new Vector3(.013f, 0, 0);
                pieces[1].transform.localPosition -= new Vector3(.013f, 0, 0);

                gingerEffect.transform.position += new Vector3(.065f, 0, 0);//切割处特效跟随切割后的生姜移动
                gingerEffect.SetActive(true);
                slideEffect.SetActive(false);

                // Each cut moves the knife 90 local units to the right, ready for the next slice.
                transform.localPosition += new Vector3(90f, 0, 0);
                slideEffect.SetActive(true);

                cutCount++;

                // The step change happens before the sound below, so the sixth cut's sound still
                // plays.
                ComplectSlipt();

                switch (cutCount)
                {
  
                    case 1:
                    case 5:
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001001_1");
                        break;
                    case 2:
                    case 6:
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001001_2");
                        break;
                    case 3:
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001001_3");
                        break;
                    case 4:
                        SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001001_4");
                        break;
                }
            }

        }
        private void ComplectSlipt()
        {
            if (cutCount < 6) //这里姜被分割成几块
                return;

            Singleton<MakegingerteaControl>.Instance.ChangeGamestate(CookingStep.装生姜);
            enabled = false;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            Debug.Log("进入切割");
            OnBeginCut(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            OnEndCut(eventData);
        }
    }
}
