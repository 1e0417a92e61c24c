/*
 * Test component that paints a 512x512 texture solid green on a RawImage and, on each pointer
 * press, logs where the press falls in the image's own coordinates. Start builds the texture, and
 * OnPointerDown converts the screen position through the parent canvas into that local space.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Talmenix.Painting
{
    public class FloodFillTest1 : MonoBehaviour,IPointerDownHandler
    {
        public Color drawingColor;
        public DrawingColorInfo dci;
        private Texture2D drawingTex;
        private RawImage img;

        private void Start()
        {
            // No mipmaps, so Apply only has to upload the base level.
            drawingTex = new Texture2D(512, 512, TextureFormat.ARGB32, false);
            img = GetComponent<RawImage>();
            img.texture = drawingTex;
            
            // One row of pixels is built once and then written to every row below.
            Color32[] pixels = new Color32[drawingTex.width];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = new Color32(0, 255, 0, 255);
            }

            for (int y = 0; y < drawingTex.height; y++)
            {
                drawingTex.SetPixels32(0, y, drawingTex.width, 1, pixels);
            }
            
            // Without Apply the SetPixels32 writes stay on the CPU copy and the RawImage shows
            // nothing new.
            drawingTex.Apply();
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            var canvas = GetComponent<RawImage>().canvas;
            var rectTrans = GetComponent<RectTransform>();
            // offset = sizeDelta * pivot * localScale - anchoredPosition. Example: size (512,512),
            // pivot (0.5,0.5), scale 1 and anchoredPosition (0,0) give (256,256), so a press at
            // the canvas centre logs (256,256).
            var offset = rectTrans.sizeDelta;
            offset.Scale(rectTrans.pivot);
            offset.Scale(rectTrans.localScale);
            offset -= rectTrans.anchoredPosition;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(),eventData.position,canvas.worldCamera,out var point))
            {
                point += offset;
                // Dividing by the scale turns canvas units back into the image's unscaled units.
                point.x /= rectTrans.localScale.x;
                point.y /= rectTrans.localScale.y;
                Debug.Log(point);
            }
            else
            {
                return;
            }
        }
    }
}
