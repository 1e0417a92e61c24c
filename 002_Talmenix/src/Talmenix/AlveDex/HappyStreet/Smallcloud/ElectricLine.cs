/*
 * Draws a brief electric link between two points using three LineRenderers: an outer pair offset
 * 0.4 units to either side of the segment, and a middle line along it. ChangePos positions all
 * three lines and shows the link root. It then hands a deferred block to InvokeWaitForSeconds with
 * 0.15. That block asks UILinematch to create a blitzball, spawns a break effect at each end (each
 * destroyed after 2 s) and hides the link again. Start caches the renderers, so ChangePos depends
 * on Start having run first.
 */
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class ElectricLine : Singleton<ElectricLine>
    {
        public GameObject _ElectricLine;
        public GameObject _electricLine1;
        public GameObject _electricLine2;
        public GameObject _mindleLine;
        public GameObject _elelineBroke;

        /// <summary>
        /// Cached in Start from the child objects; ChangePos writes both endpoints of each.
        /// </summary>
        private LineRenderer _eleLineRender1;
        private LineRenderer _eleLineRender2;
        private LineRenderer _mindleLinerender;

        private void Start()
        {
            _eleLineRender1 = _electricLine1.GetComponent<LineRenderer>();
            _eleLineRender2 = _electricLine2.GetComponent<LineRenderer>();
            _mindleLinerender = _mindleLine.GetComponent<LineRenderer>();
        }


        public void ChangePos(Vector3 startPos, Vector3 endPos)
        {
            Debug.LogError((endPos.y - startPos.y) / (endPos.x - startPos.x));
            // The slope is strictly between -1 and 1 when the segment is flatter than 45°; the
            // outer lines are then shifted vertically, otherwise horizontally. Example: start
            // (0,0), end (2,1) gives slope 0.5, so the lines sit at y-0.4 and y+0.4. A vertical
            // segment (dx 0) gives ±Infinity, or NaN when both points coincide, and either one
            // falls to the else branch.
            if ((endPos.y - startPos.y) / (endPos.x - startPos.x) < 1 && (endPos.y - startPos.y) / (endPos.x - startPos.x) > -1)
            {
                _eleLineRender1.SetPosition(0, new Vector3(startPos.x, startPos.y-0.4f, -0.1f));
                _eleLineRender1.SetPosition(1, new Vector3(endPos.x, endPos.y-0.4f, -0.1f));

                _eleLineRender2.SetPosition(0, new Vector3(startPos.x, startPos.y+0.4f, -0.1f));
                _eleLineRender2.SetPosition(1, new Vector3(endPos.x, endPos.y+0.4f, -0.1f));
            }
            else
            {
                _eleLineRender1.SetPosition(0, new Vector3(startPos.x+0.4f, startPos.y, -0.1f));
                _eleLineRender1.SetPosition(1, new Vector3(endPos.x+0.4f, endPos.y, -0.1f));

                _eleLineRender2.SetPosition(0, new Vector3(startPos.x -0.4f, startPos.y, -0.1f));
                _eleLineRender2.SetPosition(1, new Vector3(endPos.x - 0.4f, endPos.y, -0.1f));
            }
            // The middle line sits at z -0.05, a different depth from the outer pair at -0.1.
            _mindleLinerender.SetPosition(0, new Vector3(startPos.x, startPos.y, -0.05f));
            _mindleLinerender.SetPosition(1, new Vector3(endPos.x, endPos.y, -0.05f));
            // The deferred block ends the effect; anything it spawns at the endpoints removes
            // itself after 2 s.
            this.InvokeWaitForSeconds(()=> {
                Singleton<UILinematch>.Instance.CreateBlitzball(startPos, endPos);
                Destroy(Instantiate(_elelineBroke, endPos, Quaternion.identity), 2f);
                Destroy(Instantiate(_elelineBroke, startPos, Quaternion.identity), 2f);
                _ElectricLine.SetActive(false);
            }, 0.15f);
            // Enabled after scheduling; the link stays visible until the deferred block hides it.
            _ElectricLine.SetActive(true);
        }
    }
}
