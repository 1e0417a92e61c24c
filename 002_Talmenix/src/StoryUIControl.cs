/*
 * Persistent story-mode UI that keeps one instance across scene loads. It handles the back button,
 * a 1×/5× time toggle, jumping to a story scene by index and an animated progress bar. Awake
 * gathers three images from each child of TargetImageParent, destroys duplicate instances and
 * picks fill constants based on the image count. Plot controller events flip inInterAction, and
 * that flag decides whether BackToRoom returns to the plot or to the street. Each CompleteCurGame
 * call slides the bottom frame in, fills the current step, marks it done and advances CurShow.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Talmenix.Alvedex.HappyStreet;
using Talmenix.Uno;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Talmenix.Alvedex;

/// <summary>
/// 故事模式 UI 返回控制
/// </summary>
public class StoryUIControl : Singleton<StoryUIControl>
{
    /// <summary>
    /// 时间控制按钮
    /// </summary>
    public Text times;

    /// <summary>
    /// 底框的引用
    /// </summary>
    public GameObject GameBackObject;

    //进度条相关元素
    public Transform TargetImageParent;

    /// <summary>
    /// TargetImages, _progressImages and RightImages are parallel lists. Entry i in each comes from
    /// the child at index 1, 0 and 2 of TargetImageParent's i-th child, and all three are indexed
    /// by CurShow.
    /// </summary>
    List<Image> TargetImages = new List<Image>();

    private List<Image> _progressImages = new List<Image>();

    private Image _progressBar;

    List<Image> RightImages = new List<Image>();

    /// <summary>
    /// Index of the next step to complete. It is incremented about one second after that step's
    /// fill starts.
    /// </summary>
    [SerializeField]
    int CurShow;

    /// <summary>
    /// 故事中的返回按钮
    /// </summary>
    private GameObject Back;



    /// <summary>
    /// 是否互动中
    /// </summary>
    private bool inInterAction;

    /// <summary>
    /// 返回游戏
    /// </summary>
    public Action BackGame;

    /// <summary>
    /// 返回主街
    /// </summary>
    public Action BackRoom;

    /// <summary>
    /// 是否能从互动返回剧情
    /// </summary>
    public bool CanBackFromInter;

    /// <summary>
    /// Holds the surviving persistent instance, separately from the Singleton base, so later copies
    /// can detect it.
    /// </summary>
    private static StoryUIControl instance;

    private void Awake()
    {
        //抓取图片;
        if (TargetImageParent != null)
        {
            for (int i = 0; i < TargetImageParent.childCount; i++)
            {
                // Every child of TargetImageParent needs at least three children here, or GetChild
                // throws.
                _progressImages.Add(TargetImageParent.GetChild(i).GetChild(0).GetComponent<Image>());

                TargetImages.Add(TargetImageParent.GetChild(i).GetChild(1).GetComponent<Image>());

                RightImages.Add(TargetImageParent.GetChild(i).GetChild(2).GetComponent<Image>());
            }
        }

        //抓取底框线条
        if (GameBackObject != null) 
        {
            _progressBar = GameBackObject.transform.Find("底框线条/线条覆盖").GetComponent<Image>(); //进度条
        }
        var go = GameObject.Find("");

        //不清除自身
        DontDestroyOnLoad(gameObject);
        //illust 测试用
        if (transform.parent == null && LazyEasyAccess<BasicEntry>.Ins.IsDebugBuild()==false)
        {
            transform.Find("Button").gameObject.SetActive(false);
            transform.Find("Dropdown").gameObject.SetActive(false);

        }

        Back = GameObject.Find("返回");

        //过场景保留 返回键
        if (instance == null)
        {
            // Unity sends OnLevelWasLoaded only on later loads, so the first instance calls it
            // directly to set up the current scene.
            OnLevelWasLoaded(0);

            instance = this;
        }
        //判断是否有相应的存在 返回键
        else if (instance != this)
        {
            // DontDestroyOnLoad has already run, so the extra copy is destroyed immediately. The
            // return skips setting the fill constants.
            Debug.LogWarning("故事已经有了一个返回的持久脚本 (" + instance.name + "). Destroying new one.");
            DestroyImmediate(gameObject);
            return;
        }

        //图片数 正确
        if (_progressImages.Count == 4)
        {
            fillStart = 0.05f;
            fillDistance = 0.38f;
            fillTweenValue = 0.13f;
        }
        if (_progressImages.Count == 5)
        {
            fillStart =0.12f;
            fillDistance = 0.225f;
            fillTweenValue = 0.06f;
        }
    }

    /// <summary>
    /// 场景改变             
    /// </summary>
    /// <param name="level"></param>
    private void OnLevelWasLoaded(int level)
    {
        if (PlotRoleController.Instance != null)
        {
            // Subscriptions are made on every scene load, against whatever PlotRoleController
            // instance exists at that moment.
            PlotRoleController.Instance.StartInteractAction += StartInteractEvent;
            PlotRoleController.Instance.StartPlotAction += StartPlotEvent;
        }

        // Returning from an interaction is reset to off each load, then allowed only for these
        // five story types.
        CanBackFromInter = false;
        switch (StoryController.Instance.CurrentStoryType)
        {
            case StoryType.风筝大赛:
            case StoryType.游园会:
            case StoryType.万圣节:
            case StoryType.冬眠:
            case StoryType.奇妙过大年:
                CanBackFromInter = true;
                break;
        }
    }

    private void StartPlotEvent(int i)
    {
        if (CanBackFromInter)
            inInterAction = false;
    }

    private void StartInteractEvent()
    {
        if (CanBackFromInter)
            inInterAction = true;
    }

    //进度条相关;
    float fillStart;
    float fillDistance;
    float fillTweenValue;
    public void CompleteCurGame()
    {
        if (GameBackObject == null || TargetImageParent == null)
        {
            return;
        }
        // Once CurShow passes the last image, further calls do nothing.
        if (CurShow > _progressImages.Count - 1)
        {
            return;
        }
        //底产动画 同时设置不可见
        GameBackObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-64, -16), 1f).SetDelay(1).OnComplete(() => 
            {
                //图片
                if (CurShow < _progressImages.Count - 1)
                {
                    // Non-final steps jump the bar to the start of their segment, fill the step
                    // image, then extend the bar by fillTweenValue after 0.75 s.
                    var BarTarget = fillStart + CurShow * fillDistance;

                    _progressBar.fillAmount = BarTarget;
                    _progressImages[CurShow].DOFillAmount(1, 1).OnComplete(() => { });
                    _progressBar.DOFillAmount(_progressBar.fillAmount + fillTweenValue, 1).SetDelay(0.75f);
                }
                else if (CurShow == _progressImages.Count - 1)
                {
                    // Final step with 4 images: (3 + 1.5) / 4 = 1.125, which Image.fillAmount
                    // clamps to 1, so the bar ends full.
                    _progressBar.DOFillAmount(1 * (CurShow + 1.5f) / _progressImages.Count, 1).OnComplete(() => { });
                    _progressImages[CurShow].DOFillAmount(1, 1).SetDelay(0.5f);
                }

                if (CurShow <= _progressImages.Count - 1)
                {
                    // The closure reads CurShow when it runs, one second later, and increments it
                    // only after clearing the material and showing the marker.
                    this.InvokeWaitForSeconds(() =>
                    {
                        //目标材质调整
                        TargetImages[CurShow].material = null;

                        //路标设置
                        RightImages[CurShow].gameObject.SetActive(true);
                        CurShow++;
                    }, 1);
                }
            });


        //下一次进度条进入动画
        GameBackObject.GetComponent<RectTransform>().DOAnchorPos(new Vector2(300, -16), 1f).SetDelay(5);

    }

    /// <summary>
    /// 改变时间
    /// </summary>
    public void ChangeTime()
    {
        // Only values near 1 or 5 are toggled. Any other time scale, such as 0, stays as it is,
        // but the label is still refreshed.
        if (Math.Abs(Time.timeScale - 1F) < 0.1F)
        {
            Time.timeScale = 5F;
        }
        else if (Math.Abs(Time.timeScale - 5F) < 0.1F)
        {
            Time.timeScale = 1F;
        }
        times.text = Time.timeScale.ToString(CultureInfo.InvariantCulture);
    }

    public void LoadScene(int i)
    {
        // For 主街道 the name stays null and null is passed to LoadLevel. Story types not listed
        // throw.
        string scenename = null;
        switch (StoryController.Instance.CurrentStoryType)
        {
            case StoryType.主街道:
                break;
            case StoryType.烟花大赛:
                scenename = FireWorkController.Instance.SceneList[i];
                break;
            case StoryType.影子:
                scenename = ShadowMasterController.Instance.SceneList[i];
                break;
            case StoryType.烧烤:
                scenename = BroilController.Instance.SceneList[i];
                break;
            case StoryType.游园会:
                scenename = Talmenix.Alvedex.HappyStreet.GardenParty.GardenPartyController.Instance.SceneList[i];
                break;
            case StoryType.风筝大赛:
                scenename = Talmenix.Alvedex.HappyStreet.KiteRace.KiteRaceController.Instance.SceneList[i];
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        StoryAssetbundleLoader.Instance.LoadLevel(scenename);
    }

    /// <summary>
    /// 返回主街
    /// </summary>
    public void BackToRoom()
    {
        // Multi-touch presses are ignored.
        if (Input.touchCount > 1)
        {
            return;
        }
        // Inside an interaction, the player can go back only when CanBackFromInter is set, in
        // which case the plot resumes via a black transition. Otherwise the street loads and this
        // persistent object destroys itself.
        if (inInterAction)
        {
            if (CanBackFromInter)
            {
                if (BackGame != null) BackGame();
                PlotRoleController.Instance.BackPlotActionByBlack();
            }
        }
        else
        {
            if (BackRoom != null) BackRoom();
            StoryAssetbundleLoader.Instance.LoadBackToStreet();
            Destroy(gameObject);
        }
    }

    //控制器状态 显示
    void OnGUI()
    {
        // Debug builds draw a button that runs CompleteCurGame for testing.
        if (LazyEasyAccess<BasicEntry>.Ins.IsDebugBuild())
        {
            if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.3f, Screen.width * 0.04f * 4f, Screen.width * 0.04f), "uiTest"))
            {
                CompleteCurGame();
            }
        }
    }

    public void Update()
    {
    }
}
