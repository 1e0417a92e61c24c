using UnityEngine;

namespace Talmenix.Alvedex.Buwawa
{
    /// <summary>
    /// 裁剪衣服: the tool in hand (daoju[0] the pen, daoju[1] the scissors), taken up by a tap on it. A drag that begins
    /// with the scissors (moveJD) takes them along until the finger lifts (isMove).
    /// </summary>
    public class CutCloth : MonoBehaviour
    {
        [Header("道具：0画笔 1剪刀")]
        public Transform[] daoju;
        public Transform hitObject;
        public bool isMove;
        public bool moveJD;
        public bool cutFinish;
        [Header("碎布")]
        public GameObject clothCrumbs;
        [Header("当前衣服款式")]
        public WriteWordSystem curClothStyle;

        void Update()
        {
            RaycastHit hit;
            if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                foreach (var tool in daoju)
                {
                    if (hit.transform.IsChildOf(tool))
                        hitObject = tool;
                }
            }
            if (moveJD)
            {
                moveJD = false;
                isMove = true;
            }
            if (Input.GetMouseButtonUp(0))
                isMove = false;
        }
    }
}
