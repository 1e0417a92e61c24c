/*
 * Samples curve once at Start into a fixed array of points, then drops the curve reference, and
 * serves the resulting polyline's length and per-point events.
 */
using System;
using UnityEngine;

namespace Talmenix.Olympic
{
  public class Waypoints : MonoBehaviour
  {
    public global::BezierCurve curve;
	public Vector3[] points;
	public WaypointEventData[] events;
	float length;
	bool dirty;
	
    public int resolution = 30;
	
	public float speedMutiplier = 1;
	
	void Start()
	{
		BakeWayPoints();
	    curve = null;
    }
	
	public void BakeWayPoints()
	{
	    if(curve == null)
	    {
	        Debug.LogError("no curve.");
	        return;
	    }
		points = new Vector3[resolution];
		for(int i=0;i<resolution;i++)
		{
			// t runs from 0 to (resolution-1)/resolution, so 30 samples stop at 29/30 and never
			// reach 1.
			Vector3 point = curve.GetPointAt(i/(float)resolution);
			points[i] = point;
		}
		dirty=true;
	}
	
	public WaypointEventData GetEvent(int pointIndex)
	{
		// Returns the first event whose index matches, or null if none does.
		foreach(var e in events)
		{
			if(e.index==pointIndex)
			{
				return e;
			}
		}
		return null;
	}
	
	public float EstimatedLength()
	{
		// Baking sets dirty, so the sum of segment lengths is cached until the next bake.
		if(!dirty)
		{
			return length;
		}
		if(points==null || points.Length==0)
		{
			return 0;
		}
		int numPoints = points.Length; 
		length = 0;
		for(int i=0;i<numPoints-1;i++)
		{
			length += (points[i+1]-points[i]).magnitude;
		}
		dirty = false;
		return length;
	}
  }
	
	[Serializable]
	public class WaypointEventData
	{
		public const string EVENT_PREFIX = "WPEvent_";
		public int index;
		public string eventName;
		public string[] eventData;
	}
	
}
