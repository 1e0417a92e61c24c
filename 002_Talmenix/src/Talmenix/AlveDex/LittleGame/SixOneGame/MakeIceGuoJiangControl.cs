/*
 * Runs four rounds over the trans_Wan transforms. Each round brings the next entry in, then shows
 * the juice, GuoPian and XiGuan panels one after another, and each successful drop spawns 3D
 * objects under the current entry. Control passes through tween completions: a juice drop plays
 * the bottle animation and then HideUIGuoJiang, which opens the GuoPian panel; a GuoPian drop
 * opens the XiGuan panel; a XiGuan drop ends in OnJudgeCurrentStep, which starts the next round
 * or, after the fourth, lays all four out on display. The scroll lists call an OnSwitch...Type
 * method first, and the index it stores is read by the later drag-end and success calls, so that
 * order must hold.
 */
using DG.Tweening;
using UnityEngine;
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceGuoJiangControl : SOMonoSingleton<MakeIceGuoJiangControl>
    {
        public GameObject[] guojiangEffect;
        public GameObject showEffect;
        public GameObject UIMask;
        /// <summary>
        /// There is one entry per round and _wanIndex picks the current one; OnShowAll and
        /// OnJudgeCurrentStep assume exactly four, indices 0 to 3.
        /// </summary>
        public Transform[] trans_Wan = new Transform[4];
        public Transform wanInitPoint;
        public Transform WanOutPoint;
        public Transform wanEndPoint;
        public Transform juiceBattle;
        public Animator battleAnimator;
        public SkinnedMeshRenderer skinMeshRender;
        public Transform juiceEndPoint;
        public Transform juiceOutPoint;
        public Transform UIInitPoint;
        public GameObject objUI_GuoJiang;
        public GameObject GuoJiang;
        public GameObject objUI_GuoPian;
        public GameObject objUI_ZhuangShi;
        public GameObject battle;
        public MeshRenderer uiBattleRender;
        /// <summary>
        /// Set by OnSwitchJuiceType at drag start and read again on a successful drop, where it
        /// picks the effect prefab and, through OnPutJuiceSuccess, the GuoJiang texture.
        /// </summary>
        private int juiceIndex;
        /// <summary>
        /// Parent of battle before a drag began; OnEndDragJuice restores it.
        /// </summary>
        private Transform _oriParentJuice;
        public GameObject[] objGuoPianUIModels;
        public Transform[] guoPianInitPoints;
 /// <summary>
 /// Stays true until the first InitGuoJiangData, so only the first StartGuoJiang waits for the
 /// camera turn.
 /// </summary>
 public bool isFirstTime = true;
        /// <summary>
        /// Starts at -1 so the first InitGuoJiangData raises it to 0. It counts rounds 0 to 3, and
        /// a value of 4 stops further rounds.
        /// </summary>
        private int _wanIndex = -1;
        /// <summary>
        /// Tints for the six JuiceType cases, in order; OnSwitchJuiceType applies the same one to
        /// both the 3D and UI renderers.
        /// </summary>
        private Color _color1 = Color.green;
        private Color _color2 = Color.red;
        private Color32 _color3 = new Color32(225, 162, 162, 1);
        private Color _color4 = Color.yellow;
        private Color32 _color5 = new Color32(122, 67, 238, 1);
        private Color32 _color6 = new Color32(240, 198, 60, 1);
        /// <summary>
        /// Durations in seconds: entry move, wait while the bottle rotates, bottle exit, and panel
        /// slide-out.
        /// </summary>
        private float _inTime = 0.5f;
        private float _rotateTime = 1.2f;
        private float _bottleOutTime = 0.8f;
        private float _uiGuoOutTime = 0.6f;
        
        /// <summary>
        /// Indexed by the index argument of OnPlayBottlePull, so it needs one texture for each of
        /// the six juice indices.
        /// </summary>
        public Texture2D[] guojiangTex2dD = new Texture2D[6];
        /// <summary>
        /// Prefabs indexed by _GuoPianTypeIndex, 0 to 9.
        /// </summary>
        public GameObject[] GuoPians = new GameObject[10];
        public Transform[] GuoEndPoint = new Transform[11];
        private int _GuoPianTypeIndex;
        private Transform _oriParentPian;
        public GameObject[] xiguanUIModels;
        private Transform _oriParentXiGuan;
        private int _XiGuanTypeIndex;
        public GameObject[] XiGuan = new GameObject[5];
        /// <summary>
        /// Display targets for OnShowAll, one for each trans_Wan entry.
        /// </summary>
        public Transform[] ShowPoint = new Transform[4];

        /// <summary>
        /// 判断刨冰完成情况
        /// </summary>
        void OnJudgeCurrentStep()
        {
            // A value of 3 means the fourth round has just finished its XiGuan step. Otherwise the
            // current entry slides to WanOutPoint over 1 s, and the next round starts only when
            // that move ends.
            if (_wanIndex == 3)
            {
                Debug.Log("刨冰环节结束！");
                OnShowAll();
            }
            else
            {
                trans_Wan[_wanIndex].DOMove(WanOutPoint.position, 1).OnComplete(() =>
                {
                    //碗需退出相机视图边界
                    //进入下一个刨冰环节   
                    StartGuoJiang();
                });
            }
        }

        /// <summary>
        /// 展示全部
        /// </summary>
        void OnShowAll()
        {
            // Switches the view from UpCamera to ShowCamera before the entries move to their
            // display points.
            UIMask.SetActive(true);
            MakeIceCameraManager.Ins.ShowCamera.gameObject.SetActive(true);
            MakeIceCameraManager.Ins.UpCamera.gameObject.SetActive(false);
            for (int i = 0; i < 4; i++)
            {
                // A zero-duration tween, so the half scale applies at once.
                trans_Wan[i].DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0);
                // Only the last move gets a completion handler. All four moves take 0.5 s, so
                // showEffect appears when they all arrive together.
                if (i == 3)
                {
                    trans_Wan[i].DOMove(ShowPoint[i].position, .5f).OnComplete(() =>
                     {
                         Debug.Log("全部展示结束！");
                         showEffect.SetActive(true);
                     });
                }
                else
                {
                    trans_Wan[i].DOMove(ShowPoint[i].position, .5f);
                }
            }
        }
        public void StartGuoJiang()
        {
            // On the first round the camera glides to OthersCamera, and InitGuoJiangData runs from
            // that turn's completion. Later rounds start at once, since the camera is already in
            // place.
            if(isFirstTime)
            {
                MakeIceCameraManager.Ins.TurnToOthersCamera(InitGuoJiangData);
            }else
            {
                InitGuoJiangData();
            }  
        }

        /// <summary>
        /// 游戏开始时初始化数据
        /// </summary>
        public void InitGuoJiangData()
        {
             isFirstTime = false;         
            // Example: -1 becomes 0 on the first call, and 3 becomes 4 on a fifth call. Index 4
            // lies outside trans_Wan, so the method returns before it touches the array.
            _wanIndex++;
            if (_wanIndex == 4)
            {
                return;
            }
            // The juice panel appears only after the entry reaches wanEndPoint, which takes
            // _inTime (0.5 s).
            trans_Wan[_wanIndex].gameObject.SetActive(true);
            //碗入场
            trans_Wan[_wanIndex].DOMove(wanEndPoint.position, _inTime).OnComplete(() =>
            {
                Debug.Log("UI出现");
                ShowUIGuoJiang();

            });
            Debug.Log("第" + _wanIndex + "个碗");
        }

        /// <summary>
        /// 判断果酱种类
        /// </summary>
        /// <param name="type">果酱类型</param>
        /// <returns></returns>
        public int OnSwitchJuiceType(JuiceType type)
        {
            // Each case tints the 3D bottle and the UI renderer with the same colour and records
            // index 0 to 5. An unknown type only logs, so juiceIndex keeps its previous value, and
            // that value is returned.
            switch (type)
            {
                case JuiceType.果汁1:
                    //在3D模型上切换果汁颜色
                    skinMeshRender.material.SetColor("_Color", _color1);
                    //在Ui上切换果汁颜色
                    uiBattleRender.material.SetColor("_Color", _color1);
                    juiceIndex = 0;
                    break;
                case JuiceType.果汁2:
                    skinMeshRender.material.SetColor("_Color", _color2);
                    uiBattleRender.material.SetColor("_Color", _color2);
                    juiceIndex = 1;
                    break;
                case JuiceType.果汁3:
                    skinMeshRender.material.SetColor("_Color", _color3);
                    uiBattleRender.material.SetColor("_Color", _color3);
                    juiceIndex = 2;
                    break;
                case JuiceType.果汁4:
                    skinMeshRender.material.SetColor("_Color", _color4);
                    uiBattleRender.material.SetColor("_Color", _color4);
                    juiceIndex = 3;
                    break;
                case JuiceType.果汁5:
                    skinMeshRender.material.SetColor("_Color", _color5);
                    uiBattleRender.material.SetColor("_Color", _color5);
                    juiceIndex = 4;
                    break;
                case JuiceType.果汁6:
                    skinMeshRender.material.SetColor("_Color", _color6);
                    uiBattleRender.material.SetColor("_Color", _color6);
                    juiceIndex = 5;
                    break;
                default:
                    Debug.Log("juiceType is ERROR !!!!");
                    break;
            }
            return juiceIndex;
        }

        /// <summary>
        /// 开始拖动果酱
        /// </summary>
        /// <param name="transParent">models的父物体</param>
        public void OnStartDragJuice(Transform transParent)
        {
            // Remembers the current parent so that OnEndDragJuice can put battle back.
            _oriParentJuice = battle.transform.parent;
            Debug.Log("实例化出3D model");
            battle.SetActive(true);
            // Parented under the dragged icon so it follows the pointer. The fixed offset is in
            // the icon's local space.
            battle.transform.parent = transParent;
            battle.transform.localPosition = new Vector3(-8.5f, -61f, -20f);
        }    
        /// <summary>
        /// 结束拖动果酱
        /// </summary>
        public void OnEndDragJuice()
        {  
             battle.transform.parent = _oriParentJuice;
             // Resets the scale to 700 on every axis at once, with a zero-duration tween, before
             // hiding, so the next drag starts from that size.
             battle.transform.DOScale(700, 0);
             battle.SetActive(false);
        }
        /// <summary>
        /// 果酱成功放入碗中
        /// </summary>
        public void OnPutJuiceSuccess()
        {
            Debug.Log("获取当前果酱Index值为 ： " + juiceIndex);
            // juiceBattle is a separate object from the dragged battle. It is placed at
            // juiceEndPoint and animated here, while battle is hidden by the drag-end call that
            // follows the success call.
            juiceBattle.position = juiceEndPoint.position;
            juiceBattle.gameObject.SetActive(true);
            OnPlayBottlePull(juiceIndex);
        }
        /// <summary>
        /// 播放果酱入碗过程
        /// </summary>
        /// <param name="index"></param>
        public void OnPlayBottlePull(int index)
        {
            battleAnimator.SetTrigger("triggerRotate");
            // A DOMove to the current position serves as a timer. Nothing moves, and the
            // completion fires after 0.75 s while the triggerRotate animation plays.
            transform.DOMove(transform.position, .75f).OnComplete(() =>
            {
                // The effect prefab is chosen by juiceIndex and the texture by index.
                // OnPutJuiceSuccess passes juiceIndex, so the two match.
                var objEffect = Instantiate(guojiangEffect[juiceIndex]);
                FlowerUtility.SetLayer(objEffect, 9, true, true);
                objEffect.transform.parent = trans_Wan[_wanIndex];
                objEffect.transform.localPosition = Vector3.zero;
                // Fixed local offset inside the current trans_Wan entry where the GuoJiang copy
                // sits.
                var posEndPoint = new Vector3(0.0079f, 0.113f, 0.0035f);

                var tmp = Instantiate(GuoJiang);
                FlowerUtility.SetLayer(tmp, 9, true, true);
                tmp.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", guojiangTex2dD[index]);
                tmp.transform.SetParent(trans_Wan[_wanIndex]);
                tmp.transform.localPosition = posEndPoint;
                // A second timer of _rotateTime (1.2 s) keeps the effect alive. The bottle then
                // leaves over _bottleOutTime (0.8 s), and the juice panel hides. From the drop
                // this takes about 0.75 + 1.2 + 0.8 = 2.75 s before the slide-out begins.
                transform.DOMove(transform.position, _rotateTime).OnComplete(() =>
                {          
                Destroy(objEffect);
                juiceBattle.DOMove(juiceOutPoint.position, _bottleOutTime).OnComplete(() =>
                 {
                     HideUIGuoJiang();
                 });
                });
            });            
        }
        /// <summary>
        /// 判断当前是什么果片，开始拖动果片时调用
        /// </summary>
        /// <param name="type">果片类型</param>
        /// <returns>当前果片类型索引</returns>
        public int OnSwitchPianType(GuoPianType type)
        {
            // Maps the ten GuoPianType cases to 0 to 9. An unknown type logs and keeps the
            // previous _GuoPianTypeIndex, and that value is returned.
            switch (type)
            {
                case GuoPianType.果片01:
                    _GuoPianTypeIndex = 0;
                    break;
                case GuoPianType.果片02:
                    _GuoPianTypeIndex = 1;
                    break;
                case GuoPianType.果片03:
                    _GuoPianTypeIndex = 2;
                    break;
                case GuoPianType.果片04:
                    _GuoPianTypeIndex = 3;
                    break;
                case GuoPianType.果片05:
                    _GuoPianTypeIndex = 4;
                    break;
                case GuoPianType.果片06:
                    _GuoPianTypeIndex = 5;
                    break;
                case GuoPianType.果片07:
                    _GuoPianTypeIndex = 6;
                    break;
                case GuoPianType.果片08:
                    _GuoPianTypeIndex = 7;
                    break;
                case GuoPianType.果片09:
                    _GuoPianTypeIndex = 8;
                    break;
                case GuoPianType.果片10:
                    _GuoPianTypeIndex = 9;
                    break;
                default:
                    Debug.Log("ERROR!!!!!!!!!!!!!");
                    break;
            }
            return _GuoPianTypeIndex;
        }
        /// <summary>
        /// 开始拖动果片
        /// </summary>
        /// <param name="transParent">父物体</param>
        public void StartDragPian(Transform transParent)
        {
            // Relies on OnSwitchPianType having set _GuoPianTypeIndex just before. The model is
            // parented under the icon with a local z of -30.
            _oriParentPian = objGuoPianUIModels[_GuoPianTypeIndex].transform.parent;

            objGuoPianUIModels[_GuoPianTypeIndex].SetActive(true);
            objGuoPianUIModels[_GuoPianTypeIndex].transform.parent = transParent;
            objGuoPianUIModels[_GuoPianTypeIndex].transform.localPosition = new Vector3(0, 0, -30);
        }
        /// <summary>
        /// 结束拖动果片
        /// </summary>
        public void EndDragPian()
        {
            // Returns the model to its saved parent, resets its scale to 1 at once and hides it.
            objGuoPianUIModels[_GuoPianTypeIndex].transform.parent = _oriParentPian;
            objGuoPianUIModels[_GuoPianTypeIndex].transform.DOScale(1, 0);
            objGuoPianUIModels[_GuoPianTypeIndex].SetActive(false);
        }/// <summary>
         /// 果片成功放置
         /// </summary>
        public void OnPutPianSuccess(GuoPianType type)
        {
            int childCount = guoPianInitPoints[_GuoPianTypeIndex].childCount;
            // One GuoPians copy is spawned for each child of the matching guoPianInitPoints
            // transform, so that child layout sets how many pieces appear and where they go.
            foreach (Transform t in guoPianInitPoints[_GuoPianTypeIndex])
            {
                var pian = Instantiate(GuoPians[_GuoPianTypeIndex]);
                FlowerUtility.SetLayer(pian, 9, true, true);
                // Parenting comes before the world position and rotation are copied from the
                // child, so each piece keeps that world pose and then moves with the trans_Wan
                // entry.
                pian.transform.parent = trans_Wan[_wanIndex];
                pian.transform.position = t.position;
                pian.transform.rotation = t.rotation;
            }
            // Timer: the GuoPian panel slides out after 0.5 s, and its completion shows the XiGuan
            // panel.
            transform.DOMove(transform.position, .5f).OnComplete(() =>
            {
                HideUIGuoPian();
            });
        }
        /// <summary>
        /// 判断当前是什么吸管
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int OnSwitchXiGuanType(XiGuanType type)
        {
            // Maps the five XiGuanType cases to 0 to 4. An unknown type logs and returns the
            // previous _XiGuanTypeIndex.
            switch (type)
            {
                case XiGuanType.吸管1:
                    _XiGuanTypeIndex = 0;
                    break;
                case XiGuanType.吸管2:
                    _XiGuanTypeIndex = 1;
                    break;
                case XiGuanType.吸管3:
                    _XiGuanTypeIndex = 2;
                    break;
                case XiGuanType.吸管4:
                    _XiGuanTypeIndex = 3;
                    break;
                case XiGuanType.吸管5:
                    _XiGuanTypeIndex = 4;
                    break;
                default:
                    Debug.Log("ERROR!!!!!!!!!!!");
                    break;
            }
            return _XiGuanTypeIndex;
        }
        /// <summary>
        /// 开始拖动吸管
        /// </summary>
        /// <param name="transParent"></param>
        public void OnStartDragXiGuan(Transform transParent)
        {
            // Relies on OnSwitchXiGuanType having set _XiGuanTypeIndex; the same index is used by
            // the end-drag and success calls.
            _oriParentXiGuan = xiguanUIModels[_XiGuanTypeIndex].transform.parent;
            xiguanUIModels[_XiGuanTypeIndex].SetActive(true);
            xiguanUIModels[_XiGuanTypeIndex].transform.parent = transParent;
            xiguanUIModels[_XiGuanTypeIndex].transform.localPosition = new Vector3(-12, -68, -40);
        }
        /// <summary>
        /// 结束拖动吸管
        /// </summary>
        public void OnEndDragXiGuan()
        {
            xiguanUIModels[_XiGuanTypeIndex].transform.parent = _oriParentXiGuan;
            // Scale is set back to 0.8 directly instead of through a tween.
            xiguanUIModels[_XiGuanTypeIndex].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            xiguanUIModels[_XiGuanTypeIndex].SetActive(false);
        }
        /// <summary>
        /// 吸管成功放置
        /// </summary>
        public void OnPutXiGuanSuccess()
        {
            //实例化吸管
            var stramTmp = Instantiate(XiGuan[_XiGuanTypeIndex]);
            FlowerUtility.SetLayer(stramTmp, 9, true, true);
            stramTmp.transform.parent = trans_Wan[_wanIndex];
            stramTmp.transform.localPosition = new Vector3(0.0329f, 0.0431f, -0.029f);
            // Rotate adds to the instance's current rotation in local space; it does not replace
            // it.
            stramTmp.transform.Rotate(new Vector3(0f, 180f, 19.876f));
            // After 0.5 s the XiGuan panel slides out, and that completion calls
            // OnJudgeCurrentStep to end the round.
            transform.DOMove(transform.position, .5f).OnComplete(() =>
            {
                 HideUIXiGuan();
            });
        }

        /// <summary>
        /// 显示果酱UI
        /// </summary>
        public void ShowUIGuoJiang()
        {
            objUI_GuoJiang.SetActive(true);   
        }
        /// <summary>
        /// 隐藏果酱UI
        /// </summary>
        public void HideUIGuoJiang()
        {
            // Slides the panel 300 units to the right in local space over _uiGuoOutTime (0.6 s),
            // then deactivates it and opens the GuoPian panel.
            objUI_GuoJiang.transform.DOLocalMoveX(objUI_GuoJiang.transform.localPosition.x + 300, _uiGuoOutTime).OnComplete(() =>
            {
                objUI_GuoJiang.SetActive(false);
                Debug.Log("弹出果片栏");
                ShowUIGuoPian();
            });
        }
        /// <summary>
        /// 显示果片UI
        /// </summary>
        public void ShowUIGuoPian()
        {
            objUI_GuoPian.SetActive(true);
        }
        /// <summary>
        /// 隐藏果片UI
        /// </summary>
        public void HideUIGuoPian()
        {
            objUI_GuoPian.transform.DOLocalMoveX(objUI_GuoPian.transform.localPosition.x + 300, _uiGuoOutTime).OnComplete(() =>
            {
                objUI_GuoPian.SetActive(false);
                ShowUIXiGuan();
            });
        }
        /// <summary>
        /// 显示吸管UI
        /// </summary>
        public void ShowUIXiGuan()
        {
            Debug.Log("显示吸管UI");
            // objUI_ZhuangShi is the panel that HideUIXiGuan slides away.
            objUI_ZhuangShi.SetActive(true);
        }
        /// <summary>
        /// 隐藏吸管UI
        /// </summary>
        public void HideUIXiGuan()
        {
            // Last panel of a round. Its completion hands control to OnJudgeCurrentStep.
            objUI_ZhuangShi.transform.DOLocalMoveX(objUI_ZhuangShi.transform.localPosition.x + 300, _uiGuoOutTime).OnComplete(() =>
            {
                objUI_ZhuangShi.SetActive(false);
                Debug.Log("第一份刨冰完成，接下来添加拖动刨冰进盘子");
                OnJudgeCurrentStep();
            });
        }
    }
}
