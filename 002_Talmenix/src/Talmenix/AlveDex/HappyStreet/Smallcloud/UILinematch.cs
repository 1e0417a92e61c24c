/*
 * Plays a two-ball effect between two world points. Each point is mapped from main-camera world
 * space through screen space into UI-camera world space, and a ball is spawned at both. After 0.2
 * seconds, both balls fly linearly to _Lockpos over 0.7 seconds. When the second ball's tween
 * ends, LinematchControl's progress advances, the burst and slider effects come back on, and both
 * balls are destroyed.
 */
using UnityEngine;
using DG.Tweening;
namespace Talmenix.Alvedex.HappyStreet.Smallcloud
{
    public class UILinematch : Singleton<UILinematch>
    {
        public Camera _uiCamera;
        public Camera _mainCamera;
        public Canvas _mainCanvas;
        [Header("闪电球")] public GameObject _Blitzball;
        [Header("闪电球炸")] public GameObject _Blitzballbomb;
        [Header("进度特效")] public GameObject _SliderEffect;
        public Transform _Lockpos;

        public void CreateBlitzball(Vector3 pos1, Vector3 pos2)
        {
            // Both effects are hidden first, so they appear only once the balls arrive.
            _SliderEffect.SetActive(false);
            _Blitzballbomb.SetActive(false);
            GameObject _blitzball1 = Instantiate(_Blitzball, GetUIpos(pos1), Quaternion.identity);
            GameObject _blitzball2 = Instantiate(_Blitzball, GetUIpos(pos2), Quaternion.identity);
            this.InvokeWaitForSeconds(0.2f, () =>
            {
                SoundManager.Main.PlayFromPrefab(SoundType.音效, "GS1003003");
                _blitzball1.transform.DOMove(_Lockpos.position, 0.7f).SetEase(Ease.Linear);
                // Only this tween's completion runs the follow-up; the first ball has the same
                // duration, so both arrive together.
                _blitzball2.transform.DOMove(_Lockpos.position, 0.7f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    Singleton<LinematchControl>.Instance.AddProgress();
                    _Blitzballbomb.SetActive(true);
                    _SliderEffect.SetActive(true);
                    Destroy(_blitzball1);
                    Destroy(_blitzball2);
                });
            });
        }


        private Vector3 GetUIpos(Vector3 worldPoint)
        {
            Vector3 uiPoint = _mainCamera.WorldToScreenPoint(worldPoint);
            Vector3 uiTau = _uiCamera.ScreenToWorldPoint(uiPoint);
            return uiTau;
        }

    }

}
