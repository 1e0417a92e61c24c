/*
 * Moves one customer NPC at a time along four curve paths: arrival, walking to the counter,
 * walking to the eating spot, and exit. Init has to run before Spawn so that the three customer
 * prefabs exist. Spawn then cycles through them and starts the arrival path. Each move call points
 * a path's animateObject at the current customer, plays the path and sets the Animator's "walk"
 * flag. The matching finish handler clears "walk" and sets isMoveEnd, which callers poll through
 * NpcIsMoveEnd. When the arrival path finishes, the scene advances to its next state instead, and
 * the exit handler destroys the customer object.
 */
using Talmenix.PathCreator;
using UnityEngine;

namespace IceCream
{
    public class CustomerMgr : Talmenix.Alvedex.Singleton<CustomerMgr>
    {
        [SerializeField]
        private CurvePathAnimator pathAnimator;
        [SerializeField]
        private CurvePathAnimator pathAnimator_exit;
        [SerializeField]
        private CurvePathAnimator pathAnimator_gobuy;
        [SerializeField]
        private CurvePathAnimator pathAnimator_eat;

        [HideInInspector]
        public GameObject customer;

        /// <summary>
        /// Set to false when the go-buy, eat or exit path starts, and set to true by those paths'
        /// finish handlers. The arrival path never changes it.
        /// </summary>
        private bool isMoveEnd = false;
        /// <summary>
        /// Starts at -1 so that the first Spawn increments it to 0 and uses the first prefab.
        /// </summary>
        private int currentCustomerIdx = -1;

        /// <summary>
        /// Has three slots, which Init fills. The length check in Spawn therefore always passes.
        /// </summary>
        private GameObject[] customerPrefabs = new GameObject[3];
        public bool isPlaying = false;

        protected override void Awake()
        {
            base.Awake();
            // These handlers are attached here and detached in OnDestroy before the base cleanup
            // runs.
            pathAnimator.AnimationFinishedEvent += OnCustomerStop;
            pathAnimator_exit.AnimationFinishedEvent += OnCustomerExitStop;
            pathAnimator_gobuy.AnimationFinishedEvent += OnCustomerGoBuyStop;
            pathAnimator_eat.AnimationFinishedEvent += OnCustomerGoEatStop;
        }

        // Update is called once per frame
        void Update()
        {

            SetNpcRotation();
        }
        //设置NPC旋转
        public void SetNpcRotation()
        {
            // The rotation is reset every frame only while a move is still in progress and the
            // scene is in its eating state.
            if (isMoveEnd == false)
            {
                if (Talmenix.Alvedex.Singleton<IceSceneManage>.Instance.sceneState == IceCreamSceneState.eatting)
                {
                    customer.transform.localRotation = Quaternion.Euler(Vector3.zero);
                }
            }
        }

        //重载OnDestroy
        protected override void OnDestroy()
        {
            pathAnimator.AnimationFinishedEvent -= OnCustomerStop;
            pathAnimator_exit.AnimationFinishedEvent -= OnCustomerExitStop;
            pathAnimator_gobuy.AnimationFinishedEvent -= OnCustomerGoBuyStop;
            pathAnimator_eat.AnimationFinishedEvent -= OnCustomerGoEatStop;
            base.OnDestroy();
        }


        //剧情部分所有NPC停止以后调用该方法跳转场景场景游戏状态
        private void OnCustomerStop()
        {
            // The scene advances before the null check, so it moves on even when no customer
            // exists.
            IceSceneManage.Instance.GoToNextState();
            DebugBuild.Log("On customer stop");
            //停止走路动画


            if (customer != null)
            {
                customer.GetComponent<Animator>().SetBool("walk", false);

            }
        }
        //退出场景NPC停止以后调用该方法销毁npc
        private void OnCustomerExitStop()
        {
            isMoveEnd = true;
            customer.transform.localRotation = Quaternion.Euler(Vector3.zero);
            if (pathAnimator_exit.animateObject != null)
            {
                // The exit path's animateObject is the customer's transform, so this destroys the
                // customer. After that, Unity's null comparison on customer is true, and the move
                // methods return early.
                Destroy(pathAnimator_exit.animateObject.gameObject);
            }
        }
        //NPC走到柜台后趋向方法
        private void OnCustomerGoBuyStop()
        {
            isMoveEnd = true;
            if (customer != null)
            {
                customer.GetComponent<Animator>().SetBool("walk", false);
            }
        }
        //NPC走到吃冰淇淋点后趋向方法
        private void OnCustomerGoEatStop()
        {
            isMoveEnd = true;
            if (customer != null)
            {
                customer.GetComponent<Animator>().SetBool("walk", false);
            }
        }

