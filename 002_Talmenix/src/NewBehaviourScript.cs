/*
 * On start, shows WarningUI in opaque red and uses a DOTween yoyo loop to fade its Image to
 * transparent red and back, one second each way, with no end.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NewBehaviourScript : MonoBehaviour
{

    public GameObject WarningUI;
    // Use this for initialization
    void Start()
    {
        A_Time_Warning();
       
    }
    public void A_Time_Warning()
    {
        WarningUI.GetComponent<Image>().color = new Color(1, 0, 0, 1);
        DebugBuild.Log("A_Time_Warning================================" + WarningUI.GetComponent<Image>().color);
        WarningUI.SetActive(true);
        Tweener tweener = WarningUI.GetComponent<Image>().DOColor(new Color(1, 0, 0, 0), 1).SetLoops(-1, LoopType.Yoyo);

    }
}
