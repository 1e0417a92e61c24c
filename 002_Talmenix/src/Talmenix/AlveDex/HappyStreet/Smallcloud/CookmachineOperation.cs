/*
 * Drives the pot stirring step of the ginger tea scene. Circular drags around the pot's screen
 * position add up as a rotation count that fills a radial image, shifts the water colour and
 * switches the boiling effects and loop sounds at one, five and seven turns. A timed path in
 * Update, enabled through OpenBoilTime, runs a similar sequence with elapsed seconds instead of
 * turns. Both paths share _changemature and completeRotate, so the texture swap and the finish are
 * guarded by the same flags. The finish then asks MakegingerteaControl to move to the 完成 step
 * after a voice clip.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class CookmachineOperation : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public bool OpenBoilTime
        {
            get;set;
        }

        [Header("电磁炉特效")]
        public GameObject _eleStoveEffect;
        [Header("姜茶展示特效")]
        public GameObject _showTeaEffect;
        [Header("水沸腾特效")]
        public GameObject _boilingEffect;
        [Header("搅拌特效")]
        public GameObject _stirEffect;
        [Header("少量水沸腾")]
        public GameObject _abitBoilingEffect;
        [Header("水沸腾中")]
        public GameObject _mindleBoilingEffect;
        public GameObject _timeRotateSlider;

        private Image _timerotateImage;
        public GameObject _Rotateguide;

        public GameObject _Buttonguide;

        public Camera mainCamera;

        public Animator _machineAnimator;

        public Texture _RedbeanTex;
        public Texture _RedjujubeTex;
        public Texture _wolfberryTex;

        bool isclick;

        Vector2 startPos;
        float Anglecount;
        bool completeRotate;

        private float _boiltimer;

        private float _completAllTime;//加热完成时间

        private float _matureTime;//熟了的时间

        private bool _changemature;

        Material targetWaterMaterial;

        bool isDrag;//是否点击搅拌
        bool islongPress;//长按搅拌
        float timePressStart;

        float r, g, b;

        void Start()
        {
            // Every colour change in Update and OnDrag is written to this first material of the
            // water pot's renderer.
            targetWaterMaterial = Singleton<MakegingerteaControl>.Instance.waterPot.GetComponent<MeshRenderer>().materials[0];
            Anglecount = 0;
            _changemature = false;
            isDrag = false;
            _timerotateImage = _timeRotateSlider.transform.Find("fill").GetComponent<Image>();

        }

        /// <summary>
        /// Re-enables the pot's collider, guide and progress ring, and replaces loop GS1001005 with
        /// GS1001009_1, which OnDrag swaps again after the first full turn.
        /// </summary>
        public void Init()
        {
            GetComponent<BoxCollider>().enabled = true;
            _Rotateguide.SetActive(true);
            _timeRotateSlider.SetActive(true);

            SoundManager.Main.DestorySound("GS1001005");
            SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001009_1").SetLoop(true);

        }

        private void Update()
        {
            // OnDrag refreshes timePressStart on every move, so this fires once the pointer has
            // been still for 0.3 s, stopping the stir effect and its sound while the press may
            // still be held.
            if (isDrag && Time.time - timePressStart > 0.3f)
            {
                if (_stirEffect.activeSelf)
                {
                    _stirEffect.SetActive(false);
                    SoundManager.Main.DestorySound("GS1001008");
                }

            }



            if (OpenBoilTime)
            {
                // The colour lerps over 10 s from (0.45, 0.84, 0.86) to (0.85, 0.81, 0.43); at 5 s
                // red is 0.65, and because Mathf.Lerp clamps its factor, the end colour holds
                // after 10 s.
                _boiltimer += Time.deltaTime;

                r = Mathf.Lerp(0.45f, 0.85f, _boiltimer / 10f);
                g = Mathf.Lerp(0.84f, 0.81f, _boiltimer / 10f);
                b = Mathf.Lerp(0.86f, 0.43f, _boiltimer / 10f);
                targetWaterMaterial.SetColor("_Color", new Color(r, g, b, 0.8f));

                if (_boiltimer >= _completAllTime)
                {
                    // Clearing OpenBoilTime stops this block on later frames, and setting
                    // completeRotate makes OnDrag return at its guard.
                    OpenBoilTime = false;
                    completeRotate = true;
                    _showTeaEffect.SetActive(true);
                    _eleStoveEffect.SetActive(false);

                    _boilingEffect.SetActive(false);
                    GetComponent<BoxCollider>().enabled = false;

                    SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS1001008");
                    // The step change waits for the length of clip GS10009 plus 2 s, not for the
                    // clip played just above.
                    this.InvokeWaitForSeconds(()=> { Singleton<MakegingerteaControl>.Instance.ChangeGamestate(CookingStep.完成); }, SoundManager.Main.GetSoundLength("GS10009") + 2f);

                    Debug.LogError("完后");

                    _Rotateguide.SetActive(false);

                }
                //toMature
                else if (_boiltimer >= _matureTime && !_changemature)
                {
                    // _changemature is set at the end of this branch, so it runs once; OnDrag sets
                    // the same flag, so whichever path matures first stops the other from
                    // repeating the texture swap.
                    ChangeMature();

                    // The medium boil shows first and is replaced by the full boil 3 s later.
                    _mindleBoilingEffect.SetActive(true);
                    //少量的水滚了
                    this.InvokeWaitForSeconds(()=> {
                        _mindleBoilingEffect.SetActive(false);
                        _boilingEffect.SetActive(true);
                    } , 3f);
                    _changemature = true;
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Only a press on the object named 煮锅触发器 resets startPos; after a press elsewhere, the
            // next drag measures its angle from the last stored position.
            if (eventData.pointerCurrentRaycast.gameObject.name == "煮锅触发器")
            {
                _Rotateguide.SetActive(false);
                startPos = eventData.position;
            }



        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // isDrag is cleared here and by nothing else, so the effect is switched off at most
            // once per press.
            if (isDrag)
            {
                isDrag = false;
                _stirEffect.SetActive(false);
                SoundManager.Main.DestorySound("GS1001008");
            }

        }

        public void OnDrag(PointerEventData eventData)
        {
            // Drags are ignored during the 煮锅开启 step and after stirring or boiling has finished.
            if (Singleton<MakegingerteaControl>.Instance.currentStep == CookingStep.煮锅开启 || completeRotate) return;

            timePressStart = Time.time;
            isDrag = true;

            Vector3 origin = mainCamera.WorldToScreenPoint(transform.position);
            // The angle is measured at the pot's projected screen point, between the previous and
            // the current pointer position, so only motion around the pot counts.
            float angle = Vector3.Angle(((Vector3)eventData.position - origin).normalized, ((Vector3)startPos - origin).normalized);
            float angle2 = angle * 0.2f;
            // The yaw applied to the accessories target and the ginger is one fifth of the
            // measured angle, with its sign flipped when the cross product's z is positive.
            if (Vector3.Cross(startPos - (Vector2)origin, eventData.position - (Vector2)origin).z > 0)//顺时针
            {
                angle2 = -angle * 0.2f;
            }

            Singleton<SelectAccessories>.Instance.TargetPos.eulerAngles += new Vector3(0, angle2, 0);
            Singleton<MakegingerteaControl>.Instance._Ginger.transform.localEulerAngles += new Vector3(0, angle2, 0);

            // Both directions add to the count. Example: a 90° step rotates the ginger by 18° and
            // adds 90, so after 1260 the fill is 1260 / 2520 = 0.5 and the colour is halfway.
            Anglecount += Mathf.Abs(angle);
            _timerotateImage.fillAmount = Anglecount / (360f * 7);
            startPos = eventData.position;//记录前一个位置为开始位置。


            r = Mathf.Lerp(0.45f, 0.85f, Anglecount / (360f * 7));
            g = Mathf.Lerp(0.84f, 0.81f, Anglecount / (360f * 7));
            b = Mathf.Lerp(0.86f, 0.43f, Anglecount / (360f * 7));
            targetWaterMaterial.SetColor("_Color", new Color(r, g, b, 0.8f));

            if (!_stirEffect.activeSelf)
            {
                _stirEffect.SetActive(true);
                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001008").SetLoop(true);

            }

            // After one full turn the texture swap and medium boil run once; from five turns
            // (1800) the full boil starts, and the activeSelf check keeps the sound from
            // restarting on every later event.
            if (Anglecount >= 360f)
            {
                if (!_changemature)
                {
                    _abitBoilingEffect.SetActive(false);

                    SoundManager.Main.DestorySound("GS1001009_1");
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001009_2").SetLoop(true);

                    _mindleBoilingEffect.SetActive(true);
                    ChangeMature();
                    _changemature = true;
                }
                else if (Anglecount >= (360f * 5) && !_boilingEffect.activeSelf)
                {
                    _mindleBoilingEffect.SetActive(false);
                    _boilingEffect.SetActive(true);

                    SoundManager.Main.DestorySound("GS1001009_2");
                    SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001009_3").SetLoop(true);

                }
            }
            if (Anglecount >= (360f * 7))
            {
                _timeRotateSlider.SetActive(false);
                // Setting completeRotate makes later drag events return at the guard, so this
                // block runs once.
                completeRotate = true;
                _showTeaEffect.SetActive(true);
                _eleStoveEffect.SetActive(false);
                Singleton<MakegingerteaControl>.Instance._heatEffect.SetActive(false);
                _boilingEffect.SetActive(false);
                GetComponent<BoxCollider>().enabled = false;

                SoundManager.Main.DestorySound("GS1001005");
                SoundManager.Main.DestorySound("GS1001009_3");
                SoundManager.Main.PlayFromPrefab(SoundType.人声, "GS10009");
                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1001010");
                this.InvokeWaitForSeconds(()=> { Singleton<MakegingerteaControl>.Instance.ChangeGamestate(CookingStep.完成); }, SoundManager.Main.GetSoundLength("GS10009") + 2f);

                Debug.LogError("完后");

            }
        }

        private void ChangeMature()
        {
            Debug.LogError("变熟贴图");

            // Each added accessory is matched by name, including objects cloned once or twice; the
            // three matching kinds get their cooked texture on their first material, and any other
            // name is left unchanged.
            for (int i = 0; i < Singleton<SelectAccessories>.Instance._Addaccessories.Count; i++)
            {
                switch (Singleton<SelectAccessories>.Instance._Addaccessories[i].name)
                {
                    case "枸杞(Clone)":
                    case "枸杞(Clone)(Clone)":
                        Singleton<SelectAccessories>.Instance._Addaccessories[i].GetComponentInChildren<MeshRenderer>().materials[0].mainTexture = _wolfberryTex;
                        break;
                    case "红枣(Clone)":
                    case "红枣(Clone)(Clone)":
                        Singleton<SelectAccessories>.Instance._Addaccessories[i].GetComponentInChildren<MeshRenderer>().materials[0].mainTexture = _RedjujubeTex;
                        break;
                    case "红豆(Clone)":
                    case "红豆(Clone)(Clone)":
                        Singleton<SelectAccessories>.Instance._Addaccessories[i].GetComponentInChildren<MeshRenderer>().materials[0].mainTexture = _RedbeanTex;
                        break;
                    default:
                        break;
                }

            }
        }

    }
}
