/*
 * Drives a character's idle bobbing and its speaking animation through its Transform. StartMove
 * records the current local y, and Update then bobs the object around it. ToBig stops the bob,
 * saves the position and tweens the scale to 1.4 over 0.3 s. StartSpeek then plays an optional
 * voice and waits for its length, and SpeekEnd and ToSmall scale back and run the caller's action.
 * While speaking, Update rocks the head child; _move stays false afterwards until StartMove or
 * InIt, and InIt aborts a speaking sequence and restores the saved position, scale and head
 * rotation.
 */
using UnityEngine;
using DG.Tweening;
using System;
using Talmenix.Alvedex;

namespace KaoKaoNi
{
    /// <summary>
    /// 激活动画控制
    /// </summary>
    public class Move : MonoBehaviour
    {
        private string _roleName = string.Empty;
        private float _hy;

        private bool _move;

        //角色本地坐标
        private Transform _rtf;

        private Vector3 _localPosition;

        private Action _action;
        private bool _isSpeek;
        private string _otherVoice = string.Empty;
        private Transform _headRTF;


        void Awake()
        {
            _roleName = gameObject.name;
            _rtf = GetComponent<Transform>();
            // Requires a child named 头像; the head rotation in Update, InIt and ToSmall acts on it.
            _headRTF = _rtf.Find("头像").GetComponent<Transform>();
        }

        public void StartMove()
        {
            _hy = transform.localPosition.y;
            _move = true;
        }

        public void StopMove()
        {
            _move = false;
        }

        public void InIt()
        {
            // _isSpeek becomes true only after the 0.3 s grow tween ends, so a call during that
            // tween, or while idle, does nothing.
            if (!_isSpeek)
                return;

            // Kills the running move and scale tweens without completing them, so ToSmall's
            // completion callback and the caller's action do not run.
            _rtf.DOKill(false);
            _isSpeek = false;
            _move = true;
            _headRTF.localRotation = Quaternion.identity;
            _rtf.localPosition = _localPosition;
            this.CancleInvokeAllWait();
            _rtf.localScale = new Vector2(1, 1);
        }

        public void ToBig(Action action, string otherSound = "")
        {
            _move = false;
            _otherVoice = otherSound;
            _action = action;
            _localPosition = _rtf.localPosition;
            _rtf.DOLocalMove(new Vector3(_localPosition.x, _localPosition.y, _localPosition.z), 0.3f).SetEase(Ease.Linear).OnComplete(StartSpeek);
            _rtf.DOScale(new Vector3(1.4f, 1.4f, 0), 0.3f).SetEase(Ease.Linear);
        }

        private void StartSpeek()
        {
            _isSpeek = true;
            float waitTime = 0;
            if (!string.IsNullOrEmpty(_otherVoice))
            {
                Singleton<SoundControl>.Instance.PlayVoice(GetResources.Instance.GetVoice(_otherVoice));
                waitTime = GetResources.Instance.GetVoice(_otherVoice).length;
            }
            this.InvokeWaitForSeconds(() => { SpeekEnd(); }, waitTime);
        }

        private void SpeekEnd()
        {
            _isSpeek = false;
            ToSmall();
        }

        private void ToSmall()
        {
            _rtf.DOLocalMove(new Vector3(_localPosition.x, _localPosition.y, _localPosition.z), 0.3f).SetEase(Ease.Linear).OnComplete(() =>
            {
                _headRTF.localRotation = Quaternion.identity;
                _rtf.localPosition = _localPosition;
                if (_action != null)
                    _action();
            });
            _rtf.DOScale(new Vector2(1, 1), 0.3f).SetEase(Ease.Linear);
        }

        void Update()
        {
            if (_move)
            {
                // PingPong(Time.time*15, 20) runs from 0 to 20 and back; subtracting 10 gives an
                // offset of -10..10 around _hy, and one sweep takes 20/15 ≈ 1.33 s.
                transform.localPosition = new Vector3(transform.localPosition.x, _hy + (Mathf.PingPong(Time.time * 15, 20) - 10), transform.localPosition.z);
            }

            if (_isSpeek)
            {
                _headRTF.localRotation = Quaternion.Euler(0, 0, (Mathf.PingPong(Time.time * 80, 20) - 10));
            }
        }
    }
}
