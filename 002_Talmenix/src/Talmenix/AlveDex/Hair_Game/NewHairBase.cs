/*
 * Models one hair strand as a curve through four 2D control points and writes it as a ribbon into
 * a Head's vertex, UV and colour arrays, starting at index offset. Init lays the points straight
 * up and precomputes Lagrange weights. UpdatePositions needs those weights to sample the curve
 * into pairs of edge vertices, and then refreshes UVs. LimitLength and EnsureMinimumLength keep
 * each segment at most, or at least, a quarter of length. InitColors builds a five-key gradient
 * that UpdateColors shades by root tilt and wetness.
 */
using System;
using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
public class NewHairBase : MonoBehaviour
{
    [Header("头发长度")]
    public float length = .5f;

    public Gradient colorGradient = new Gradient();
    public Gradient lerpGradient = new Gradient();
    public float colorOffset;

    public Vector2[] controlPoints = new Vector2[4];

    public Head head;
    public int offset;
    [Header("是否剃光")]
    public bool shaved;
    public bool razored;

    public int textureFrameIndex;

    public int vertCount;
    [Header("是否是胡子")]
    public bool isBeard;
    public bool isMustache;
    public bool touchedLastFrame;

    [Header("湿发程度")]
    public float wetFactor = 0;

    Vector3 startPosition;

    public void EnsureMinimumLength()
    {
        // Walks segments 2, 1, 0. A segment shorter than a quarter of length has its later point
        // pushed along the same direction to exactly that distance. With length 0.5 and d 0.05,
        // the offset is scaled by 0.125/0.05 = 2.5.
        for (int i = 2; i >= 0; i--)
        {
            float d = Vector2.Distance(controlPoints[i], controlPoints[i + 1]);
            if (d < (.25f * length))
            {
                controlPoints[i + 1] = controlPoints[i] + (controlPoints[i + 1] - controlPoints[i]) * 1f * .25f * length / d;
            }
        }
    }

    public void Init()
    {
        // Chooses at random which vertex of each pair gets the right edge of the texture frame.
        flipped = UnityEngine.Random.value > .5f;
        ResetControlPoints(1);
        startPosition = transform.localPosition;

        lagrange = new float[vertCount, 4];

        // Builds one weight row per vertex, with t stepping by 1/vertCount, so t never reaches 1:
        // for vertCount 10 it runs 0, 0.1 … 0.9.
        float t = 0;
        for (int i = 0; i < vertCount; i++)
        {
            LagrangeInit(i, t);
            t += 1f / vertCount;
        }
    }

    public void InitColors()
    {
        GradientColorKey[] colors = new GradientColorKey[5];
        GradientAlphaKey[] alphas = new GradientAlphaKey[5];
        float offset = 0.05f;
        Color color = Color.green;;
        for (int i = 0; i < 5; i++)
        {
            colors[i].color = color;
            // Key times are 0.05 + (i-1)·0.3167, giving about -0.267, 0.05, 0.367, 0.683 and 1.0.
            // Only non-beard strands then move key 0 to time 0 with rootColor.
            alphas[i].time = colors[i].time = offset + (i - 1) * ((1 - offset) / 3);
        }
        if (!isBeard)
        {
            colors[0].color=rootColor;
            colors[0].time=0;
        }
        alphas[0].alpha = alphas[1].alpha = alphas[2].alpha = alphas[3].alpha = alphas[4].alpha = 1;
        colorGradient.SetKeys(colors, alphas);
        lerpGradient.SetKeys(colors, alphas);
        colorOffset = UnityEngine.Random.value * 0.1f;
    }
	[Header("根部头发颜色")]
    public Color rootColor;

    float[,] lagrange;

    void LagrangeInit(int index, float t)
    {
        // Lagrange basis weights for nodes 0, .33, .66 and 1, so the curve passes through each
        // control point at its node; at t = 0 the row is 1, 0, 0, 0.
        float[] ts = new float[] { 0, .33f, .66f, 1 };
        for (int i = 0; i < 4; i++)
        {
            float l = 1;
            for (int j = 0; j < 4; j++)
            {
                if (i != j)
                    l *= (t - ts[j]) / (ts[i] - ts[j]);
            }
            lagrange[index, i] = l;
        }
    }

    public Vector3 LagrangeStep(int index)
    {
        Vector2 output = Vector2.zero;

        for (int i = 0; i < 4; i++)
        {
            output += controlPoints[i] * lagrange[index, i];
        }

        return output;
    }

    public void LimitLength()
    {
        // Runs forward so each shortened point is the base of the next segment's check. A segment
        // longer than a quarter of length is cut back to that distance.
        for (int i = 0; i < 3; i++)
        {
            float d = Vector2.Distance(controlPoints[i], controlPoints[i + 1]);
            if (d > (.25f * length))
            {
                controlPoints[i + 1] = controlPoints[i] + (controlPoints[i + 1] - controlPoints[i]) * 1f * .25f * length / d;
            }
        }
    }

    [Header("每挫头发的 宽度")]
    public float width = 0.05f;
    [Header("是否湿发")]
    public bool if_wet;

    public void ResetControlPoints(int multiplier)
    {
        controlPoints[0] = Vector2.zero;
        controlPoints[1] = Vector2.up * .33f * length * multiplier;
        controlPoints[2] = Vector2.up * .66f * length * multiplier;
        controlPoints[3] = Vector2.up * length * multiplier;
    }

