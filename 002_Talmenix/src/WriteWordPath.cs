/*
 * Holds one stroke's ordered points and the Line object that is moved to the drag handle's
 * position, placing the line at the first point with brush size 30 when initialised or reset.
 */
using UnityEngine;
using System.Collections.Generic;
public class WriteWordPath : MonoBehaviour
{
    public List<RectTransform> Paths;
    public GameObject Line;
    void Start()
    {

    }
    void Update()
    {
	
    }

    public void Init()
    {
	
        Line.GetComponent<RectTransform>().anchoredPosition3D = Paths[0].anchoredPosition;
        Line.GetComponent<AutoCustomLineMeshRenderer>().InitBrushSize = 30;
        Line.GetComponent<AutoCustomLineMeshRenderer>().BrushSize = 30;
        Line.SetActive(true);
    }

    public void DestroyLine()
    {
        Object.Destroy(Line);
    }

    public void ResetLine()
    {
	
        // The original is deactivated first so the clone is created inactive and is only switched
        // on after it is placed and sized.
        Line.gameObject.SetActive(false);
        GameObject g = Object.Instantiate(Line);
        g.transform.SetParent(Line.transform.parent);
        Object.Destroy(Line);
        Line = g;
        Line.GetComponent<RectTransform>().anchoredPosition3D = Paths[0].anchoredPosition;
        Line.GetComponent<AutoCustomLineMeshRenderer>().InitBrushSize = 30;
        Line.GetComponent<AutoCustomLineMeshRenderer>().BrushSize = 30;
        Line.SetActive(true);

    }
    public void DrawPathLine(Vector3 handlePos)
    {
        Line.transform.localPosition = handlePos;
    }
}
