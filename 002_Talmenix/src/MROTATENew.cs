/*
 * Builds a tube mesh that winds around a quadratic Bezier curve from starObject through
 * BeizerControllerObject to endObject. Each frame, Update refreshes the end directions and
 * OnBulidPath samples circleStep points: each point lies at distance R from the curve and turns
 * CyclesCount full times around it. OnBulidPath then uses the step between neighbouring points as
 * a normal and puts a ring of 31 vertices of radius m_MeshR around each point through
 * CalculateCircle.Instance. SetTriangles stitches neighbouring rings together. GetPoint also moves
 * and rotates CenterObject as a moving frame, so samples depend on the order in which they are
 * taken.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MROTATENew : MonoBehaviour {

    private bool _isStart;
    private Transform _center;
    private Transform _surround;

    //速度
    public float _distance = 10;
    public float _speed = 10;

    //自转角度
    public float _angle = 2;

    //数值 value
    private float _value = 1;

    //生成的条纹星圈数
    public int CyclesCount = 3;

    //起始点
    public GameObject starObject;

    //终点
    public GameObject endObject;

    //中心点
    public GameObject CenterObject;

    //贝塞尔控制点
    public GameObject BeizerControllerObject;

    //圆的半径
    public float R = 3;

    /// <summary>
    /// Number of samples along the curve; 300 samples give 299 rings of 31 vertices, which is 9269
    /// vertices.
    /// </summary>
    public int circleStep = 300;

    public Vector3 FromDir;

    public Vector3 ToDir;

    public List<Vector3> verts;

    public Mesh mesh;

    private List<int> triangles = new List<int>();

    //圆周的点坐标
    private List<Vector3> _pos = new List<Vector3>();

    private List<Quaternion> qu;

    private List<Vector3> normal;

    //进度条
    private float time;

    //网格圆圈的半径
    public float m_MeshR = 0.3f;

    /// <summary>
    /// 点             圆心的位置    半径    
    /// 
    /// 圆上的点怎么求
    /// </summary>
    /// <param name="pos"></param>
    private void GetCirclePoint(Vector3[] pos,Quaternion[] dir,bool draw)
    {
        // Places 31 vertices per point in the local XY plane, rotated by dir and moved to the
        // point. Index 0 and index 30 both land at angle 0, so each ring repeats its first vertex
        // as a seam.
        for (int index = 0; index < pos.Length; index++)
        {
            for (int i = 0; i < 31; ++i)
            {
                float _t = 2 * Mathf.PI * i / 30 ;

                Vector3 nextPos = new Vector3(m_MeshR * Mathf.Cos(_t), m_MeshR * Mathf.Sin(_t), 0);

                nextPos = dir[index] * nextPos + pos[index];
                // Mesh vertices are in this object's local space, so world positions are converted
                // with worldToLocalMatrix.
                nextPos = transform.worldToLocalMatrix.MultiplyPoint(nextPos);

                verts.Add(nextPos);
            }
        }
        Debug.Log("verts---" + verts.Count);
    }


    //通过法向量求出法平面的点
    private void GetCirclePointUseNormal(Vector3[] pos, Vector3[] normal, bool draw)
    {
        for (int index = 0; index < pos.Length; index++)
        {
            for (int i = 0; i < 31; ++i)
            {
                float _t = 2 * Mathf.PI * i / 30 ;

                
                // The ring lies in the plane perpendicular to normal[index], which is the step to
                // the next sample, so each ring faces along the path.
                Vector3 nextPos = CalculateCircle.Instance.CacluatePoint(normal[index], pos[index], m_MeshR, _t);
                nextPos = transform.worldToLocalMatrix.MultiplyPoint(nextPos);

                verts.Add(nextPos);
            }
        }
    }


    //计算方向
    public Quaternion CalculateDir(Vector3 fromPoint ,Vector3 toPoint)
    {
        // Returns the rotation that turns the forward axis toward the direction from fromPoint to
        // toPoint.
        return Quaternion.FromToRotation(Vector3.forward, toPoint - fromPoint);
    }

    //计算切线法向量
    public Vector3 CaculateNormal(Vector3 fromPoint,Vector3 toPoint)
    {
        return toPoint - fromPoint;
    }

    /// <summary>
    /// 起始坐标起始角度 圆心位置起始角度 末尾坐标末尾角度 圆心位置和末尾角度
    /// </summary>
    /// <param name="t"></param>
    /// <param name="centerqu"></param>
    /// <returns></returns>
    private Vector3 GetPoint(float t ,out Quaternion centerqu)
    {
        Vector3 res = Vector3.zero;

        //起始点到终点的距离
        float d = Vector3.Distance(starObject.transform.position, endObject.transform.position);

        //计算条纹的角度 CyclesCount【1圈360度，12个条纹】
        float angle = 360 * CyclesCount;

        //计算当前条纹网格的角度【一个条纹4度】
        float currentAngle = angle * t;

        //条纹旋转的方向
        Vector3 rolateDir = Vector3.Normalize(endObject.transform.position - starObject.transform.position);

        //计算当前条纹旋转的参数
        Quaternion rq = Quaternion.AngleAxis(currentAngle, rolateDir);

       
        //计算贝塞尔曲线上的点（贝塞尔曲线的公式，得到的是圆心，不是圆）
        Vector3 cqu = GetBeizerPoint(starObject.transform.position, 
            BeizerControllerObject.transform.position, endObject.transform.position, t);

        //获取中心物体的位置
        CenterObject.transform.position = cqu;

        //根据起始点的方向和斜率 / 结束点的方向和斜率获取当前旋转的向量
        Quaternion vr0 = CenterObject.transform.rotation;

        //获取变量当前的方向和斜率
        vr0.SetFromToRotation(CenterObject.transform.up, GetCurrentDir(t));
        
        //获取中心点物体当前的方向量
        CenterObject.transform.rotation = vr0 * CenterObject.transform.rotation;

        //输出中心点的旋转参数
        centerqu = CenterObject.transform.rotation;

        //计算圆的实际的所有点可以使用法向量
        Quaternion rq1 = Quaternion.AngleAxis(currentAngle, GetCurrentDir(t));

        //计算实际的点
        res = rq1 * CenterObject.transform.forward * R + cqu;
        return res;
    }

    private Vector3 GetCurrentDir(float t)
    {
        // FromDir and ToDir are the two legs of the control polygon. The tangent of a quadratic
        // Bezier is 2·Lerp(FromDir, ToDir, t), so this result points along the tangent at half its
        // length.
        Vector3 startDir = FromDir;
        Vector3 endDir = ToDir;
        Vector3 currentDir = Vector3.zero;
        currentDir = Vector3.Lerp(startDir, endDir, t);
        return currentDir;
    }

    //获取贝塞尔曲线上的点 贝塞尔曲线 

    private Vector3 GetBeizerPoint(Vector3 fromPos, Vector3 controllPos, Vector3 toPos, float t)
    {
        Vector3 pos;
        // Expanded form of (1-t)²·from + 2t(1-t)·control + t²·to; t = 0 gives fromPos and t = 1
        // gives toPos.
        pos.x = t * t * (toPos.x - 2 * controllPos.x + fromPos.x) + fromPos.x + 2 * t * (controllPos.x - fromPos.x);
        pos.y = t * t * (toPos.y - 2 * controllPos.y + fromPos.y) + fromPos.y + 2 * t * (controllPos.y - fromPos.y);
        pos.z = t * t * (toPos.z - 2 * controllPos.z + fromPos.z) + fromPos.z + 2 * t * (controllPos.z - fromPos.z);
        return pos;
    }

    private void Awake()
    {
        mesh = new Mesh();
        mesh.name = "Pipe";

        var childMF = GetComponent<MeshFilter>();
        if (childMF != null)
        {
            // The generated mesh is shared with the MeshFilter, so later rebuilds of mesh show up
            // directly.
            childMF.sharedMesh = mesh; 
        }

        // The three scene objects must be assigned before Awake, because they are read here.
        FromDir =  BeizerControllerObject.transform.position - starObject.transform.position;
        ToDir = endObject.transform.position  - BeizerControllerObject.transform.position;
        verts = new List<Vector3>();
        triangles = new List<int>();
    }

    IEnumerator InitEnd()
    {
        yield return new WaitForSeconds(1);
        _isStart = true;
    }

    private void OnBulidPath()
    {
        verts.Clear();
        _pos.Clear();
        qu = new List<Quaternion>();
        normal = new List<Vector3>();
        for (var i = 0; i < circleStep; i++)
        {
            // t runs from 0 up to (circleStep-1)/circleStep and never reaches 1, so the end point
            // itself is never sampled.
            float t = (float)i / (float)circleStep;
            Quaternion centerqu ;
            _pos.Add(GetPoint(t,out centerqu));

            qu.Add(centerqu);
        }

        // Each normal is the step from one sample to the next, which gives one fewer normal than
        // there are points.
        for(int i = 0; i < _pos.Count - 1; i++)
        {
            qu.Add(CalculateDir(_pos[i + 1],_pos[i]));
            normal.Add(_pos[i + 1] - _pos[i]);
        }
        // Removes the last point, which has no following step, so _pos and normal have the same
        // length.
        _pos.RemoveAt(_pos.Count - 1);

        GetCirclePointUseNormal(_pos.ToArray(), normal.ToArray(), false);
        
        // Clearing first drops the previous triangles, so assigning a new vertex array cannot
        // clash with old indices.
        mesh.Clear();

        mesh.vertices = verts.ToArray();
        SetTriangles();
        mesh.RecalculateNormals();
    }

    private void SetTriangles()
    {
        triangles.Clear();
        // Each ring holds 31 vertices, so i + 31 is the same slot on the next ring. The bound
        // keeps i + 32 inside the vertex list.
        for(int i = 0;  i < verts.Count - 30  - 2; i++)
        {
            // Two triangles per quad: (i, i+1, i+31) and (i+31, i+1, i+32).
            triangles.Add(i);
            triangles.Add(i + 1);
            triangles.Add(i + 1 + 30 );
            triangles.Add(i + 1 + 30);
            triangles.Add(i + 1);
            triangles.Add(i + 30 + 1 + 1);
        }
        mesh.triangles = triangles.ToArray();
    }

    /// <summary>
    /// Directions and mesh are rebuilt every frame, so moving the start, control or end object
    /// reshapes the tube live.
    /// </summary>
    void Update()
    {
        FromDir = BeizerControllerObject.transform.position - starObject.transform.position;
        ToDir = endObject.transform.position - BeizerControllerObject.transform.position;
        OnBulidPath();
    }
    void OnDrawGizmos()
    {

    }
}
