/*
 * Lets the mouse paint white strokes into a copy of the object's texture and logs once enough of
 * it is covered. Start copies the texture and counts its opaque pixels; Update turns each press or
 * drag into a texture point through GetTexPosition, gates it with CanDraw and calls Paint from the
 * previous point. Paint recolors opaque pixels near that segment, uploads them and runs
 * checkIsComplete against the Start count.
 */
using UnityEngine;

public class TestPaint : MonoBehaviour
{
    //主纹理
    public Texture2D _mainTex;

    public static Texture2D AreaTexture2D;

    /// <summary>
    /// Count of pixels with alpha above 0.5, taken once in Start; checkIsComplete divides by it.
    /// </summary>
    int colorCount = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Instantiate makes a separate texture copy that is put back on the material, so painting
        // leaves the original texture unchanged.
        _mainTex = Instantiate(GetComponent<MeshRenderer>().material.mainTexture as Texture2D);
        GetComponent<MeshRenderer>().material.mainTexture = _mainTex;
        Color[] _colors = _mainTex.GetPixels();
        for (int i = 0; i < _colors.Length; i++)
        {
            if (_colors[i].a > 0.5f)
            {
                colorCount++;
            }
 
        }

        Debug.Log("颜色个数" + colorCount);
        
    }


    private void checkIsComplete()
    {

        Color[] _colors = _mainTex.GetPixels();

        int _light = 0;
        for (int i = 0; i < _colors.Length; i++)
        {
            if (_colors[i].a > 0.5f && _colors[i].r > 0.7f)
            {
                _light++;
            }
        }
        // The float cast avoids integer division; example: 1000 opaque pixels and 800 done gives
        // 0.8, which logs, while 799 does not.
        if ((float)_light / colorCount >= .80f)
        {
            Debug.Log("你已经刻好啦" + _light);
        }
    }
    /// <summary>
    /// Texture position of the last painted or rejected point; each drag frame paints from here.
    /// </summary>
    private Vector2 PreVector2;

    void Update()
    {
        Vector2 _tempVec2 = Vector2.zero;
        // A press paints a dot with from equal to to; GetMouseButton is also true that frame, so
        // the held branch repeats it.
        if (Input.GetMouseButtonDown(0) && GetTexPosition(Input.mousePosition, out _tempVec2))
        {
            if (!CanDraw(_tempVec2))
                return;

            PreVector2 = _tempVec2;
            Paint(PreVector2, _tempVec2, Color.white, 2, Color.clear);


        }

        if (Input.GetMouseButton(0) && GetTexPosition(Input.mousePosition, out _tempVec2))
        {
            // Moving PreVector2 on a transparent spot makes the next stroke start fresh instead of
            // bridging the gap.
            if (!CanDraw(_tempVec2))
            {
                //要保证PreVector2数据是正确
                PreVector2 = _tempVec2;
                return;
            }



            //目标是将from to之间的点全部通过circle显示出来
            Paint(PreVector2, _tempVec2, Color.white, 2, Color.clear);

            PreVector2 = _tempVec2;
        }



        if (Input.GetMouseButtonUp(0))
        {


        }
    }
    /// <param name="pos">纹理位置</param>
    public bool CanDraw(Vector2 pos)
    {
        if (_mainTex.GetPixel((int)pos.x, (int)pos.y).a < 0.3f)
        {
            return false;
        }
        return true;
    }

    public void Paint(Vector2 from, Vector2 to, Color color, int burshSize, Color paintColor)
    {
        // The loop box is the segment's bounds grown by the radius and clamped to the texture;
        // from (10,10) to (20,12) with radius 2 gives 8..22 by 8..14, 14 by 6 pixels.
        int radius = burshSize;
        // Set up the bounds of the iteration.
        int left = Mathf.RoundToInt(Mathf.Clamp(Mathf.Min(from.x, to.x) - radius, 0, _mainTex.width));
        int bot = Mathf.RoundToInt(Mathf.Clamp(Mathf.Min(from.y, to.y) - radius, 0, _mainTex.height));
        int right = Mathf.RoundToInt(Mathf.Clamp(Mathf.Max(from.x, to.x) + radius, 0, _mainTex.width));
        int top = Mathf.RoundToInt(Mathf.Clamp(Mathf.Max(from.y, to.y) + radius, 0, _mainTex.height));
        int height = top - bot;
        int width = right - left;


        Color[] texPixel = _mainTex.GetPixels(left, bot, width, height);

        for (int v = 0; v < height; ++v)
        {
            for (int u = 0; u < width; ++u)
            {

                Vector2 tempPos = new Vector2(u, v) + new Vector2(left, bot);
                // The world position of this pixel.
                Vector2 currentPoint = (Vector2.one * 0.5f) + tempPos;

                // The nearest point to that world position on the line.
                Vector2 closestPoint = nearestPoint(from, to, currentPoint);

                // The distance from this pixel's position to the nearest point on the line.
                float distance = Vector2.Distance(tempPos, closestPoint);

                // Distance runs from the pixel corner tempPos; pixels farther than brush size plus
                // one stay unchanged.
                if (distance > burshSize + 1)
                {
                    continue;
                }

                Color tC = texPixel[v * width + u];
                //检查图片是否是黑点画上的
                if (texPixel[v * width + u].a > 0.5f)
                    texPixel[v * width + u] = color;


            }

        }

        _mainTex.SetPixels(left, bot, width, height, texPixel);
        _mainTex.Apply();
        checkIsComplete();
    }

    /// <summary>
    /// Projects center onto the segment, clamped to its ends: from (0,0) to (10,0), center (4,3)
    /// gives (4,0), (-2,1) gives (0,0); equal ends normalize to zero, returning from.
    /// </summary>
    private static Vector2 nearestPoint(Vector2 from, Vector2 to, Vector2 center)
    {

        Vector2 heading = (to - from);

        Vector2 direction = heading.normalized;

        float lenght = Vector2.Dot(center - from, direction);


        return from + Mathf.Clamp(lenght, 0.0f, heading.magnitude) * direction;
    }

    /// <summary>
    /// Returns false only when alpha, rounded to four decimals, equals 0.0118.
    /// </summary>
    public static bool isBlackPixel(Color color)
    {
        if (System.Math.Round(color.a, 4) == 0.0118)
        {
            return false;
        }

        return true;
    }

    public bool GetTexPosition(Vector2 pos, out Vector2 uv)
    {
        uv = Vector2.zero;

        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.transform.name.Equals("Quad"))
            {
                // textureCoord is the hit UV in 0..1 and is filled only for mesh colliders; (0.25,
                // 0.5) on 512x256 becomes (128, 128).
                uv = hit.textureCoord;
                uv.x *= _mainTex.width;
                uv.y *= _mainTex.height;
                return true;
            }
        }

        return false;
    }
}
