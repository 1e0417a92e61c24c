/*
 * Moves a UI handle along the points of stroke paths as the user drags it. Init gathers the points
 * into a paused DOTween linear path and a list of running distances. OnDrag projects each pointer
 * delta onto the current segment to grow lengthSum and percentage, and Update eases followWay
 * toward percentage, places the handle and moves the path's line. OnEndDrag finishes at 100% or
 * snaps from 85%, shrinks the handle, calls ClearData and fires CompleAStep. cutCloth.hitObject
 * selects pen sound for daoju[0], or looping sound, animation and crumbs for daoju[1].
 */
using DG.Tweening;
using Talmenix.Alvedex.Buwawa;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Talmenix;
using UnityEngine.UI;
using System.Collections;
using Talmenix.Alvedex.RevolvingRestaurant;

public class WriteWordDragHandle : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler,IPointerUpHandler
{
    public UnityEngine.Events.UnityAction CompleAStep;

    UnityEngine.UI.CanvasScaler canvasScaler;
    float sinValue = 0;
    float cosValue = 0;
    /// <summary>
    /// Canvas reference units per screen pixel, set in OnBeginDrag and applied to every drag delta.
    /// </summary>
    float moveOffset = 0;

    List<Vector3> pathPoints = new List<Vector3>();
    List<RectTransform> movePath = new List<RectTransform>();

    List<RectTransform> movePaths = new List<RectTransform>();

    public bool canDrag = false;
    List<float> percentages;
    /// <summary>
    /// Running distance from the first point to each point, not a fraction: points (0,0), (3,4),
    /// (3,10) give 0, 5, 11.
    /// </summary>
    List<float> pathPercentages;
    float pathLength;
    Tweener pathTweener;
    WriteWordPath currentWritePath;
    private bool isDragSuccess = false;
    Vector2 firstDragPos;
    public Camera uiCamera;

    public float CurrentPrecentage { get; private set; }

    float percentage;
    /// <summary>
    /// Distance dragged along the current paths; divided by pathLength it gives percentage.
    /// </summary>
    public float lengthSum;

    public float pathLengthSum;
    float prePercentage;
    private int prePoint = -1;

    public List<RectTransform> points;
    /// <summary>
    /// Sum of the lengths of paths already finished, added in ClearData; curLength adds it to
    /// lengthSum.
    /// </summary>
    public float l;

    public float curLength;

    Vector3 finalPos;

    int callCount = 0;
    public Vector3 nextPos;
    public GameObject g;

    public CutCloth cutCloth;
    public int time = 0;
    public Image jiaotouimage;
    public Sound sound;
    public Sound soundPen;
    private bool isPen = false;

    private int count;

    private bool delay = false;
    private int lastPoint=0;

    public float followWay=0;

    // Use this for initialization
    void Start()
    {
        this.transform.localScale = Vector3.one * 1.3f;

        g = new GameObject();
    }



    // Update is called once per frame
    void Update()
    {
        if (!Manager.Instance.isMoveBig) return;

        // While daoju[1] is selected the handle only follows when cutCloth.isMove is set.
        if (cutCloth.hitObject == cutCloth.daoju[1] && !cutCloth.isMove) return;

        // Covers a fixed share of the gap each frame: at 60 fps about 10% of the remaining
        // distance.
        followWay = Mathf.Lerp(followWay, percentage, Time.deltaTime * 6f);

        // Below 0.05 the tween is not moved, but finalPos is still sampled for the line and for
        // the snap-back in OnDrag.
        if (followWay > 0.05f)
            pathTweener.Goto(followWay);


        finalPos = pathTweener.PathGetPoint(followWay);

        if (cutCloth.hitObject != cutCloth.daoju[1])
        {
            currentWritePath.DrawPathLine(finalPos);
        }
    }


