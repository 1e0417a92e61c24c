/*
 * Spawns a HairPrefab on any object named Sphere. In each frame that the right button is held, a
 * ray from the main camera through the cursor gives the hit point and surface normal that place
 * and orient it.
 */
using UnityEngine;
using Talmenix.PathCreator;

public class GrowUpHair : MonoBehaviour {

    public GameObject HairPrefab;

    public int HairNum = 10;

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButton(1))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name != "Sphere") { return; }
                GameObject obj = Instantiate(HairPrefab, hit.point, Quaternion.identity);
                // Looking at a point just inside the surface turns the forward axis against the
                // normal. The X Euler angle is then lowered by 90 degrees.
                obj.transform.LookAt(hit.point - hit.normal);
                obj.transform.localEulerAngles = new Vector3(obj.transform.localEulerAngles.x - 90, obj.transform.localEulerAngles.y, obj.transform.localEulerAngles.z);
            }
        }
    }
}
