/*
 * On enable, this starts two endless one-second linear tweens on the RectTransform: a move to
 * (_targetX, _targetY) and a scale to 1. On disable, it kills them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SortingClothes
{
	public class TweenAnimator : MonoBehaviour
	{
	   [Header("x轴目标位置")]
		public float _targetX;
		[Header("y轴目标位置")]
		public float _targetY;

		private void OnEnable()
		{
			Debug.Log(_targetX);
			GetComponent<RectTransform>().DOLocalMove(new Vector3(_targetX, _targetY, 0f), 1f).SetEase(Ease.Linear).SetLoops(-1);
			GetComponent<RectTransform>().DOScale(new Vector3(1f,1f,1f), 1f).SetEase(Ease.Linear).SetLoops(-1);
		}

		private void OnDisable() 
		{
			// Killing by target stops both loops, so re-enabling does not stack extra tweens.
			GetComponent<RectTransform>().DOKill(); 
		}
	}

}