    public void Init(List<WriteWordPath> path, int callCount, int currentStepIndex, Image image)
    {
        jiaotouimage = image;
        this.callCount = callCount;
        // Only the first path's line is initialised and drawn, although points from every path are
        // collected below.
        currentWritePath = path[0];
        path[0].Init();
        this.transform.DOScale(1.3f, 0.5f);
        for (int i = 0; i < path.Count; i++)
        {
            for (int j = 0; j < path[i].Paths.Count; j++)
            {
                points.Add(path[i].Paths[j]);
                movePaths.Add(path[i].Paths[j]);
                pathPoints.Add(path[i].Paths[j].localPosition + new Vector3(0, 0, -50));
            }
        }
        this.transform.localPosition = pathPoints[0];
        firstDragPos = movePaths[0].anchoredPosition;
        // Duration 1 with a linear ease makes a Goto time equal the fraction of the path;
        // timeScale 0 keeps it from playing by itself, and ForceInit lets PathLength be read at
        // once.
        pathTweener = this.GetComponent<RectTransform>().DOLocalPath(pathPoints.ToArray(), 1f, PathType.Linear, PathMode.Full3D, 10).SetEase<Tweener>(Ease.Linear);
        pathTweener.timeScale = 0;
        pathTweener.ForceInit();
        pathLength = pathTweener.PathLength();

        // pathLengthSum grows on every Init and ClearData does not reset it.
        pathLengthSum += pathLength;
        pathPercentages = new List<float>();

        float distance = 0;
        for (int i = 0; i < pathPoints.Count; i++)
        {
            if (i == 0)
            {
                pathPercentages.Add(0);
            }
            else
            {
                distance += Vector3.Distance(pathPoints[i - 1], pathPoints[i]);
                pathPercentages.Add(distance);
            }
        }
        canDrag = true;

        // Needs at least two points; this is the screen position of the second one.
        nextPos = uiCamera.WorldToScreenPoint(movePaths[1].transform.position);
    }

    private void ClearData()
    {
        percentage = 0;
        followWay = 0;
        // The finished path's length is added to l before the per-path values are zeroed; points
        // is not cleared here.
        l = l + pathLength;
        lengthSum = 0;
        prePercentage = 0;
        movePath.Clear();
        movePaths.Clear();
        pathPoints.Clear();
        pathPercentages.Clear();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if(cutCloth.hitObject==cutCloth.daoju[1])
        {
            cutCloth.moveJD = true;
        }
        if (Input.touchCount <= 1)
        {

            if (canvasScaler == null)
            {
                canvasScaler = this.transform.root.GetComponent<CanvasScaler>();
            }

            // Blends the width and height ratios by matchWidthOrHeight: reference 1920×1080 on a
            // 960×540 screen with match 0.5 gives 2·0.5 + 2·0.5 = 2.
            moveOffset = canvasScaler.referenceResolution.x / Screen.width * (1 - canvasScaler.matchWidthOrHeight) + canvasScaler.referenceResolution.y / Screen.height * canvasScaler.matchWidthOrHeight;

            // The sine and cosine of the difference between world and local z rotation let OnDrag
            // turn screen deltas into the handle's frame.
            if (transform.rotation == transform.localRotation)
            {
                sinValue = 0;
                cosValue = 1;
            }
            else
            {
                float angle = (transform.rotation.eulerAngles.z - transform.localRotation.eulerAngles.z);
                sinValue = Mathf.Sin(angle * Mathf.Deg2Rad);
                cosValue = Mathf.Cos(angle * Mathf.Deg2Rad);
            }

            isDragSuccess = true;
        }
    }

    IEnumerator PlayPenSound()
    {
        // Waits one frame, then plays the pen sound once; isPen is cleared in OnPointerUp.
        if (isPen)
        {
            yield return null;
            SoundManager.Main.PlayFromAssetbundle("画笔描线声音",false);
        }
    }

