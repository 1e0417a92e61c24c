/*
 * Paints with a brush into a 512x512 RenderTexture shown on a RawImage while the left mouse button
 * is held. Start creates the texture, clears it to white and takes the brush image from mat. Each
 * LateUpdate raycasts the mouse through the canvas's GraphicRaycaster, maps the hit into the
 * image's space and draws one brush quad.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Talmenix.Painting
{
    public class Painter2DOld : MonoBehaviour
    {
        /// <summary>
        /// Texture edge in pixels. DrawBrush divides by a literal 512, so that value must change
        /// along with this one.
        /// </summary>
        public const int SIZE = 512;
     
        public Material mat;
     
        public float scale;
        public Color col;

        private GraphicRaycaster gRaycaster;
     
        private RawImage rend;
        private RenderTexture rendTex;
        private Texture brushTex;
        private List<RaycastResult> raycastResults;
        private RectTransform rTrans;

        void Start ()
        {
             rTrans = GetComponent<RectTransform>();
         
             raycastResults = new List<RaycastResult>();
         
             // The 16-bit depth buffer is cleared together with the colour in Clear.
             rendTex = new RenderTexture(SIZE, SIZE, 16, RenderTextureFormat.ARGB32);
             rendTex.isPowerOfTwo = true;
             rendTex.useMipMap = false;
             rendTex.Create();

             Clear();
         
             rend = GetComponent<RawImage>();
             rend.texture = rendTex;
         
             gRaycaster = rend.canvas.GetComponent<GraphicRaycaster>();
         
             brushTex = mat.mainTexture;
        }

        void LateUpdate ()
        {
                
            // Stamps once per frame for as long as the button is held.
            if (!Input.GetMouseButton(0))
            {
                 return;
            }

            raycastResults.Clear();
         
            var ped = new PointerEventData(EventSystem.current);
            ped.position = Input.mousePosition;
         
            gRaycaster.Raycast(ped, raycastResults);
         
            if (raycastResults.Count <= 0)
            {
                 return;
            }

            // Only the topmost UI hit counts, so covering elements block painting.
            if (raycastResults[0].gameObject != gameObject)
            {
                 return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                // The tint is set only on the press frame, so a change to col takes effect on the
                // next press.
                mat.SetColor("_Color", col);
            }

            var canvas = rend.canvas;
         
            var rectTrans = GetComponent<RectTransform>();
            var offset = rectTrans.sizeDelta;
            // Adding sizeDelta * pivot moves the origin from the pivot to the bottom-left corner.
            // The point is in the rect's units, so it matches texture pixels when the rect is SIZE
            // units on each side.
            offset.Scale(rectTrans.pivot);
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTrans,ped.position,canvas.worldCamera,out var point))
            {
                point += offset;
                DrawBrush((int) point.x, (int) point.y, col, scale);
            }
        }

        void Clear()
        {
            Graphics.SetRenderTarget(rendTex);
            GL.PushMatrix();
            // Clears both depth and colour, leaving the texture white.
            GL.Clear(true,true,Color.white);
            GL.PopMatrix();
        }
     
        void DrawBrush(int x, int y, Color col, float scale)
        {
            // Brush quad edges in pixels, centred on (x, y). Example: a 64-pixel brush at scale
            // 0.5 and x = 100 gives l = 84 and r = 116.
            float l = x - brushTex.width * scale / 2;
            float r = x + brushTex.width * scale / 2;
            float t = y + brushTex.height * scale / 2;
            float d = y - brushTex.height * scale / 2;
         
            Graphics.SetRenderTarget(rendTex);
            GL.PushMatrix();
            mat.SetPass (0);
            // LoadOrtho maps 0..1 to the render target, which is why the pixel edges are divided
            // by 512. Example: 84 and 116 become about 0.164 and 0.227.
            GL.LoadOrtho();
            GL.Begin(GL.QUADS);
            // Texture coordinates run from 0 to 1 corner by corner, so the whole brush image is
            // stretched over the quad.
            GL.TexCoord2(0, 0);
            GL.Vertex3(l / 512, d / 512, 0);
            GL.TexCoord2(1, 0);
            GL.Vertex3(r / 512, d / 512, 0);
            GL.TexCoord2(1, 1);
            GL.Vertex3(r / 512, t / 512, 0);
            GL.TexCoord2(0, 1);
            GL.Vertex3(l / 512, t / 512, 0);
            GL.End();
            GL.PopMatrix();
        }
    }
}
