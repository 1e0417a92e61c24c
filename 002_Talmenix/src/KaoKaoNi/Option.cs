/*
 * Start binds the click once, and the bound lambda reads _iconName when clicked, so ShowOptionIcon
 * can retarget the same option for each question. Init resets the scale and hides the marks and
 * both lights, so an option can be reused.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace KaoKaoNi
{
    /// <summary>
    /// One answer option: shows its icon by name, a click answers with that name, and the marks and
    /// lights show the result.
    /// </summary>
    public class Option : MonoBehaviour
    {
        [Header("选项图标")]
        public Image _icon;
        [Header("对号")]
        public GameObject _rightIcon;
        [Header("错号")]
        public GameObject _wrongIcon;
        [Header("奇奇光效")]
        public GameObject _qiqilight;
        [Header("大魔王光效")]
        public GameObject _dmwLight;

        [HideInInspector]
        public string _iconName;

        void Start()
        {
            // Answer receives whatever name the option shows at the moment of the click.
            MyEventTriggerListener.Get(gameObject).onClick = (PointerEventData evenData) => AnswerTitleControl.Instance.Answer(_iconName);
        }

        public void Init()
        {
            transform.localScale = Vector3.one;
            _rightIcon.SetActive(false);
            _wrongIcon.SetActive(false);
            _qiqilight.SetActive(false);
            _dmwLight.SetActive(false);
        }

        public void ShowOptionIcon(string iconName)
        {
            _iconName = iconName;
            Sprite sprite;
            // An icon name missing from the sprite dictionary leaves sprite null, which clears the
            // image's sprite rather than throwing.
            SpriteControl.Instance._spriteDictionary.TryGetValue(iconName, out sprite);
            _icon.sprite = sprite;
        }

        public void ShowRightIcon()
        {
            _rightIcon.SetActive(true);
        }

        public void ShowWrongIcon()
        {
            _wrongIcon.SetActive(true);
        }
    }
}
