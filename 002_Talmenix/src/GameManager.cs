/*
 * Runs a mealtime feeding game. Once an asset bundle has loaded, it places randomly chosen food
 * prefabs at the configured positions and lets the player drag one item at a time to the
 * character's mouth, which plays eating, drinking or reaction animations and voice lines. Update
 * sets playerState to "ZZ" while the dragged item is near the mouth. OnFoodUp counts a bite only
 * in that state, removes the item from foods, and delayed Invoke calls later return playerState to
 * "DJ". When foods is empty, an end voice line starts speech recognition, and its SpeakRight or
 * SpeakWrong callback loads the main scene. A separate small component copies one transform onto
 * another every frame with a scale factor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;
using System.Collections;
using System.Linq;
using Framework;
using Talmenix.Alvedex;
using CommonSpeechListener;
using Talmenix.Alvedex.RevolvingRestaurant;

public class GameManager : MonoBehaviour
{
    #region 变量
    //当前时间
    DateTime currentTime = DateTime.Now;
    //当前小时
    int hour;

    Transform DishContainer;
    /// <summary>
    /// One food is spawned for each entry, and one particle clone is placed just above each entry.
    /// </summary>
    public List<Transform> positions = new List<Transform>();
    Transform foodContainer;

    /// <summary>
    /// Exactly one random slot per meal takes an item from this list; every other slot draws from
    /// breakFastTypes.
    /// </summary>
    public List<GameObject> surpiseTypes;
    /// <summary>
    /// At 11:00 or later this field is pointed at the lunchTypes list, so the removals in
    /// CreateFood then shrink lunchTypes itself. The list needs at least positions.Count - 1
    /// entries.
    /// </summary>
    public List<GameObject> breakFastTypes;
    public List<GameObject> lunchTypes;

    /// <summary>
    /// Every draggable object still on the table, including the cup added in InItState. A prefab
    /// with children contributes its children rather than its root. When this list is empty, the
    /// meal is finished.
    /// </summary>
    private List<GameObject> foods = new List<GameObject>();

    /// <summary>
    /// The object under the pointer from press until release, or null otherwise; Update and the
    /// drag handlers skip all their work while it is null.
    /// </summary>
    private GameObject dragFood;

    /// <summary>
    /// Only "ZZ" lets a release count as a bite. "HYT" blocks both the mouth check in Update and
    /// bite handling in OnFoodUp.
    /// </summary>
    private string playerState;

    public Animator animator;

    /// <summary>
    /// Half-size of the box around mouthPosition, in world units. For example, with the mouth at
    /// (1.0, 2.0), a food at (1.2, 2.25) is inside because 0.2 &lt; 0.3 and 0.25 &lt; 0.3.
    /// </summary>
    private float disx = 0.3f;
    private float disy = 0.3f;
    private Vector2 mouthPosition;

    public GameObject beizi;
    /// <summary>
    /// Driven in parallel with the character animator through the same "ZZ" and "HYT" parameters.
    /// </summary>
    private Animator _beiziAnimator;

    public Transform playerTransform;

    /// <summary>
    /// Set by StartGame and cleared once the animator reaches "Base Layer.1_DG"; it gates both the
    /// mouth check and the idle-chatter timer.
    /// </summary>
    private bool gameIng;

    //飞沫特效
    GameObject mirophone;
    /// <summary>
    /// Reaction effect prefabs; the matching objects ending in P only supply spawn positions and
    /// rotations.
    /// </summary>
    public GameObject LMTX;
    public GameObject LJTXZBMH;
    public GameObject LJTXTSMY;
    public GameObject LLTXZBMH;

    public GameObject LMTXP;
    public GameObject LJTXZBMHP;
    public GameObject LJTXTSMYP;
    public GameObject LLTXZBMHP;


    /// <summary>
    /// Live instances of the reaction effects; Update destroys them when a new bite begins.
    /// </summary>
    GameObject LM;
    GameObject LJZB;
    GameObject LJTS;
    GameObject LL;
    /// <summary>
    /// Cloned once per position; number is tweened between 0 and 1 and written as the alpha of
    /// every clone.
    /// </summary>
    public GameObject _pzfg;
    private List<GameObject> _pzfgs = new List<GameObject>();
    private float number = 0f;

    /// <summary>
    /// Base names of the regular foods. Eating one removes its entry and schedules the love effect,
    /// once per entry.
    /// </summary>
    private List<string> _foodNames = new List<string>();
    public GameObject beiziMaterialObject;
    private string _drinkName = "橙汁";

    /// <summary>
    /// Assigned in InitGame, so it stays null until the asset bundle has loaded.
    /// </summary>
    public static GameManager _instance;
    /// <summary>
    /// Reset to 0 when the mouth first opens and increased by frame time while the food stays in
    /// the box.
    /// </summary>
    private float _time;
    public GameObject _loveEffect;
    public GameObject FoodP;
    /// <summary>
    /// Seconds spent in the animator state "DJ"; reaching _speakTime (6 s by default) plays a
    /// random idle line, and holding food near the mouth resets it.
    /// </summary>
    private float _noOperationTime;
    private bool _isCountTime;
    public float _speakTime = 6f;
    private List<bool> _exchangeSpeak = new List<bool> { false };
    /// <summary>
    /// Each entry is also the clip name passed to PlaySound. The first entry is removed before
    /// 11:00, and one more line is added after the eighth bite.
    /// </summary>
    private List<string> _speakConfig = new List<string>
    {
        "我们要多吃蔬菜哦",
        "我不挑食哦，你呢你呢",
        "你也要多吃哦",
        "我还想吃哦，你呢",
        "你吃饱了吗",
        "我们吃哪个好呢"
    };
    /// <summary>
    /// Index of the last idle line played, so the same line never plays twice in a row; -1 lets any
    /// line play first.
    /// </summary>
    private int _soundIndex = -1;
    /// <summary>
    /// Until the first bite, the two lines about wanting more and about being full are excluded
    /// from idle chatter.
    /// </summary>
    private bool _eated;
    private int _eatTimes;
    /// <summary>
    /// The pending delayed reaction line; PlaySound stops it, so any newer voice line cancels a
    /// reaction that has not played yet.
    /// </summary>
    private Coroutine _coroutine;
    /// <summary>
    /// The voice line currently playing; PlaySound removes it before starting another, so only one
    /// voice line from this class sounds at a time.
    /// </summary>
    private Sound _sound;
    /// <summary>
    /// Set by the back-to-idle methods when foods is empty, and consumed once when the animator
    /// reaches "Base Layer.EndSpake".
    /// </summary>
    private bool gameEnd;
    public GameObject backButton;
    public SpeechListenerBase tableSpeech;

    #endregion
    void Start()
    {
        // InitGame runs only after the bundle has loaded, because food sounds and clip lengths are
        // read from it. The "BGM" and "Scripts" objects must exist in the scene.
        AssetBundleLoader.Main.LoadAssetBundle("wzk早中晚餐", InitGame);

        _bgm = GameObject.Find("BGM").GetComponent<AudioSource>();
        _as = GameObject.Find("Scripts").GetComponent<AudioSource>();
        _bgm.Play();
        UnificationUtility.QiQiDressCloths(animator.transform);
    }

    void OnDestroy()
    {
        AssetBundleLoader.Unload();
    }

    /// <summary>
    /// The order matters: InItState must run before CreateFood, because it may swap in the lunch
    /// list and it adds the cup to foods.
    /// </summary>
    void InitGame()
    {
        //接口
        _instance = this;

        foodContainer = GameObject.Find("FoodContainer").GetComponent<Transform>();
        DishContainer = GameObject.Find("DishContainer").GetComponent<Transform>();

        Vector3 pos = GameObject.Find("MouthPosition").GetComponent<Transform>().position;
        mouthPosition = new Vector2(pos.x, pos.y);

        InItState();

        CreateFood();

        for (int i = 0; i < positions.Count; i++)
        {
            // Each clone sits 0.02 units above its slot and starts fully transparent until the
            // intro tween raises the alpha.
            var pzfg = Instantiate(_pzfg, new Vector3(positions[i].position.x, positions[i].position.y + 0.02f, positions[i].position.z), positions[i].rotation);
            pzfg.layer = 31;
            pzfg.GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, 0f);
            _pzfgs.Add(pzfg);
        }

        if (UnityEngine.Random.value < 0.5)
        {
            _exchangeSpeak[0] = true;
        }

        // The intro sequence. It runs immediately before 11:00; otherwise it runs once the time
        // announcement finishes.
        Action cb = () =>
        {
            PlaySound("餐桌/奇奇/哇！好多好吃的呀！我们快坐下一起吃饭吧！");
            // PlayDJ fires after the full length of the intro clip, while StartGame fires after
            // 1/12 s, so dragging is enabled long before the intro ends.
            Invoke("PlayDJ", GetSoundTotalTime("哇！好多好吃的呀！我们快坐下一起吃饭吧！"));
            Invoke("StartGame", 5f / 60f);
            StartCoroutine("CloseEffect");

            TableSpeechListener listener = new TableSpeechListener(tableSpeech);
            // Fades the particle clones in from alpha 0 to 1 over one second.
            var tween = DOTween.To(() => number, x => number = x, 1, 1).SetEase(Ease.Linear);
            tween.OnUpdate(() =>
            {
                UpdateTween(number);
            });
        };

        // Hours 11 to 14 choose the first line, and 15 or later the second. For example, at 16:00
        // the hour is 16, which is not below 15, so the second line plays.
        if (TimePushManager.DateNow().Hour >= 11)
        {
            var content = TimePushManager.DateNow().Hour < 15 ? "吃午饭的时间到啦！" : "吃晚饭的时间到啦！";
            Singleton<SceneAudioManage>.Instance.PlayVoiceForDescription(content, cb, false);
        }
        else
        {
            cb();
        }
        
    }

    void PlayDJ()
    {
        animator.SetBool("In", true);
    }

    /// <summary>
    /// After 4.375 s, enables the idle-chatter timer and fades the particle clones back to alpha 0
    /// over one second.
    /// </summary>
    IEnumerator CloseEffect()
    {
        yield return new WaitForSeconds(4.375f);
        _isCountTime = true;
        var tween = DOTween.To(() => number, x => number = x, 0, 1).SetEase(Ease.Linear);
        tween.OnUpdate(() =>
        {
            UpdateTween(number);
        });
    }

    /// <summary>
    /// Called on every tween update so that all clones share the current alpha.
    /// </summary>
    void UpdateTween(float num)
    {
        for (int i = 0; i < _pzfgs.Count; i++)
        {
            _pzfgs[i].GetComponent<ParticleSystem>().startColor = new Color(1f, 1f, 1f, num);
        }
    }

    /// <summary>
    /// Each food gets a FoodDrag that records its resting scale and position, which OnFoodUp and
    /// OnApplicationPause tween back to. It also gets its down, up and drag handlers.
    /// </summary>
    void StartGame()
    {
        gameIng = true;
        
        for (int i = 0; i < foods.Count; i++)
        {
            GameObject food = foods[i];
            food.transform.gameObject.AddComponent<FoodDrag>();
            FoodDrag dt = food.transform.GetComponent<FoodDrag>();
            dt.scale = food.transform.localScale;
            dt.FP = food.transform.position;
            MyEventTriggerListener.Get(food).onDown = OnFoodDown;
            MyEventTriggerListener.Get(food).onUp = OnFoodUp;
            MyEventTriggerListener.Get(food).onDrag = OnFoodDrag;

        }
        playerState = "DJ";

    }

    void InItState()
    {
        // At 11:00 or later the regular slots use lunchTypes; earlier, the first idle line is
        // dropped instead.
        hour = TimePushManager.DateNow().Hour;
        if (hour >= 11)
        {

            breakFastTypes = lunchTypes;
        }
        else
        {
            _speakConfig.RemoveAt(0);
        }


        if (UnityEngine.Random.value < 0.5)
        {

        }
        // The cup's drink is chosen at random, and its colour is written to material index 1,
        // which must exist on the renderer.
        if (UnityEngine.Random.value < 0.5)
        {
            _drinkName = "牛奶";
            beiziMaterialObject.GetComponent<Renderer>().materials[1].SetColor("_Color", new Color(1, 1, 1, 200f / 255));
        }
        else
        {
            beiziMaterialObject.GetComponent<Renderer>().materials[1].SetColor("_Color", new Color(1, 100f / 255, 0, 200f / 255));
            _drinkName = "橙汁";
        }
        _beiziAnimator = beizi.GetComponentInChildren<Animator>();
        // Putting the cup in foods makes it draggable and counts it toward finishing the meal.
        foods.Add(beizi);
    }

    /// <summary>
    /// One random slot gets a surprise item, and the others draw from the meal list without
    /// replacement. For example, with four positions and firstIndex 2, slots 0, 1 and 3 receive
    /// three different meal items and slot 2 receives the surprise.
    /// </summary>
    void CreateFood()
    {
        int firstIndex = UnityEngine.Random.Range(0, positions.Count);
        for (int i = 0; i < positions.Count; i++)
        {
            GameObject food;
            if (i == firstIndex)
            {
                int index = UnityEngine.Random.Range(0, surpiseTypes.Count);
                food = Instantiate(surpiseTypes[index]);
            }
            else
            {
                int index = UnityEngine.Random.Range(0, breakFastTypes.Count);
                food = Instantiate(breakFastTypes[index]);
                breakFastTypes.RemoveAt(index);
                // Keeps the text before the first '(' in the instance name, so a clone named
                // "Bread(Clone)" is stored as "Bread".
                string[] s = food.name.Split('(');
                _foodNames.Add(s[0]);
            }
            food.transform.position = positions[i].position;
            food.transform.SetParent(foodContainer);
            // A prefab with children registers each child as a separate draggable, and its root is
            // not added to foods.
            if (food.transform.childCount > 0)
            {
                for (int x = 0; x < food.transform.childCount; x++)
                {

                    GameObject child = food.transform.GetChild(x).gameObject;
                    foods.Add(child);
                }
            }
            else
            {
                foods.Add(food);
            }
        }
    }

    void OnFoodDown(PointerEventData evenData)
    {
        // Outside the editor, a press is ignored while more than one finger is touching.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            if (Input.touchCount > 1)
            {
                return;
            }
        }

        // The raycast hit can be a child of a spawned prefab, which matches how CreateFood
        // registers children.
        dragFood = evenData.pointerCurrentRaycast.gameObject;

        if (dragFood == null)
        {
            return;
        }
        else
        {
            // Stops any tween still returning this object to rest, so it does not fight the drag.
            DOTween.Kill(dragFood.transform);
            if (dragFood.name != "HYT")
            {
                PlayEffectSound("点选食物");
            }
            else
            {
                PlayEffectSound("点选饮料");
            }
        }
        // Strips the handlers from every other food, so only this item responds until it is
        // released.
        RemoveEvent(dragFood);
        // Records the object's screen depth and its offset from the pointer at that depth, so the
        // grab point stays under the finger while dragging.
        ScreenSpace = Camera.main.WorldToScreenPoint(dragFood.transform.position);
        offset = dragFood.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z));




        string tag = dragFood.name;
        if (tag == "HYT")
        {
            // Only the first press on the cup stops its Shake motion.
            if (!_clickHYT)
            {
                _clickHYT = true;
                dragFood.transform.parent.GetComponent<Shake>().StopMove();
            }

        }

        FoodDrag dt = dragFood.transform.GetComponent<FoodDrag>();
        // Enlarges the item instantly by 0.3 on each axis; OnFoodUp tweens it back to the recorded
        // scale.
        dragFood.transform.DOScale(dt.scale + new Vector3(0.3f, 0.3f, 0.3f), 0f);

        // While dragging, the item and its children are put on layer 31; BackEnd later moves the
        // other foods back to layer 0.
        foreach (Transform p in dragFood.GetComponentsInChildren<Transform>())
        {
            p.gameObject.layer = 31;
        }

    }

    bool _clickHYT = false;
    AudioSource _bgm;
    Vector3 ScreenSpace;
    Vector3 offset;

    AudioSource _as;
    /// <summary>
    /// In the editor the mouse position is used, and on devices the first touch, projected at the
    /// recorded depth plus the grab offset.
    /// </summary>
    void OnFoodDrag(PointerEventData evenData)
    {
        if (dragFood == null)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, ScreenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePosition) + offset;
            dragFood.transform.position = curPosition;
        }
        else
        {
            Vector3 mousePosition = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, ScreenSpace.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePosition) + offset;
            dragFood.transform.position = curPosition;

        }




    }

    void OnFoodUp(PointerEventData evenData)
    {
        if (dragFood == null)
        {
            return;
        }
        // Handlers are restored and a return tween starts on every release. For a counted bite,
        // the cup's tweens are paused, and other items are instead shrunk toward FoodP and
        // destroyed.
        AddEvent();
        FoodDrag dt = dragFood.GetComponent<FoodDrag>();

        dragFood.transform.DOMove(dt.FP, 0.3f);
        dragFood.transform.DOScale(dt.scale, 0.3f).OnComplete(BackEnd);

        string name = dragFood.name;

        // A bite counts only when Update has set "ZZ" and the release point is still inside the
        // mouth box. The position is read here, before the return tween has moved the item.
        if (playerState != "HYT")
        {
            if (playerState == "ZZ")
            {
                if (Mathf.Abs(dragFood.transform.position.x - mouthPosition.x) < disx)
                {
                    if (Mathf.Abs(dragFood.transform.position.y - mouthPosition.y) < disy)
                    {

                        if (_time >= 0)
                        {
                            _eatTimes++;
                            // Adds an extra idle line exactly once, on the eighth counted bite.
                            if (_eatTimes == 8)
                            {
                                _speakConfig.Add("我快要吃完啦！你也要加油哦");
                            }

                            _eated = true;
                            // The cup plays its animation, returns to idle after 4.3 s and shows
                            // the love effect at 4.52 s.
                            if (name == "HYT")
                            {
                                animator.SetBool("HYT", true);
                                Invoke("HYTBackDJ", 4.3f);
                                playerState = "HYT";
                                Invoke("PlayEffect", 4.52f);
                            }
                            else if (name == "辣椒" || name == "柠檬" || name == "榴莲")
                            {

                                // Each of the three special names is swapped for its animator
                                // parameter name. The code then schedules the return to idle,
                                // plays the chew clip followed by a delayed reaction line, and
                                // spawns that reaction's effect.
                                if (name == "辣椒")
                                {
                                    name = "CLJ";
                                    Invoke("OtherBackDJ", 2.5f);
                                    PlaySound("餐桌/奇奇/咀嚼");
                                    _coroutine = StartCoroutine(DelayPlaySound("餐桌/奇奇/啊~好辣好辣呀", 2f));
                                    LJZB = Instantiate(LJTXZBMH, LJTXZBMHP.transform.position, LJTXZBMHP.transform.rotation);
                                    LJTS = Instantiate(LJTXTSMY, LJTXTSMYP.transform.position, Quaternion.identity);
                                }
                                else if (name == "柠檬")
                                {
                                    name = "CNM";
                                    Invoke("OtherBackDJ", 3.75f);
                                    PlaySound("餐桌/奇奇/咀嚼");
                                    _coroutine = StartCoroutine(DelayPlaySound("餐桌/奇奇/酸死了酸死了啦", 2f));
                                    LM = Instantiate(LMTX, LMTXP.transform.position, Quaternion.identity);
                                }
                                else if (name == "榴莲")
                                {
                                    name = "CLL";
                                    Invoke("OtherBackDJ", 10f / 3f);
                                    PlaySound("餐桌/奇奇/咀嚼");
                                    _coroutine = StartCoroutine(DelayPlaySound("餐桌/奇奇/额，榴莲的味道真奇怪呀", 1.5f));
                                    LL = Instantiate(LLTXZBMH, LLTXZBMHP.transform.position, LLTXZBMHP.transform.rotation);
                                }

                                animator.SetBool(name, true);
                                playerState = name;
                            }
                            else
                            {
                                // The love effect plays only for a regular item whose name is
                                // still in the list; removing the entry means a later item with
                                // the same name shows no effect.
                                if (_foodNames.IndexOf(name) != -1)
                                {
                                    Invoke("PlayEffect", 1f);
                                    _foodNames.RemoveAt(_foodNames.IndexOf(name));
                                }

                                PlaySound("餐桌/奇奇/咀嚼");
                                animator.SetBool("JJ", true);
                                Invoke("JJBackDJ", 6f);
                                playerState = "JJ";

                            }

                            // Taking the item out of foods keeps AddEvent from re-enabling it, and
                            // the count decides when the meal ends.
                            for (int i = 0; i < foods.Count; i++)
                            {
                                if (foods[i] == dragFood)
                                {
                                    foods.RemoveAt(i);
                                    break;
                                }
                            }
                            if (name == "HYT")
                            {
                                PlaySound("餐桌/奇奇/喝饮料");
                                dragFood.transform.DOPause();
                                // The cup is moved onto the player and loses its drag components,
                                // so it stays in the scene but can no longer be dragged.
                                Transform t1 = beizi.GetComponent<Transform>();
                                t1.position = playerTransform.position;
                                _beiziAnimator.SetBool("HYT", true);
                                Destroy(dragFood.GetComponent<MyEventTriggerListener>());
                                Destroy(dragFood.GetComponent<FoodDrag>());
                            }
                            else
                            {
                                // A local copy is needed because dragFood is set to null below,
                                // before the shrink tween's callback runs.
                                var tempObj = dragFood;
                                tempObj.transform.DOScale(0, 0.2f).SetEase(Ease.Linear).OnComplete(() =>
                                {
                                    DOTween.Kill(tempObj);
                                    Destroy(tempObj);
                                });
                                tempObj.transform.DOMove(FoodP.transform.position, 0.2f).SetEase(Ease.Linear);
                            }

                            // After the last item, the particles fade in and the finished sound
                            // plays. The end animation itself is set later, by whichever
                            // back-to-idle method runs next.
                            if (foods.Count <= 0)
                            {
                                var tween = DOTween.To(() => number, x => number = x, 1, 1).SetEase(Ease.Linear);
                                tween.OnUpdate(() =>
                                {
                                    UpdateTween(number);
                                });
                                PlayEffectSound("食物吃完");
                            }

                            dragFood = null;
                            return;
                        }
                    }
                }
            }
        }
        // Any release that was not counted as a bite closes the mouth.
        animator.SetBool("ZZ", false);
        dragFood = null;
    }

    void PlayEffect()
    {
        _loveEffect.GetComponent<ParticleSystem>().Play();
    }

    void CancelPlayEffect()
    {
        CancelInvoke("PlayEffect");
    }

    /// <summary>
    /// Every food in the list must already carry a MyEventTriggerListener from StartGame; otherwise
    /// GetComponent returns null here.
    /// </summary>
    void RemoveEvent(GameObject obj)
    {
        MyEventTriggerListener.Get(obj).onDown = null;

        for (int i = 0; i < foods.Count; i++)
        {
            if (obj != foods[i])
            {
                foods[i].GetComponent<MyEventTriggerListener>().onDown = null;
                foods[i].GetComponent<MyEventTriggerListener>().onUp = null;
                foods[i].GetComponent<MyEventTriggerListener>().onDrag = null;
            }
        }
    }

    /// <summary>
    /// Reattaches handlers only to items still in foods, so eaten items stay inactive.
    /// </summary>
    void AddEvent()
    {
        for (int i = 0; i < foods.Count; i++)
        {
            foods[i].GetComponent<MyEventTriggerListener>().onDown = OnFoodDown;
            foods[i].GetComponent<MyEventTriggerListener>().onUp = OnFoodUp;
            foods[i].GetComponent<MyEventTriggerListener>().onDrag = OnFoodDrag;
        }
    }

    /// <summary>
    /// Runs when the return tween finishes. It skips the current dragFood, so an item picked up
    /// during the tween keeps layer 31.
    /// </summary>
    void BackEnd()
    {
        for (int i = 0; i < foods.Count; i++)
        {
            if (foods[i] == dragFood)
            {
                continue;
            }
            foreach (Transform p in foods[i].GetComponentsInChildren<Transform>())
            {
                p.gameObject.layer = 0;
            }
        }
    }

    /// <summary>
    /// This method and the two after it share the same end check. An empty foods list sets END and
    /// KX and arms gameEnd for Update. Only this method clears its own flag; the JJ and reaction
    /// flags are cleared in Update when the mouth next opens.
    /// </summary>
    void HYTBackDJ()
    {

        if (foods.Count <= 0)
        {
            animator.SetBool("END", true);
            animator.SetBool("ZZ", false);
            gameEnd = true;
            animator.SetBool("KX", true);
        }
        else
        {
            animator.SetBool("END", false);
            animator.SetBool("ZZ", false);
            animator.SetBool("HYT", false);
        }
        _beiziAnimator.SetBool("HYT", false);
        playerState = "DJ";
    }

    void JJBackDJ()
    {



        if (foods.Count <= 0)
        {
            animator.SetBool("END", true);
            animator.SetBool("ZZ", false);
            gameEnd = true;
            animator.SetBool("KX", true);
        }
        else
        {
            animator.SetBool("ZZ", false);
            animator.SetBool("END", false);
        }
        playerState = "DJ";

    }

    void OtherBackDJ()
    {


        if (foods.Count <= 0)
        {
            animator.SetBool("END", true);
            animator.SetBool("ZZ", false);
            gameEnd = true;
            animator.SetBool("KX", true);
        }
        else
        {
            animator.SetBool("ZZ", false);
            animator.SetBool("END", false);
        }
        playerState = "DJ";
    }

    void Update()
    {
        // This block runs only while something is being dragged, no drink is in progress and the
        // game is active.
        if (dragFood != null && playerState != "HYT" && gameIng)
        {
            if (Mathf.Abs(dragFood.transform.position.x - mouthPosition.x) < disx)
            {
                if (Mathf.Abs(dragFood.transform.position.y - mouthPosition.y) < disy)
                {
                    _noOperationTime = 0;
                    // The open-mouth clip plays and _time resets only on the frame the item first
                    // enters the box.
                    if (playerState != "ZZ")
                    {
                        PlaySound("餐桌/奇奇/啊~~（张嘴吃饭）");
                        _time = 0;
                    }
                    animator.SetBool("ZZ", true);
                    _beiziAnimator.SetBool("ZZ", true);
                    playerState = "ZZ";
                    // These cancel the pending back-to-idle, love effect and StopSpeak calls, but
                    // not the entrance animation. A new bite near the
                    // mouth therefore cuts off the previous reaction.
                    CancelInvoke("HYTBackDJ");
                    CancelInvoke("JJBackDJ");
                    CancelInvoke("OtherBackDJ");
                    CancelInvoke("PlayEffect");
                    CancelInvoke("StopSpeak");
                    animator.SetBool("JJ", false);
                    animator.SetBool("Speak", false);
                    animator.SetBool("CLJ", false);
                    animator.SetBool("CLL", false);
                    animator.SetBool("CNM", false);

                    // Removes any reaction effects still playing from the previous bite.
                    if (LJZB)
                    {
                        Destroy(LJZB);
                    }
                    if (LJTS)
                    {
                        Destroy(LJTS);
                    }
                    if (LM)
                    {
                        Destroy(LM);
                    }
                    if (LL)
                    {
                        Destroy(LL);
                    }

                    _time += Time.deltaTime;
                    return;
                }
            }
            // Leaving the box closes the mouth and returns to idle on every frame the item stays
            // outside.
            animator.SetBool("ZZ", false);
            playerState = "DJ";
            _beiziAnimator.SetBool("ZZ", false);
        }


        if (this.animator)
        {
            AnimatorStateInfo state = this.animator.GetCurrentAnimatorStateInfo(0);
            // Reaching this state ends the game once and plays its clip, which also stops the
            // mouth check and idle chatter.
            if (state.IsName("Base Layer.1_DG"))
            {
                if (gameIng)
                {
                    gameIng = false;
                    PlaySound("餐桌/奇奇/打嗝声音");
                }
            }

            if (state.IsName("Base Layer.EndSpake"))
            {
                // gameEnd makes the end line and the speech coroutine start only once, even though
                // the animator stays in this state over many frames.
                if (gameEnd)
                {
                    gameEnd = false;
                    animator.SetBool("KX", false);
                    PlaySound("餐桌/奇奇/我把菜都吃光光啦！你呢你呢？吃完的话，我们就一起说：我吃饱啦！");
                    StartCoroutine("EndSpakeBackDJ");
                }
            }

            if (_isCountTime)
            {
                if (gameIng)
                {
                    if (state.IsName("DJ"))
                    {
                        _noOperationTime += Time.deltaTime;
                        if (_noOperationTime >= _speakTime)
                        {
                            _noOperationTime = 0;
                            animator.SetBool("Speak", true);
                            int index;
                            // Retries until the index differs from the last one and, before the
                            // first bite, is not one of the two excluded lines. Before 11:00 the
                            // list has five lines, so three remain before eating and at least two
                            // of those differ from the last pick.
                            do
                            {
                                index = UnityEngine.Random.Range(0, _speakConfig.Count);
                            }
                            while (index == _soundIndex || ((_speakConfig[index] == "我还想吃哦，你呢" || _speakConfig[index] == "你吃饱了吗") && !_eated));
                            _soundIndex = index;
                            PlaySound("餐桌/奇奇/" + _speakConfig[index]);
                            // Each line has its own delay before the Speak flag clears; for
                            // example, 3f / 1.6f is 1.875 s and 25f / 24f * 2 is about 2.08 s.
                            switch (_speakConfig[index])
                            {
                                case "我们要多吃蔬菜哦":
                                    Invoke("StopSpeak", 3f / 1.6f);
                                    break;
                                case "我不挑食哦，你呢你呢":
                                    Invoke("StopSpeak", 4f / 1.6f);
                                    break;
                                case "你也要多吃哦":
                                    Invoke("StopSpeak", 35f / 24f);
                                    break;
                                case "我还想吃哦，你呢":
                                    Invoke("StopSpeak", 25f / 24f * 2);
                                    break;
                                case "你吃饱了吗":
                                    Invoke("StopSpeak", 25f / 24f);
                                    break;
                                case "我们吃哪个好呢":
                                    Invoke("StopSpeak", 3f / 1.6f);
                                    break;
                                case "我快要吃完啦！你也要加油哦":
                                    Invoke("StopSpeak", 4f / 1.6f);
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// When the app is paused mid-drag, the item is returned as if released, with no bite check.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            if (dragFood != null)
            {
                FoodDrag dt = dragFood.GetComponent<FoodDrag>();

                dragFood.transform.DOMove(dt.FP, 0.3f);
                dragFood.transform.DOScale(dt.scale, 0.3f).OnComplete(BackEnd);

                dragFood = null;
                animator.SetBool("ZZ", false);
                AddEvent();
            }
        }
    }

    void StopSpeak()
    {
        animator.SetBool("Speak", false);
    }

    /// <summary>
    /// Waits for the end line to finish, fades the particles out and starts speech recognition. The
    /// BGM is restarted only if recognition started and the BGM is not playing.
    /// </summary>
    IEnumerator EndSpakeBackDJ()
    {
        yield return new WaitForSeconds(GetSoundTotalTime("我把菜都吃光光啦！你呢你呢？吃完的话，我们就一起说：我吃饱啦！"));
        var tween = DOTween.To(() => number, x => number = x, 0, 1).SetEase(Ease.Linear);
        tween.OnUpdate(() =>
        {
            UpdateTween(number);
        });
        animator.SetBool("End", true);

        if (tableSpeech.StartSpeech() && !_bgm.isPlaying)
        {
            _bgm.Play();
        }
        animator.SetBool("TSY", true);
    }

    /// <summary>
    /// Public callback for a matching answer: ends recognition, then DoRight plays the reply and
    /// loads the main scene once the clip's length has elapsed.
    /// </summary>
    public void SpeakRight()
    {
        tableSpeech.EndSpeech(true);
        StartCoroutine("DoRight");
    }

    public IEnumerator DoRight()
    {
        animator.SetBool("End", false);
        animator.SetBool("TSY", false);
        PlaySound("餐桌/奇奇/耶！我们都吃饱喽！一起回客厅玩吧！");

        yield return new WaitForSeconds(GetSoundTotalTime("耶！我们都吃饱喽！一起回客厅玩吧！"));
        animator.SetBool("KX", false);
        animator.SetBool("End", true);
        Utility.LoadLevel("新主场景", "loading");
    }

    /// <summary>
    /// Public callback for a non-matching answer: ends recognition and clears the End and TSY
    /// flags, then DoWrong loads the main scene after the reply clip's length.
    /// </summary>
    public void SpeakWrong()
    {
        tableSpeech.EndSpeech(true);
        animator.SetBool("End", false);
        animator.SetBool("TSY", false);

        PlaySound("餐桌/奇奇/哈哈，你还没有吃完吗？加油哦，我先回客厅等你啦！");
        StartCoroutine("DoWrong");
    }

    IEnumerator DoWrong()
    {
        yield return new WaitForSeconds(GetSoundTotalTime("哈哈，你还没有吃完吗？加油哦，我先回客厅等你啦！"));
        animator.SetBool("KX", false);
        animator.SetBool("End", true);
        Utility.LoadLevel("新主场景", "loading");
    }

    /// <summary>
    /// Plays path after time seconds; PlaySound stops it if another line starts first.
    /// </summary>
    IEnumerator DelayPlaySound(string path, float time)
    {
        yield return new WaitForSeconds(time);
        Debug.Log("执行");
        PlaySound(path);
    }

    /// <summary>
    /// Only the last path segment is used as the asset name, so "餐桌/奇奇/咀嚼" plays "咀嚼". Any pending
    /// delayed line and the current voice are stopped before the new one starts.
    /// </summary>
    void PlaySound(string path)
    {
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
        }
        if (_sound != null)
        {
            SoundManager.Main.RemoveSound(_sound);
        }
        string[] parts = path.Split('/');
        _sound = SoundManager.Main.PlayFromAssetbundle(parts[parts.Length - 1], true);
    }

    /// <summary>
    /// Effect sounds share one AudioSource, so a new effect cuts off the previous one but leaves
    /// voice lines playing.
    /// </summary>
    void PlayEffectSound(string name)
    {
        AudioClip clip = AssetBundleLoader.Load<AudioClip>(name);
        _as.clip = clip;
        _as.Play();
    }

    /// <summary>
    /// Returns the clip length in seconds. name must be the bare clip name in the bundle, without
    /// the path used by PlaySound.
    /// </summary>
    float GetSoundTotalTime(string name)
    {
        AudioClip clip = AssetBundleLoader.Load<AudioClip>(name);
        return clip.length;
    }
}
#region
/// <summary>
/// Copies touGuge's position and rotation onto touTest in LateUpdate, after animation has been
/// applied for the frame. The scale is multiplied by test, so a scale of (1,1,1) with test 1.2
/// gives (1.2,1.2,1.2).
/// </summary>
public class KiKitou : MonoBehaviour
{
    public GameObject touTest;
    public GameObject touGuge;
    public float test;
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }
    void LateUpdate()
    {


        touTest.transform.position = touGuge.transform.position;
        touTest.transform.rotation = touGuge.transform.rotation;
        touTest.transform.localScale = touGuge.transform.localScale * test;
    }
}
#endregion
