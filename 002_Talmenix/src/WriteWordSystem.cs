/*
 * Runs the writing of a word one part at a time. Init starts part 0; StartStep gathers the
 * WriteWordPath children of a part, starts the hint animation and hands the paths to
 * DragHandle.Init. When the handle finishes a part it calls CompleAStep, wired in Start, which
 * starts the next part. After the last part it resets the index, clears isMoveBig, moves the drawn
 * line meshes onto clothesPos and calls CompleCallBack.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class WriteWordSystem : MonoBehaviour
{
    public List<RectTransform> parts;
    public List<WriteWordPath> Paths;

    public WriteWordDragHandle DragHandle;

    public Image WordImage;
    public UnityEngine.Events.UnityAction CompleCallBack;

    private int currentStepIndex;

    public int callCount;

    public Image[] image = new Image[2];

    public Transform clothesPos;

    void Start()
    {
        DragHandle.CompleAStep = CompleAStep;
    }

    void Update()
    {
    }

    public void Init(int count)
    {
        callCount = count;
        currentStepIndex = 0;
        StartStep(parts[currentStepIndex]);
    }

    public void DestroyPaths()
    {
        for (int i = 0; i < Paths.Count; i++)
        {
            Paths[i].DestroyLine();
        }
    }

    System.Collections.IEnumerator ShowImage()
    {
        while (true)
        {
            // Only steps 0 and 1 have a hint: its children are shown from last to first 0.3 s
            // apart, then children 0 to 2 are hidden and the cycle repeats after 0.1 s.
            if (currentStepIndex == 0 || currentStepIndex == 1)
            {
                for (int i = image[currentStepIndex].transform.childCount - 1; i >= 0; i--)
                {
                    if (image[currentStepIndex].transform != null)
                        image[currentStepIndex].transform.GetChild(i).gameObject.SetActive(true);
                    yield return new WaitForSeconds(0.3f);
                }
                image[currentStepIndex].transform.GetChild(0).gameObject.SetActive(false);
                image[currentStepIndex].transform.GetChild(1).gameObject.SetActive(false);
                image[currentStepIndex].transform.GetChild(2).gameObject.SetActive(false);

                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                // Later steps have no hint; the loop waits a frame instead of spinning.
                yield return null;
            }
        }
    }

    public void SartShow()
    {
        // Stopping first keeps a single ShowImage running; both calls use the name so
        // StopCoroutine can find it.
        StopShow();
        StartCoroutine("ShowImage");
    }

    public void StopShow()
    {
        Debug.Log("StopShow");
        StopCoroutine("ShowImage");
    }


    public void StartStep(RectTransform part)
    {
        image[currentStepIndex].gameObject.SetActive(true);
        SartShow();
        for (int i = 0; i < part.childCount; i++)
        {
            // Paths is appended to here and emptied in CompleAStep, so it holds only the current
            // part.
            Paths.Add(part.GetChild(i).GetComponent<WriteWordPath>());
        }
        DragHandle.Init(Paths, callCount, currentStepIndex, image[currentStepIndex]);
    }

    public void SetWordColor(Color wordColor)
    {
        WordImage.color = wordColor;
    }

    void CompleAStep()
    {
        Debug.Log("结束绘制");
        Paths.Clear();
        currentStepIndex++;

        if (currentStepIndex < parts.Count)
        {
            DragHandle.canDrag = true;
            // Resetting followWay keeps Update from easing from the previous part's end.
            DragHandle.followWay = 0;
            StartStep(parts[currentStepIndex]);
        }
        else
        {
            currentStepIndex = 0;
            // With isMoveBig false, DragHandle.Update stops moving the handle.
            Talmenix.Alvedex.Singleton<Talmenix.Alvedex.Buwawa.Manager>.Instance.isMoveBig = false;

            // When callCount is 2, l and curLength are kept for the next word.
            if (callCount != 2)
            {
                DragHandle.l = 0;
                DragHandle.curLength = 0;
            }

            WordImage.gameObject.SetActive(false);
            // Each remaining line mesh is set to layer 0 and placed, scaled and rotated at
            // clothesPos.
            foreach (GameObject g in AutoCustomLineMeshRenderer.mesh)
            {
                if (g != null)
                {
                    g.gameObject.layer = 0;
                    g.transform.position = clothesPos.position;
                    g.transform.localScale = new Vector3(0.0005551294f,0.0005551294f, 0.0005551294f);

                    g.transform.rotation = Quaternion.Euler(new Vector3(270, 180, 0));
                }
            }
            if (CompleCallBack != null)
            {
                CompleCallBack();
            }
        }
    }

}
