/*
 * Computes points on a 3D circle from a normal, a centre and a radius. It crosses the normal with
 * the x axis (or the y axis if they are parallel) to get a unit vector a, then crosses again to
 * get a second unit vector b; a and b are perpendicular to each other and lie in the circle's
 * plane. Each point is centre + R·cos(angle)·a + R·sin(angle)·b. Other components reach
 * CacluatePoint through the static Instance. Both methods overwrite the shared fields a, b, al, bl
 * and circleXYZ.
 */
using UnityEngine;

public class CalculateCircle : MonoBehaviour {

    //单例
    public static CalculateCircle Instance;

    private Vector3 circleCentre = new Vector3(1,2,3);

    //圆的半径
    private float circleR = 3;

    private Vector3 a;

    private Vector3 al;

    //标准正交基的 第二方向向量
    private Vector3 b;

    //标准正交基的 第二方向向量
    private Vector3 bl;

    //和圆心如成的向量
    private Vector3 n = new Vector3(1, 2, 3);

    //标识向量1
    private Vector3 i1 = new Vector3(1, 0, 0);
    //标识向量2
    private Vector3 i2 = new Vector3(0, 1, 0);

    private Vector3 circleXYZ;

    private GameObject pointItem;

    void Start ()
    {
        // Instance is only assigned here, so it stays null until this component's Start has run.
        Instance = this;
    }
	
	void Update () {
	
	}

    private void calculateXYZ()
    {
        // The cross product is zero when n is parallel to the x axis, so the y axis is used as a
        // fallback to still get a perpendicular vector.
        al = Vector3.Cross(n, i1);
        if (al == Vector3.zero)
        {
            al = Vector3.Cross(n, i2);
        }
        a = Vector3.Normalize(al);

        // a is a unit vector perpendicular to n, so n × a is perpendicular to both and has the
        // length of n; normalizing it gives the second basis vector.
        bl = Vector3.Cross(n, a);
        b = Vector3.Normalize(bl); 

        // Walks the full turn in π/8 steps and places a sphere primitive at each computed point.
        for (float i = 0; i <= 2 * Mathf.PI; i += Mathf.PI / 8)
        {
                circleXYZ.x = circleCentre.x + circleR * Mathf.Cos(i) * a.x + circleR * Mathf.Sin(i) * b.x;
                circleXYZ.y = circleCentre.y + circleR * Mathf.Cos(i) * a.y + circleR * Mathf.Sin(i) * b.y;
                circleXYZ.z = circleCentre.z + circleR * Mathf.Cos(i) * a.z + circleR * Mathf.Sin(i) * b.z;

                pointItem = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                pointItem.transform.position = circleXYZ;
        }
    }

    //计算角度
    public Vector3 CacluatePoint(Vector3 normal,Vector3 centerPoint ,float circleR,float angle)
    {
        al = Vector3.Cross(normal, i1);
        if (al == Vector3.zero)
        {
            al = Vector3.Cross(normal, i2);
        }
        a = Vector3.Normalize(al);

        bl = Vector3.Cross(normal, a);
        b = Vector3.Normalize(bl);

        // With angle 0 the point is centerPoint + circleR·a; with angle π/2 it is centerPoint +
        // circleR·b.
        circleXYZ.x = centerPoint.x + circleR * Mathf.Cos(angle) * a.x + circleR * Mathf.Sin(angle) * b.x;
        circleXYZ.y = centerPoint.y + circleR * Mathf.Cos(angle) * a.y + circleR * Mathf.Sin(angle) * b.y;
        circleXYZ.z = centerPoint.z + circleR * Mathf.Cos(angle) * a.z + circleR * Mathf.Sin(angle) * b.z;
        return circleXYZ;
    }
}
