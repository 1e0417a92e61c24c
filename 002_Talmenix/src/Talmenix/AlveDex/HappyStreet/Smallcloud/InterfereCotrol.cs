/*
 * Runs the three interferences and the sand-scrubbing task. PruduceInterfere stores the chosen
 * type on LinematchControl, pauses hints and starts the effect: it freezes every electrode, raises
 * the sand cover, or sends the electrodes to reset points. The sand and reshuffle paths later call
 * back with 正常, which hides the effects, restarts hints and unlocks clicks. While the sand is up,
 * Update routes the mouse to ButtonDown and Draging. These clone erase marks along the drag and
 * add up its length until OnEraseComplete fades the sand.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Linq;

namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
	//干扰控制
	public class InterfereCotrol : Singleton<InterfereCotrol>
	{

		//挡板
		public GameObject sandObject;
		//擦除黄沙用
		public GameObject EraseSandObj;

		[Header("暴风雪特效")]
		public GameObject _SnowstormEffect;
		[Header("沙尘暴特效")]
		public GameObject _SandstormEffect;
		[Header("大风特效")]
		public GameObject _GaleEffect;

		//存放擦除列表
		private List<GameObject> _eraseList = new List<GameObject>();

		private Vector3 _lastPosition;
		private Vector3 _lastMovePosition;
		//是否可以擦除
		private bool isCanErase = false;
		//多少距离时可以清除
		private float CanmoveDistance = 7500;
		public Camera UIcamera;
		//移动次数
		int _touchCount = 0;
		/// <summary>
		/// Path length scrubbed so far. Each press adds 50 and each drag clone adds its distance
		/// from the previous clone. Reaching CanmoveDistance (7500) clears the sand.
		/// </summary>
		float TotalDistance;

		/// <summary>
		/// 切换时间
		/// </summary>
		float timePressStart;
		bool isPress;

		// Use this for initialization
		void Start()
		{

		}
		public void PruduceInterfere(InterfereType _changetype)
		{
			
			Singleton<LinematchControl>.Instance._currentGamestate = _changetype;
			Singleton<LevelControl>.Instance.PlayTip(false);
			switch (_changetype)
			{
				//冰封
				case InterfereType.冰封:
					Singleton<LinematchControl>.Instance._ThawNumber = 0;
					_SnowstormEffect.SetActive(true);
					SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003004");
					// Freezing every electrode and unlocking clicks both happen 0.3 s after the
					// snowstorm effect is shown.
					this.InvokeWaitForSeconds(()=> {
						Singleton<LevelControl>.Instance.FrozenInterfere(true);
						Singleton<LinematchControl>.Instance._NotClick = false;
					}, 0.3f);
					break;
				//黄沙
				case InterfereType.视线干扰:
					OnYellowsand();
					SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003004");
					break;
				//大风
				case InterfereType.位置重排:
					Debug.LogError("位置重排");
					_GaleEffect.SetActive(true);
					SoundManager.Main.PlayFromPrefab(SoundType.音效,"GS1003004");
					// ResetPoints tweens the electrodes for 2 s and calls back here with 正常 after
					// 2.5 s, which hides this effect and unlocks clicks.
					Singleton<LevelControl>.Instance.ResetPoints();
					break;
				//正常
				case InterfereType.正常:
					_SnowstormEffect.SetActive(false);
					_GaleEffect.SetActive(false);
					_SandstormEffect.SetActive(false);
					Singleton<LevelControl>.Instance.PlayTip(true);
					Singleton<LinematchControl>.Instance._NotClick = false;
					break;
			}
		}
		//黄沙状态
		void OnYellowsand()
		{
			_SandstormEffect.SetActive(true);
			this.InvokeWaitForSeconds(()=> {
				isCanErase = true;
				sandObject.SetActive(true);
			}, 0.5f);
		}
		//点击
		void ButtonDown()
		{
			// The touch is placed 120 units along the UI camera ray. A press within 20 units of an
			// existing erase clone adds nothing.
			Vector3 _beginPos = UIcamera.ScreenPointToRay(Input.mousePosition).GetPoint(120);
			foreach(GameObject EraseObj in _eraseList)
			{
				//如果在某个距离内则不创建
				if(Vector3.Distance(EraseObj.transform.position, _beginPos) <= 20)
				{
					return;
				}
			}
			TotalDistance += 50;
			CreateErase(_beginPos, false);
			// Keeps x and y of the new clone but forces z to -264, the depth Draging also uses, so
			// interpolation toward the cursor stays in that plane.
			_lastPosition = new Vector3(_beginPos.x, _beginPos.y, -264);
			_lastMovePosition = Input.mousePosition;
		}
		//创建擦除
		void CreateErase(Vector3 pos, bool isAdd = true)
		{
			if(pos == _lastPosition)
			{
				return;
			}
			GameObject eraseObj = Instantiate(EraseSandObj);
			eraseObj.transform.SetParent(EraseSandObj.transform.parent);
			eraseObj.gameObject.SetActive(true);
			eraseObj.transform.position = pos;
			if(_eraseList.Count != 0 && isAdd == true)
			{
				TotalDistance += Vector3.Distance(_lastPosition, eraseObj.transform.position);
			}
			_eraseList.Add(eraseObj);
			_lastPosition = _eraseList.Last().transform.position;
		}
		void Draging()
		{
			// Mouse held still: 0.2 s after the loop sound last restarted, the scrub sound is
			// stopped and isPress records that, so the next movement restarts the loop.
			if (Input.mousePosition == _lastMovePosition)
			{
				if (Time.time - timePressStart > 0.2f&&!isPress)
				{
					SoundManager.Main.DestorySound("GS1003006");
					isPress = true;
				}
				return;
			}
			if (TotalDistance >= CanmoveDistance)
			{
				OnEraseComplete();
				return;
			}

			if (isPress)
			{
				SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003006").SetLoop(true);
				isPress = false;
				timePressStart = Time.time;
			}

			_lastMovePosition = Input.mousePosition;
			Vector3 _indexPos = UIcamera.ScreenPointToRay(_lastMovePosition).GetPoint(120);
			_indexPos = new Vector3(_indexPos.x, _indexPos.y, -264);
			foreach (GameObject EraseObj in _eraseList)
			{
				if (Vector3.Distance(EraseObj.transform.position, _indexPos) < 20)
				{
					return;
				}
			}
			//差几个颗粒
			int count = 1;
			// Example: last clone at x=0 and cursor at x=35 gives count 3. Because CreateErase
			// moves _lastPosition after each clone, the Lerp fractions 1/6, 2/6 and 3/6 place
			// clones at about 5.8, 15.6 and 25.3, adding about 25.3 to TotalDistance.
			if (_eraseList.Count != 0)
			{
				count = (int)(Vector3.Distance(_lastPosition, _indexPos) / 10);
				if (count == 0)
				{
					count = 1;
				}
			}
			for (int i = 1; i <= count; i++)
			{
				CreateErase(Vector3.Lerp(_lastPosition, _indexPos, 0.5f * i / count), true);

			}
		}
		void OnEraseComplete()
		{
			TotalDistance = 0;
			Color originColor = sandObject.GetComponent<Renderer>().material.GetColor("_TintColor");
			// Fades the sand's _TintColor alpha to 0 over 1.5 s. Destroying the clones, hiding the
			// sand and switching back to 正常 run only when the fade completes.
			DOTween.To(() => originColor.a, x => originColor.a = x, 0, 1.5f)
				.OnUpdate(() => sandObject.GetComponent<Renderer>().material.SetColor("_TintColor", originColor))
				.OnComplete(() =>
				{
					isCanErase = false;
					for (int i = 0; i < _eraseList.Count; i++)
					{
						Destroy(_eraseList[i]);
					}
					_eraseList.Clear();
					sandObject.SetActive(false);
					SoundManager.Main.DestorySound("GS1003006");
					PruduceInterfere(InterfereType.正常);
				});
		}

		// Update is called once per frame
		void Update()
		{
			// Input is ignored until OnYellowsand enables erasing after 0.5 s, and the fade's
			// completion disables it again.
			if(!isCanErase)
			{
				return;
			}
			if (Input.GetMouseButtonDown(0))
			{
				ButtonDown();
			}
			if (Input.GetMouseButton(0))
			{
				Draging();
			}
			if(Input.GetMouseButtonUp(0))
			{
				SoundManager.Main.DestorySound("GS1003006");
			}
		}
	}
}
