/*
 * Runs the harvest step. A picked vegetable flies along a curve into a preset slot in the basket.
 * After the fourth one the harvest state exits; otherwise the camera moves to the next plot and
 * the basket slides in again. A reminder sound plays if the player idles for 20 seconds.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using Talmenix.Alvedex;
using Talmenix.Alvedex.RevolvingRestaurant;

namespace Talmenix.Farm
{
    public class BasketController : Singleton<BasketController>
    {
        /// <summary>
        /// Middle point of every vegetable's flight path.
        /// </summary>
        [Tooltip("采摘移动路径")]
        public Transform targetPos;
        [Tooltip("菜篮子出现位置")]
        public List<Transform> basketPos;
        public List<Transform> basketBallEnterPos;

        /// <summary>
        /// Vegetables collected in this session; they are destroyed when the controller is
        /// disabled.
        /// </summary>
        private List<GameObject> vegetableList = new List<GameObject>();
        /// <summary>
        /// Number collected so far. It is read as the slot index before being incremented, so slots
        /// 0–3 are used.
        /// </summary>
        private int count;

        /// <summary>
        /// Blocks a second vegetable while one is in flight. It is cleared shortly after the camera
        /// moves on, or when the harvest ends.
        /// </summary>
        [HideInInspector]
        public bool isShowPlant;
        [HideInInspector]
        public bool isAnimation = true;
        /// <summary>
        /// Next plot to harvest; ShowBasketBallWithIndex reads it before the camera callback
        /// increments it.
        /// </summary>
        [HideInInspector]
        public int showIndex;

        #region 草莓
        /// <summary>
        /// Per-plant basket slots; each slot's position, scale and rotation become the flown
        /// vegetable's final pose.
        /// </summary>
        public List<Transform> 草莓;
        public List<Transform> 南瓜;
        public List<Transform> 土豆;
        public List<Transform> 小麦;
        public List<Transform> 玉米;
        public List<Transform> 胡萝卜;
        public List<Transform> 葡萄;
        public List<Transform> 西瓜;
        public List<Transform> 西红柿;
        public List<Transform> 辣椒;

        private Vector3 OriginPos;

        public Transform 进入位置;

        private static Dictionary<string,int> fzf;
        #endregion

        /// <summary>
        /// Resets per-session state and starts the idle reminder each time the controller is
        /// enabled.
        /// </summary>
        void OnEnable( )
        {
            isShowPlant = false;
            vegetableList.Clear( );
            count = 0;
            ShowTip();
            showIndex = 0;
        }

        public void ShowBasketBallWithIndex( int index )
        {
            isAnimation = true;
            SoundManager.Main.PlayFromAssetbundle("017收获木架子");
            // From() makes the basket start at 进入位置 and tween back to its current local position.
            // Only when it arrives is the plant's collider enabled, so the plant cannot be picked
            // earlier.
            transform.DOLocalMove( 进入位置.localPosition, 1f).From().OnComplete( () =>
            {
                // Plot order differs from showIndex: index 0 enables the plant on plot 3.
                FarmTudiController.Instance.tudiItem[ChangePlantIndex(index)]._plant.GetComponent<Collider>().enabled = true;
                isAnimation = false;
            });
        }

        public void MoveCameraNext()
        {
            ShowBasketBallWithIndex( showIndex );
            // showIndex is incremented inside the callback passed to MoveCaiZhai.
            FarmCameraController.Instance.MoveCaiZhai(()=>{
                this.InvokeWaitForSeconds(()=>
                    {
                        isShowPlant=false;
                    },0.1f);
                showIndex += 1;
            }, showIndex, 1);
        }

        // Use this for initialization
        void Start( )
        {

        }
	
        // Update is called once per frame
        void Update( )
        {
	
        }

        void OnDisable( )
        {
            foreach ( GameObject o in vegetableList )
            {
				Destroy(o);
            }
            HideTip( );
        }

        void Tip( )
        {
            FarmSoundController.Instance.PlaySound( FarmSoundType.加油就差一点了 );
        }

        public void ShowTip( )
        {
            // Keeps a single pending reminder, so repeated calls neither restart the 20-second
            // timer nor stack sounds.
            if ( IsInvoking( "Tip" ) )
            {
                return;
            }
            Invoke( "Tip", 20f );
        }

        public void HideTip( )
        {
            CancelInvoke( "Tip" );
        }

        public void ShowVegetable( GameObject gameobject )
        {
            if ( BasketController.Instance.isShowPlant )
            {
                return;
            }
            BasketController.Instance.isShowPlant = true;
            vegetableList.Add( gameobject );
            // Three points: the current position, targetPos, and the slot filled in by
            // SetPathPosAndScale. DOPath flies a CatmullRom curve through them in 1 second.
            Vector3[] path = new Vector3[3];
            path[0] = gameobject.transform.position;
            path[1] = targetPos.position;
            // Must run before count++ because count picks the slot.
            SetPathPosAndScale( path, gameobject );
            count++;
            gameobject.transform.DOPath(path, 1f,PathType.CatmullRom, PathMode.Full3D, 10 ).SetEase(Ease.Linear,1f).OnComplete( () =>
                {
                    // The integer Random.Range excludes its maximum, so the result is 0 or 1, one
                    // for each sound.
                    switch (  Random.Range(0, 2) )
                    {
                        case 0:
                            SoundManager.Main.PlayFromAssetbundle("018收集农作物1");
                            break;
                        case 1:
                            SoundManager.Main.PlayFromAssetbundle("018收集农作物2");
                            break;
                    }
                    // Parented to the basket so it stays in place as the basket moves.
                    gameobject.transform.SetParent( transform );
                    this.InvokeWaitForSeconds( () =>
                        {
                            // count reaches 4 on the fourth vegetable, which ends the harvest;
                            // otherwise the reminder restarts and the next plot is shown.
                            if ( count >= 4 )
                            {
                                isShowPlant = false;
                                HarvestState.Instance.Exit( );
                            }
                            else
                            {
                                BasketController.Instance.ShowTip( );
                                BasketController.Instance.MoveCameraNext( );
                            }
                        }, 0.3f );
                } );
        }

        /// <summary>
        /// The slot list is chosen by the current plant name. Scale and rotation tween over 1.5
        /// seconds, outlasting the 1-second flight. 草莓 uses a fixed scale of 0.17 and no rotation.
        /// Any other name leaves path[2] at Vector3.zero and starts no tween.
        /// </summary>
        private void SetPathPosAndScale( Vector3[] path, GameObject gameobject )
        {
            switch ( FarmGameController.Instance.plantName )
            {
                case "草莓":
                    path[2] = 草莓[count].transform.position;
                    gameobject.transform.DOScale( Vector3.one * 0.17f, 1.5f );
                    break;
                case "南瓜":
                    path[2] = 南瓜[count].transform.position;
                    gameobject.transform.DOScale( 南瓜[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 南瓜[count].transform.rotation, 1.5f );
                    break;
                case "土豆":
                    path[2] = 土豆[count].transform.position;
                    gameobject.transform.DOScale( 土豆[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 土豆[count].transform.rotation, 1.5f );
                    break;
                case "小麦":
                    path[2] = 小麦[count].transform.position;
                    gameobject.transform.DOScale( 小麦[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 小麦[count].transform.rotation, 1.5f );
                    break;
                case "玉米":
                    path[2] = 玉米[count].transform.position;
                    gameobject.transform.DOScale( 玉米[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 玉米[count].transform.rotation, 1.5f );
                    break;
                case "胡萝卜":
                    path[2] = 胡萝卜[count].transform.position;
                    gameobject.transform.DOScale( 胡萝卜[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 胡萝卜[count].transform.rotation, 1.5f );
                    break;
                case "葡萄":
                    path[2] = 葡萄[count].transform.position;
                    gameobject.transform.DOScale( 葡萄[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 葡萄[count].transform.rotation, 1.5f );
                    break;
                case "西瓜":
                    path[2] = 西瓜[count].transform.position;
                    gameobject.transform.DOScale( 西瓜[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 西瓜[count].transform.rotation, 1.5f );
                    break;
                case "西红柿":
                    path[2] = 西红柿[count].transform.position;
                    gameobject.transform.DOScale( 西红柿[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 西红柿[count].transform.rotation, 1.5f );
                    break;
                case "辣椒":
                    path[2] = 辣椒[count].transform.position;
                    gameobject.transform.DOScale( 辣椒[count].transform.localScale, 1.5f );
                    gameobject.transform.DORotateQuaternion( 辣椒[count].transform.rotation, 1.5f );
                    break;
            }
        }     

        /// <summary>
        /// Maps step 0→3, 1→1, 2→0, 3→2; anything else gives -1.
        /// </summary>
        private int ChangePlantIndex(int i)
        {
            switch( i )
            {
                case 0:
                    return 3;
                case 1:
                    return 1;
                case 2:
                    return 0;
                case 3:
                    return 2;
                default:
                    return -1;
            }
        }
    }
}
