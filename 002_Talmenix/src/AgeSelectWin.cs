/*
 * Shows an age-picking pop-up that is created on first use from a Resources prefab and reached
 * through the static Show and Close. ShowUI and CloseUI scale the window in and out with DOTween,
 * and the shared isAnimating flag makes ShowUI and CloseUI ignore calls while ShowUI's tween is
 * running. Tapping an age button copies that button's sprite into imageAge and reveals the confirm
 * button. Confirm or close then turns the sprite name into Age, starts closing and raises
 * OnClickOk or OnClickClose with that Age.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using Talmenix.Painting;
using DraveTia;

public class AgeSelectWin : DraveTia.MonoSingleton<AgeSelectWin> {
    [SerializeField]
    private Image imageAge;
    [SerializeField]
    private Transform ageButtonsContainer;
    [SerializeField]
    private Transform winTransform; //the thing to be scaled
    [SerializeField]
    private Button confirmButton;
    [SerializeField]
    private Button closeButton;
    private bool isAnimating;
    public int Age { get; private set; }

    public static event Action<int> OnClickOk;
    public static event Action<int> OnClickClose;

    public static void Show()
    {
        sa.ShowUI();
    }

    public static void Close()
    {
        sa.CloseUI();

    }

    /// <summary>
    /// When no instance is registered, this instantiates the prefab and relies on the new object's
    /// startup to register it before Ins is read again.
    /// </summary>
    static AgeSelectWin sa
    {
        get
        {
            if (MonoSingleton<AgeSelectWin>.Ins == null)
            {
                var prefab = Resources.Load<GameObject>("年龄选框");
                var aw = Instantiate(prefab);
            }
            return MonoSingleton<AgeSelectWin>.Ins;
        }
    }

    protected override void OnAwake()
    {
        transform.GetChild(0).localScale = Vector3.one;

        // The window starts at zero scale, so the 0.5 s OutBack tween in ShowUI grows it from
        // nothing.
        winTransform.localScale = Vector3.zero;
        var buttons = ageButtonsContainer.GetComponentsInChildren<ButtonEvent>();
        foreach (var b in buttons)
        {
            b.OnClick += (obj, arg) => {
                // The sender arrives as an object, so it is cast back to ButtonEvent to reach its
                // Button.
                OnAgeButtonClick((obj as ButtonEvent).Button);
            };
        }

        confirmButton.onClick.AddListener(ClickOK);
        closeButton.onClick.AddListener(ClickClose);

        gameObject.SetActive(false);
    }

    protected override void OnDestroying()
    {
    }

    public void ShowUI()
    {
        if (isAnimating)
            return;
        isAnimating = true;
        gameObject.SetActive(true);
        // The confirm button stays hidden until OnAgeButtonClick shows it, so an age has to be
        // picked before confirming.
        confirmButton.gameObject.SetActive(false);
        imageAge.gameObject.SetActive(false);
        winTransform.DOScale(1, 0.5f).OnComplete(() =>
        {
            isAnimating = false;
        }).SetEase(Ease.OutBack);
    }

    public void CloseUI()
    {
        if (isAnimating)
            return;

        winTransform.DOScale(0, 0.15f).OnComplete(() =>
        {
            gameObject.SetActive(false);
            isAnimating = false;
        }).SetEase(Ease.InSine);
    }

    /// <summary>
    /// Age is read from the name of the chosen sprite: a sprite named "5" gives 5, and no sprite
    /// gives 2. int.Parse throws if the name is not a number.
    /// </summary>
    private int GetYearNum()
    {
        int year = 2;
        if (imageAge.sprite != null) 
        {
            year = int.Parse(imageAge.sprite.name);
        }
        Debug.Log($"age={year}");
        return year;
    }

    #region click event
    void ClickOK()
    {
        Age = GetYearNum();
        CloseUI();
        if (OnClickOk != null)
        {
            OnClickOk(Age);
        }
    }

    void ClickClose()
    {
        Age = GetYearNum();
        CloseUI();
        if (OnClickClose != null)
        {
            OnClickClose(Age);
        }
    }

    void OnAgeButtonClick(Button b)
    {
        var bimg = b.transform.GetChild(0).GetComponent<Image>();
		var sp = bimg.sprite;
        imageAge.sprite = sp;
        imageAge.gameObject.SetActive(true);
        confirmButton.gameObject.SetActive(true);
    }
    #endregion
}
