// Stand-in for the Unity engine (UnityEngine.UI): Graphic, Image, RawImage, Text, Button, Toggle, Slider, ScrollRect,
// Dropdown, layout and raycaster components that keep what the code sets; Button.onClick fires on a pointer click.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public bool raycastTarget = true;
        Material mat;
        public virtual Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform
        {
            get
            {
                if (!(transform is RectTransform)) gameObject.AddComponent<RectTransform>();
                return (RectTransform)transform;
            }
        }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        /// <summary>
        /// The color changes at once and the duration is ignored, whereas Unity fades the
        /// CanvasRenderer over time and leaves color untouched.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = color; c.a = alpha; color = c; }
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = targetColor; }
        public virtual void SetNativeSize() { }
        public virtual void SetAllDirty() { }
        public virtual void SetVerticesDirty() { }
        internal static Rect ScreenRect(RectTransform rt)
        {
            var c = new Vector3[4];
            rt.GetWorldCorners(c);
            float x0 = c.Min(v => v.x), x1 = c.Max(v => v.x), y0 = c.Min(v => v.y), y1 = c.Max(v => v.y);
            return new Rect(x0, y0, x1 - x0, y1 - y0);
        }
    }
    public abstract class MaskableGraphic : Graphic { public bool maskable = true; }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public enum OriginHorizontal { Left, Right }
        public enum OriginVertical { Bottom, Top }
        public enum Origin360 { Bottom, Right, Top, Left }
        public Sprite sprite;
        /// <summary>
        /// An alias of sprite here; in Unity, setting overrideSprite leaves sprite unchanged, and
        /// the getter falls back to sprite only when no override is set.
        /// </summary>
        public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
        public Type type;
        public FillMethod fillMethod;
        public int fillOrigin;
        public bool fillClockwise = true, preserveAspect, fillCenter = true;
        public float alphaHitTestMinimumThreshold;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
        public override Texture mainTexture { get { return sprite != null ? sprite.texture : null; } }
        public override void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = sprite.rect.size; }
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
        public override Texture mainTexture { get { return texture; } }
        public override void SetNativeSize() { if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
    }
    public class Font : Object { public Font() { } public Font(string name) { this.name = name; } }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
    public class Text : MaskableGraphic
    {
        string value = "";
        public virtual string text { get { return value; } set { this.value = value ?? ""; } }
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool supportRichText = true, resizeTextForBestFit;
        public int resizeTextMinSize, resizeTextMaxSize;
        public float lineSpacing = 1f;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        /// <summary>
        /// These are rough sizes from character count times font size, not Unity's glyph
        /// measurement.
        /// </summary>
        public float preferredWidth { get { return text.Length * fontSize; } }
        public float preferredHeight { get { return fontSize * (1 + text.Count(ch => ch == '\n')); } }
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock { get { return new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.gray, disabledColor = Color.gray, colorMultiplier = 1f, fadeDuration = 0.1f }; } }
    }
    public struct SpriteState { public Sprite highlightedSprite, pressedSprite, disabledSprite; }
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        bool canInteract = true;
        public Graphic targetGraphic;
        public Transition transition = Transition.ColorTint;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public SpriteState spriteState;
        public virtual bool interactable { get { return canInteract; } set { canInteract = value; } }
        public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } set { targetGraphic = value; } }
        public virtual bool IsInteractable() { return canInteract && GetComponentsInParent<CanvasGroup>().All(g => g.interactable); }
        /// <summary>
        /// Empty here, while Unity's Selectable selects the object on press and updates its
        /// transition state.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }
    }
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Any button clicks here; Unity's Button also requires the left button.
            if (!IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }
    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
        public IEnumerable<Toggle> ActiveToggles() { return FindObjectsOfType<Toggle>().Where(t => t.group == this && t.isOn); }
        public void SetAllTogglesOff() { foreach (var t in ActiveToggles().ToArray()) t.isOn = false; }
    }
    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleGroup group;
        public Graphic graphic;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get { return on; }
            set
            {
                // allowSwitchOff is ignored, so a grouped toggle can always be switched off, which
                // Unity prevents when the group disallows it and no other toggle is on.
                if (on == value) return;
                on = value;
                if (on && group != null) foreach (var t in group.ActiveToggles().Where(t => t != this).ToArray()) t.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
        public void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
    }
    /// <summary>
    /// This slider has no drag or click handlers, so pointer input never moves it, unlike Unity's.
    /// </summary>
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float v;
        public float minValue, maxValue = 1f;
        public bool wholeNumbers;
        public RectTransform fillRect, handleRect;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get { return v; }
            set { float n = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue); if (n == v) return; v = n; onValueChanged.Invoke(v); }
        }
        public float normalizedValue { get { return Mathf.InverseLerp(minValue, maxValue, v); } set { value = Mathf.Lerp(minValue, maxValue, value); } }
    }
    public class Scrollbar : Selectable { public float value, size; }
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public virtual void OnBeginDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        /// <summary>
        /// Content moves by the raw delta with no clamping or elasticity, and normalizedPosition
        /// and onValueChanged are not updated, unlike Unity.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData) { if (content != null) content.anchoredPosition += new Vector2(horizontal ? eventData.delta.x : 0f, vertical ? eventData.delta.y : 0f); }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content, viewport;
        public bool horizontal = true, vertical = true, inertia = true;
        public Vector2 velocity;
        public Vector2 normalizedPosition;
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        /// <summary>
        /// Setting a normalized position only stores it and raises the event; the content does not
        /// move as it would in Unity.
        /// </summary>
        public float horizontalNormalizedPosition { get { return normalizedPosition.x; } set { normalizedPosition.x = value; onValueChanged.Invoke(normalizedPosition); } }
        public float verticalNormalizedPosition { get { return normalizedPosition.y; } set { normalizedPosition.y = value; onValueChanged.Invoke(normalizedPosition); } }
        public void StopMovement() { velocity = Vector2.zero; }
    }
    public class Dropdown : Selectable
    {
        public class OptionData { public string text; public Sprite image; public OptionData() { } public OptionData(string text) { this.text = text; } }
        public class DropdownEvent : UnityEvent<int> { }
        int v;
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        /// <summary>
        /// The value is not clamped to the options and no caption refresh happens, unlike Unity.
        /// </summary>
        public int value { get { return v; } set { if (v == value) return; v = value; onValueChanged.Invoke(v); } }
        public void AddOptions(List<string> o) { options.AddRange(o.Select(s => new OptionData(s))); }
        public void ClearOptions() { options.Clear(); }
    }
    public class InputField : Selectable { public string text = ""; }
    public class Mask : UIBehaviour { public bool showMaskGraphic = true; }
    public class RectMask2D : UIBehaviour { }
    public class Outline : UIBehaviour { public Color effectColor = Color.black; public Vector2 effectDistance = new Vector2(1, -1); }
    public class Shadow : UIBehaviour { public Color effectColor = Color.black; public Vector2 effectDistance = new Vector2(1, -1); }
    public abstract class LayoutGroup : UIBehaviour { public RectOffset padding = new RectOffset(); public TextAnchor childAlignment; }
    public class RectOffset { public int left, right, top, bottom; }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Vector2 cellSize = new Vector2(100, 100), spacing;
        public Constraint constraint;
        public int constraintCount = 2;
    }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing; public bool childForceExpandWidth = true, childForceExpandHeight = true; }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class ContentSizeFitter : UIBehaviour { }
    public class LayoutElement : UIBehaviour { public float minWidth, minHeight, preferredWidth, preferredHeight; public bool ignoreLayout; }
    /// <summary>
    /// Does nothing here, and no layout group in this stub arranges its children.
    /// </summary>
    public static class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { } }
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
        public ScaleMode uiScaleMode;
        public ScreenMatchMode screenMatchMode;
        public Vector2 referenceResolution = new Vector2(800, 600);
        public float matchWidthOrHeight, scaleFactor = 1f;
    }
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        public bool ignoreReversedGraphics = true;
        public BlockingObjects blockingObjects;
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            // Hits come in reverse hierarchy order, without Unity's canvas camera, blocking
            // objects, masks or depth sort.
            Hits(GetComponentsInChildren<Graphic>().Reverse(), eventData, this, resultAppendList);
        }

        /// <summary>The graphics, in the given order, that take rays and are under the pointer.</summary>
        internal static void Hits(IEnumerable<Graphic> graphics, PointerEventData eventData, BaseRaycaster module, List<RaycastResult> results)
        {
            foreach (var g in graphics)
                if (g.raycastTarget && Graphic.ScreenRect(g.rectTransform).Contains(eventData.position))
                    results.Add(new RaycastResult { gameObject = g.gameObject, module = module, screenPosition = eventData.position, worldPosition = g.transform.position });
        }
    }
}