        public void Spawn()
        {
            if (customerPrefabs == null || customerPrefabs.Length == 0)
                return;

            // Worked example: the index goes -1 → 0, 1, 2, then reaches 3, equals the length and
            // wraps to 0.
            currentCustomerIdx++;
            if (currentCustomerIdx == customerPrefabs.Length)
            {
                currentCustomerIdx = 0;
            }
            customer = GameObject.Instantiate(customerPrefabs[currentCustomerIdx]);
            // Copying the prefab's name drops the "(Clone)" suffix that Instantiate adds.
            customer.name = customerPrefabs[currentCustomerIdx].name;
            //目标对象（要移动的对象）
            pathAnimator.animateObject = customer.transform;
            // When this arrival path ends, OnCustomerStop runs and moves the scene to its next
            // state.
            pathAnimator.Play();
            //播放跑步动画
            customer.GetComponent<Animator>().SetBool("walk", true);
            // Every move resets "stand_range" to 0 together with setting "walk", so no idle
            // variant overrides the walk.
            customer.GetComponent<Animator>().SetInteger("stand_range", 0);
            Talmenix.Alvedex.Singleton<SceneAudioManage>.Instance.PlayVoiceForDescription("欢迎光临.");

            SoundController.PlayYinXiao("音效/冰淇淋/", "228顾客进门", 0, true);
        }

        public void Init()
        {
            // All three prefabs are loaded through the scene manager's asset loader under fixed
            // names.
            customerPrefabs[0] = Talmenix.Alvedex.Singleton<IceSceneManage>.Instance.LoadAsset<GameObject>("NpcItem1");
            customerPrefabs[1] = Talmenix.Alvedex.Singleton<IceSceneManage>.Instance.LoadAsset<GameObject>("NpcItem2");
            customerPrefabs[2] = Talmenix.Alvedex.Singleton<IceSceneManage>.Instance.LoadAsset<GameObject>("NpcItem3");
        }
        //冰淇淋NPC退出设置
        public void CustomerExit()
        {
            if (customer == null)
            {
                return;
            }
            // Clearing the flag makes NpcIsMoveEnd report false until OnCustomerExitStop runs.
            isMoveEnd = false;
            pathAnimator_exit.animateObject = customer.transform;
            pathAnimator_exit.Play();
            customer.GetComponent<Animator>().SetBool("walk", true);
            customer.GetComponent<Animator>().SetInteger("stand_range", 0);
        }

        //冰淇淋NPC走向购买设置
        public void CustomerGoBuy()
        {
            if (customer == null)
            {
                return;
            }
            // The go-buy and eat moves below follow the same pattern as exit, each with its own
            // path and finish handler.
            isMoveEnd = false;
            pathAnimator_gobuy.animateObject = customer.transform;
            pathAnimator_gobuy.Play();
            customer.GetComponent<Animator>().SetBool("walk", true);
            customer.GetComponent<Animator>().SetInteger("stand_range", 0);
        }

        public void CustomerGoEat()
        {
            if (customer == null)
            {
                return;
            }
            isMoveEnd = false;
            pathAnimator_eat.animateObject = customer.transform;
            pathAnimator_eat.Play();
            customer.GetComponent<Animator>().SetBool("walk", true);
            customer.GetComponent<Animator>().SetInteger("stand_range", 0);
        }

        public bool NpcIsMoveEnd()
        {
            return isMoveEnd;
        }

        public void SetLikeRangeIndex(bool isResult)
        {
            if (isResult == true)
            {
                // With integer arguments the upper bound is exclusive, so this always sets 2. A
                // false result sets 100.
                customer.GetComponent<Animator>().SetInteger("like_index", Random.Range(2, 3));
            }
            else
            {
                customer.GetComponent<Animator>().SetInteger("like_index", 100);
            }
        }
        //播放NPC相应动画
        public void PlayNpcAnimationToName(string str_name, bool isNeedState)
        {
            customer.GetComponent<Animator>().SetInteger("stand_range", 0);
            // The state is played by name directly. isPlaying is only ever set to true inside this
            // class.
            customer.GetComponent<Animator>().Play(str_name);
            if (isNeedState == true)
            {
                isPlaying = true;
            }
        }
        //播放NPC语音
        public void PlayNpcAudio(string audioName)
        {
            SoundController.PlayYinXiao("IceCream/顾客语音/", audioName, 0, true);
        }
        //获取当前动画的播放百分比
        public float GetNpcAnimatorNormalizedTime()
        {
            // This reads the normalized time of layer 0's current state. The whole-number part
            // counts completed loops, so 1.5 means one full loop plus half.
            return customer.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime;
        }
        //展示吃冰淇淋动画特效
        public void ShowEatEffect()
        {
            // The eat effect is delegated to the NpcFuxiangPos component on the customer.
            customer.GetComponent<NpcFuxiangPos>().ShowEatEffect();
        }
        //关闭吃冰淇淋动画特效
        public void CloseEatEffect()
        {
            customer.GetComponent<NpcFuxiangPos>().DestroyEatEffect();
        }

        //获取顾客序列
        public int GetCurrentCustomerIdx()
        {
            // Returns -1 before the first Spawn; afterwards it is the index of the last spawned
            // prefab.
            return currentCustomerIdx;
        }

    }
}