    void SetNormalUVS()
    {
        int x = textureFrameIndex;
        // The atlas is 1024 wide, with 32 frames per row and rows 128 texels tall, wrapping after
        // 8 rows. Index 40 gives column 8 (u1 0.25) and row 1 (v1 0.75).
        float frameWidth = 32f / 1024;

        float u1 = (x % 32) * frameWidth;
        float v1 = 1 - ((x / 32) % 8) * 128f / 1024 - 128f / 1024;

        float heightPerPoint = 0.124f / ((vertCount - 2) / 2 - 1);

        for (int i = 0; i < vertCount / 2; ++i)
        {
            Vector2 point = new Vector2(u1, v1 + (i * heightPerPoint));
            // Both vertices of a pair share the point; then one of them, chosen by flipped, moves
            // to the frame's right edge.
            head.uvs[i * 2 + offset] = head.uvs[i * 2 + 1 + offset] = point;
            if (flipped)
                head.uvs[i * 2 + 1 + offset].x = (u1 + frameWidth);
            else
                head.uvs[i * 2 + offset].x = (u1 + frameWidth);
        }
    }

   public bool flipped;

    void SetShavedUVS()
    {
        if (razored)
        {
            for (int i = 0; i < vertCount / 2; ++i)
            {
                head.uvs[i * 2 + offset] = head.uvs[i * 2 + offset + 1] = new Vector2(0, 0);
            }
        }
        else
        {
            float u1 = 32f / 1024;
            float v1 = 0f;
            for (int i = 0; i < vertCount / 2; ++i)
            {
                // Unrazored shaved strands use the 32/1024-wide strip at the atlas's left, with v
                // rising by (32/1024)/(vertCount/2) per pair.
                v1 = (0 + (i * (32f / 1024) / (vertCount / 2)));
                head.uvs[i * 2 + offset] = head.uvs[i * 2 + offset + 1] = new Vector2(u1, v1);
                if (flipped)
                    head.uvs[i * 2 + offset].x = (u1 - 32f / 1024);
                else
                    head.uvs[i * 2 + offset + 1].x = (u1 - 32f / 1024);
            }
        }
    }

    public void UpdateColors(bool now = false)
    {
        // Measures the tilt of the first segment. Straight up gives -0.3, clamped to 0, and
        // sideways gives 1.0, so the root key shifts from rootColor toward key 1 as the strand
        // leans.
        float factor = (1f-controlPoints[1].normalized.y)*1.3f - .3f;
        factor = Mathf.Max(0, factor);
        GradientColorKey[] colors = colorGradient.colorKeys;
        if (!isBeard)
        {
            colors[0].color = Color.Lerp(rootColor, colors[1].color, factor);
        }
        if (wetFactor > 0)
        {
            for (int i = 0; i < colors.Length; i++)
            {
                if (now)
                    colors[i].color = colors[i].color;
                else
                    colors[i].color = Color.Lerp(colors[i].color, Color.black, this.wetFactor*.35f);
            }
        }
        // Shading goes into lerpGradient only, so colorGradient keeps its base colours and
        // repeated calls do not darken further.
        lerpGradient.colorKeys = colors;

        float step = 1f / (vertCount / 2);

        for (int i = 0; i < vertCount / 2; i++)
        {
            if (now)
                head.colors[i * 2 + offset] = head.colors[i * 2 + offset + 1];
            else
                head.colors[i * 2 + offset] = head.colors[i * 2 + offset + 1] = lerpGradient.Evaluate((i) * step);
        }
    }

    public void UpdatePositions()
    {
        // Each curve sample gets an extra forward offset that grows by length·0.1/vertCount.
        // Shaved strands start at vertex 0 with no offset; others leave vertex 0 for the root
        // edge.
        float step = length * .1f / (vertCount);

        float forward = 0;

        int start = 2;

        if (shaved)
        {
            step = 0;
            start = 0;
        }

        for (int i = start; i < vertCount; i += 2)
        {
            
            forward += step;
            head.vertices[(offset) + i] = Vector3.forward * forward + LagrangeStep(i - start);
        }

        Vector3 diff = head.vertices[(offset) + 2] - head.vertices[(offset) + 4];

        Vector3 firstMid = diff.normalized;
        if (!shaved)
            head.vertices[(offset)] = Vector3.zero + firstMid * width;
        Vector3 lastPerp = Vector3.zero;
        Vector3 mid = Vector3.zero;
        for (int i = 1; i < vertCount - 1; i += 2)
        {
            Vector3 point1 = head.vertices[(offset) + i + 1];
            Vector3 point2 = head.vertices[(offset) + i - 1];
            diff = point1 - point2;
            Vector3 perp = Vector3.Cross(diff, Vector3.forward);
            // Averages this segment's perpendicular with the previous one. The odd vertex goes to
            // centre plus mid and the even one to centre minus mid, so each pair sits 2·width
            // apart.
            mid = ((lastPerp + perp).normalized) * width;
            head.vertices[(offset) + i] = head.vertices[(offset) + i - 1] + mid;
            head.vertices[(offset) + (i - 1)] -= mid;
            lastPerp = perp;
        }
        head.vertices[(offset) + vertCount - 2] = head.vertices[(offset) + vertCount - 3] + mid;
        head.vertices[(offset) + vertCount - 1] = head.vertices[(offset) + vertCount - 2] - mid;

        UpdateUVS();
        transform.localPosition = startPosition;
    }

    public void UpdateUVS()
    {
        if (shaved)
            SetShavedUVS();
        else
            SetNormalUVS();
    }
}
}
