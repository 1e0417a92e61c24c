/*
 * Turns a 256 by 256 texture on a RawImage into a colour picker. Start allocates the shared
 * arrayColor grid and the texture, then SetColorPanel fills the texture from the vertical
 * red-green-blue-red strip built by CalcArrayColor(). CalcArrayColor(Color) fills the same grid as
 * a panel instead, running from black at the bottom to a white-to-colour row at the top. On a left
 * click, Update reads the clicked texel and copies it into every slot of SharedGameState's
 * ActiveColor4.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Talmenix.Alvedex;

public class GetColor : MonoBehaviour
{

    private  Texture2D tex2d;
    public RawImage ri;
    private  int TexPixelLength = 256;
    private  int TexPixelHeight = 256;
    private  int TexPixelWdith = 256;
    Color[,] arrayColor;
    // Use this for initialization
    void Start()
    {
        // The grid is indexed [x, y] and sized only by TexPixelLength, so TexPixelHeight and
        // TexPixelWdith must not exceed it or the fills run out of range.
        arrayColor = new Color[TexPixelLength, TexPixelLength];
        tex2d = new Texture2D(TexPixelLength, TexPixelLength, TextureFormat.RGBA32, true);
        ri.texture = tex2d;
        SetColorPanel(Color.red);
    }

    Color[] CalcArrayColor()
    {
        // With a height of 256, one is 85. Rows 0 to 84 blend red to green, 85 to 169 green to
        // blue and 170 to 254 blue to red, and row 255 keeps the red set in the first loop.
        int one = (TexPixelHeight - 1) / 3;
        for (int j = 0; j < TexPixelWdith; j++)
        {
            arrayColor[j, 0] = Color.red;
            arrayColor[j, one] = Color.green;
            arrayColor[j, one + one] = Color.blue;
            arrayColor[j, TexPixelHeight - 1] = Color.red;
        }
        Color factorColor = (Color.green - Color.red) / one;
        for (int j = 0; j < TexPixelWdith; j++)
        {
            for (int i = 0; i < one; i++)
            {
                // Row 42, for example, is red plus 42/85 of the red-to-green step, about (0.51,
                // 0.49, 0).
                arrayColor[j, i] = Color.red + factorColor * i;
            }
        }
        factorColor = (Color.blue - Color.green) / one;
        for (int j = 0; j < TexPixelWdith; j++)
        {
            for (int i = one; i < one * 2; i++)
            {
                arrayColor[j, i] = Color.green + factorColor * (i - one);
            }
        }
        factorColor = (Color.red - Color.blue) / (TexPixelHeight - 1 - one - one);
        for (int j = 0; j < TexPixelWdith; j++)
        {
            for (int i = one * 2; i < (TexPixelHeight - 1); i++)
            {
                arrayColor[j, i] = Color.blue + factorColor * (i - one * 2);
            }
        }
        // Rows are appended bottom to top with x varying fastest, which is the order SetPixels
        // lays pixels out.
        List<Color> list = new List<Color>();
        for (int i = 0; i < TexPixelHeight; ++i)
        {
            for (int j = 0; j < TexPixelWdith; j++)
            {
                list.Add(arrayColor[j, i]);
            }
        }
        return list.ToArray();
    }

    Color[] CalcArrayColor(Color endColor)
    {
        // The top row runs from white at x 0 to endColor at x 255. Each column then blends from
        // black at y 0 up to its top colour.
        Color factorColor = (endColor - Color.white) / (TexPixelLength - 1);
        for (int i = 0; i < TexPixelLength; i++)
        {
            arrayColor[i, TexPixelLength - 1] = Color.white + factorColor * i;
        }
        for (int i = 0; i < TexPixelLength; i++)
        {
            factorColor = (arrayColor[i, TexPixelLength - 1] - Color.black) / (TexPixelLength - 1);
            for (int j = 0; j < TexPixelLength; j++)
            {
                arrayColor[i, j] = Color.black + factorColor * j;
            }
        }
        List<Color> list = new List<Color>();
        for (int i = 0; i < TexPixelLength; ++i)
        {
            for (int j = 0; j < TexPixelLength; j++)
            {
                list.Add(arrayColor[j, i]);
            }
        }
        return list.ToArray();
    }

    public void SetColorPanel(Color endColor)
    {
        Color[] curColors = CalcArrayColor();
        tex2d.SetPixels(curColors);
        // Apply uploads the new pixels so the RawImage shows them.
        tex2d.Apply();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The mouse position, converted into the RawImage's local space, is truncated and used
            // directly as texel coordinates, so local (10.7, 200.2) reads pixel (10, 200).
            Color c = tex2d.GetPixel((int)ri.transform.InverseTransformPoint(Input.mousePosition).x, (int)ri.transform.InverseTransformPoint(Input.mousePosition).y);
            Debug.Log("颜色"+ c);
            for (int i = 0; i <  Singleton<SharedGameState>.Instance.ActiveColor4.Length; i++)
            {
                Singleton<SharedGameState>.Instance.ActiveColor4[i] = c;
            }
        }

    }
}
