/*
 * Debug controls that persist across scene loads: toggling the time scale between normal and
 * five-fold speed, loading a scene by index, starting a plot action and quitting.
 */
using Talmenix.Alvedex.HappyStreet;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;
using Talmenix.Alvedex;

public class BriolTestChangeTime1 : MonoBehaviour
{
    public Text times;
    void Awake()
    {
        Object.DontDestroyOnLoad(gameObject);
    }
    public void ChangeTime()
    {
        // Only scales near 1 and 5 are swapped, with a tolerance of 0.1; any other scale is left
        // as it is but is still written to the label.
        if (System.Math.Abs(Time.timeScale - 1f) < 0.1f)
        {
            Time.timeScale = 5;
        }
        else if (System.Math.Abs(Time.timeScale - 5) < 0.1f)
        {
            Time.timeScale = 1;
        }

        times.text = Time.timeScale.ToString(CultureInfo.InvariantCulture);
    }

    public void LoadScene(int i)
    {

        Singleton<StoryAssetbundleLoader>.Instance.LoadLevel(Singleton<BroilController>.Instance.SceneList[i]);
    }

    public void ZUobi()
    {
        Singleton<PlotRoleController>.Instance.StartPlotActionByBlack();
    }

    //退出
    public void BackToRoom()
    {
        if (Input.touchCount > 1)
        {
            return;
        }
        Application.Quit();
    }

    void Start()
    {
    }
}
