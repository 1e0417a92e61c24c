/*
 * Passes pointer drag events from a UI element to three UnityEvents, with an optional filter by
 * tag. Each drag phase first forwards the event to the nearest drag handler above this object.
 * When raycastTag is set, it then raycasts through the EventSystem and replaces
 * eventData.pointerCurrentRaycast with the first hit that carries that tag. The matching
 * UnityEvent fires only when raycastTag is empty or that hit exists. A Button on the same object,
 * cached in Start, is non-interactable from the start of a drag to its end.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragEventTrigger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	[System.Serializable]
	public class DragEvent : UnityEvent<PointerEventData> {
	}

	//事件
	public DragEvent    onBeginDrag;
	public DragEvent    onDrag;
	public DragEvent    onEndDrag;

	//事件触染娈墨C
	public string       raycastTag;

	/// <summary>
	/// Stays null when this object has no Button, and the null checks then skip the interactable
	/// toggling.
	/// </summary>
	Button button = null;
	// Use this for initialization
	void Start () {
		button = GetComponent<Button>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnBeginDrag(PointerEventData eventData) {
		
		//ブロマどの移動ボタンを動かすかの判定
		IBeginDragHandler parentDragHandler = transform.parent.GetComponentInParent<IBeginDragHandler>();
		// The search starts at transform.parent because GetComponentInParent also checks the
		// object itself and would return this component. The parent gets eventData before Raycast
		// overwrites pointerCurrentRaycast.
		if(parentDragHandler != null)
			parentDragHandler.OnBeginDrag( eventData );
		
		if(button != null)
			button.interactable = false;
		
		Raycast( eventData );
		// With a tag set and no tagged hit, Raycast stores a default RaycastResult whose
		// gameObject is null, and that blocks onBeginDrag.
		if( string.IsNullOrEmpty( raycastTag ) || eventData.pointerCurrentRaycast.gameObject != null )
			onBeginDrag.Invoke( eventData );
	}
	
	public void OnDrag(PointerEventData eventData) {
		//ブロマどの移動ボタンを動かすかの判定
		IDragHandler parentDragHandler = transform.parent.GetComponentInParent<IDragHandler>();
		if(parentDragHandler != null)
			parentDragHandler.OnDrag( eventData );

		Raycast( eventData );
		if( string.IsNullOrEmpty( raycastTag ) || eventData.pointerCurrentRaycast.gameObject != null )
			onDrag.Invoke( eventData );
	}
	
	public void OnEndDrag(PointerEventData eventData) {
		//ブロマどの移動ボタンを動かすかの判定
		IEndDragHandler parentDragHandler = transform.parent.GetComponentInParent<IEndDragHandler>();
		if(parentDragHandler != null)
			parentDragHandler.OnEndDrag( eventData );
		
		if(button != null)
			button.interactable = true;
		
		Raycast( eventData );
		if( string.IsNullOrEmpty( raycastTag ) || eventData.pointerCurrentRaycast.gameObject != null )
			onEndDrag.Invoke( eventData );
	}
	
	//ドロプ透型ー判定定義
	void Raycast(PointerEventData eventData) {
		
		//target未拖戳的情色
		if( string.IsNullOrEmpty( raycastTag ) )
			return;
		
		//射線訓N果のリスト作哥
		List<RaycastResult> results = new List<RaycastResult>();
		
		//射線訓の送信
		EventSystem.current.RaycastAll( eventData, results );
		
		//拖遝急頭ず的文翠ェ、γ織襯鷦▲廚覆匹砧的文
		RaycastResult result = results.Find( delegate(RaycastResult match) {
			//目標をクリP定(自己ず、弊瑳拘ッ奪なもの)
			return match.gameObject != eventData.pointerDrag && match.gameObject.tag == raycastTag;
		});
		
		// Example: with raycastTag "Slot" and hits [dragged item, Slot tile, panel], Find skips
		// the dragged item and stores the tile. When nothing matches, Find gives
		// default(RaycastResult). Later handlers reading this same eventData see the overwritten
		// value.
		eventData.pointerCurrentRaycast = result;
	}
}
