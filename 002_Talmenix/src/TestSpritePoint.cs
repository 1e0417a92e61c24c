/*
 * On Start, sorts the rope points from highest to lowest local y, gives each one a FixedJoint and
 * links each joint to the Rigidbody of the point above it. In LateUpdate, turns each point to face
 * the next one down.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestSpritePoint : MonoBehaviour {
    [Header("绳子点集")]
    public List<Transform> _ropePointList = new List<Transform>(); //绳子所有点

    private void SortRopePoint()
    {
        bool hasSort = true;

        // Bubble sort: passes repeat until one pass makes no swap. Points with equal y are never
        // swapped, so the loop ends.
        while (hasSort)
        {
            hasSort = false;

            for(int i = 0; i < _ropePointList.Count - 1; i++)
            {
                if(_ropePointList[i].localPosition.y < _ropePointList[i + 1].localPosition.y)
                {
                    Transform p = _ropePointList[i];
                    _ropePointList[i] = _ropePointList[i + 1];
                    _ropePointList[i + 1] = p;

                    hasSort = true;
                }
            }
        }

    }

    // Use this for initialization
    void Start () {
        SortRopePoint();

        Joint[] joints = new Joint[_ropePointList.Count];

        for (int i = 0; i < _ropePointList.Count; i++)
        {
            // A joint needs a Rigidbody, so Unity adds one along with the FixedJoint; the
            // GetComponent call below relies on that.
            joints[i] = _ropePointList[i].gameObject.AddComponent<FixedJoint>();
        }

        for (int i = 0; i < joints.Length - 1; i++)
        {
            // The first joint keeps no connected body, so it is fixed in world space and holds the
            // top of the rope.
            joints[i + 1].connectedBody = joints[i].transform.GetComponent<Rigidbody>();

            Debug.Log("connectedBody");
        }
    }
	
	// Update is called once per frame
	void Update () {
       
    }

    private void LateUpdate()
    {
        for (int i = 0; i < _ropePointList.Count - 1; i++)
        {
            _ropePointList[i].LookAt(_ropePointList[i + 1]);
        }
    }
}