    public void StopPlay()
    {
        StopCoroutine("PlayPenSound");
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (Input.touchCount <= 1)
        {

            if (!canDrag) return;

            // Counts drag events since the last pointer-up, so the pen sound starts only on the
            // first one.
            count++;

            if(cutCloth.hitObject == cutCloth.daoju[0] && count==1)
            {
                isPen = true;

                StartCoroutine("PlayPenSound");
            }
            Vector2 targetDelta = eventData.delta;
            targetDelta.x *= moveOffset;
            targetDelta.y *= moveOffset;

            Vector2 targetDelta2 = targetDelta;
            // Rotates the scaled delta by the angle found in OnBeginDrag.
            targetDelta.x = sinValue * targetDelta2.y + cosValue * targetDelta2.x;
            targetDelta.y = -sinValue * targetDelta2.x + cosValue * targetDelta2.y;

            Vector2 v2 = uiCamera.ScreenToWorldPoint(eventData.position);

            // Progress is made only when the frame's delta is at most 200 and the pointer is
            // within 200 world units of the handle; otherwise the handle is put back on finalPos.
            if (isDragSuccess && eventData.delta.magnitude <= 200 && Vector2.Distance(v2, this.GetComponent<RectTransform>().position) <= 200)
            {
                for (int i = 0; i < pathPercentages.Count; i++)
                {
                    // Picks the segment whose running-distance range holds lengthSum; once
                    // lengthSum reaches the last value no segment matches and progress stops.
                    if (lengthSum >= pathPercentages[i])
                    {
                        if (i < pathPercentages.Count - 1 && lengthSum < pathPercentages[i + 1])
                        {
                            lastPoint = i;
                            nextPos = uiCamera.WorldToScreenPoint(movePaths[i + 1].transform.position);
                            Vector2 dir = (movePaths[i + 1].anchoredPosition - movePaths[i].anchoredPosition);

                            // Length of the delta's projection onto the segment: a delta of (3,4)
                            // on a segment along (10,0) adds 3.
                            float dot = Vector2.Dot(targetDelta, dir) / dir.magnitude;


                            // Backward movement adds nothing, so progress never goes back; forward
                            // movement hides the hint image.
                            if (dot < 0)
                            {
                                dot = 0;
                            }
                            else
                            {
                                if (jiaotouimage.gameObject.activeSelf)
                                    jiaotouimage.gameObject.SetActive(false);
                            }

                            float tempStartLength = pathPercentages[i];



                            float temp = 0;

                            temp = lengthSum;
                            lengthSum = (dot) + lengthSum;

                            percentage = lengthSum / pathLength;

                            curLength = lengthSum + l;

                            // Keeps percentage from falling below its last value or rising above
                            // 1.
                            percentage = Mathf.Clamp(percentage, prePercentage, 1);

                            


                            prePercentage = percentage;
                            prePoint = i;
                        }
                    }

                    if (percentage > 0 && percentage > 1)
                    {
                        percentage = 1;
                    }
                }




            }
            else
            {
                if (percentage < 1)
                {
                    this.GetComponent<RectTransform>().localPosition = finalPos;
                    isDragSuccess = true;
                }
            }

        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {

        if (Input.touchCount <= 1)
        {

            if (!canDrag) return;

            delay = false;

            // Below 0.85 nothing happens and the user can keep dragging from where the handle
            // stands.
            if (percentage >= 1)
            {
                canDrag = false;
                this.transform.DOScale(0, 0.5f).OnComplete(() =>
                 {
                     // ClearData runs before CompleAStep, so the next step's Init starts from
                     // empty lists.
                     ClearData();
                     if (CompleAStep != null)
                     {
                         CompleAStep();
                     }


                 });
            }
            else if (percentage >= 0.85)
            {
                // The rest of the path is animated in 0.4 s while the handle shrinks over 0.5 s,
                // so the fill ends before ClearData runs.
                curLength = pathLength + l;

                canDrag = false;

                DOTween.To(() => percentage, (float x) => percentage = x, 1, 0.4f).OnUpdate(() =>
                 {
                     pathTweener.Goto(percentage, false);
                     if (cutCloth.hitObject != cutCloth.daoju[1])
                     {
                         currentWritePath.DrawPathLine(this.GetComponent<RectTransform>().localPosition);
                     }
                 });



                this.transform.DOScale(0, 0.5f).OnComplete(() =>
                {
                    ClearData();
                    if (CompleAStep != null)
                    {
                        CompleAStep();
                    }
                });

            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Input.touchCount <= 1)
        {
            // Grows the handle while pressed; OnPointerUp returns it to 1.3.
            this.transform.DOScale(1.5f, 0.2f);

            // Starts a looping cutting sound, the child animator's "cut" flag and the crumbs,
            // unless the cut is finished.
            if (cutCloth.hitObject == cutCloth.daoju[1] && cutCloth.cutFinish==false)
            {
                sound = SoundManager.Main.PlayFromAssetbundle("剪刀裁剪声音", false);
                sound.SetLoop(true);
                cutCloth.hitObject.GetChild(0).GetComponent<Animator>().SetBool("cut", true);
                cutCloth.clothCrumbs.SetActive(true);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        this.transform.DOScale(1.3f, 0.2f);

        if (cutCloth.hitObject == cutCloth.daoju[1])
        {
            // Stops the sound that OnBeginDrag started for daoju[1], if one was started.
            if (sound != null)
            {
                SoundManager.Main.DestorySound(sound.name);
                sound = null;
            }
            cutCloth.hitObject.GetChild(0).GetComponent<Animator>().SetBool("cut", false);
            cutCloth.clothCrumbs.SetActive(false);
            // Releasing also hides the hint image and calls StopShow on cutCloth.curClothStyle.
            jiaotouimage.gameObject.SetActive(false);
            cutCloth.curClothStyle.StopShow();
        }
        else if (cutCloth.hitObject == cutCloth.daoju[0])
        {
            // Resetting count lets the next drag start the pen sound again.
            StopCoroutine("PlayPenSound");
            isPen = false;
            count = 0;
        }
    }

}
