using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Talmenix.Olympic
{
    /// <summary>
    /// 奖牌展示: the medal won pops in; the level picture is shown with it.
    /// </summary>
    public class MedalUIPresentation : MonoBehaviour
    {
        public Image medalImage;
        /// <summary>
        /// Bronze, silver and golden, in the order of MedalType's values.
        /// </summary>
        public Sprite[] medalSprites;
        public float showTime = 1f;

        public IEnumerator ShowCoroutine(MedalType medal, int level, GameObject levelObject)
        {
            gameObject.SetActive(true);
            if (medal == MedalType.None)
                yield break;
            medalImage.sprite = medalSprites[(int)medal];
            medalImage.transform.localScale = Vector3.zero;
            yield return medalImage.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack).WaitForCompletion();
            levelObject.SetActive(true);
            yield return new WaitForSeconds(showTime);
        }
    }
}
