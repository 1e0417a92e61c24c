/*
 * Asset storing curve path data as lists of points, Bezier flags, and start and end control
 * points, plus selected indices and a point mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.PathCreator
{
    public class CurvePathAsset : ScriptableObject
    {
	    public int selectedPointIndex;
	    public int selectedPathIndex;

	    public List<Vector3> points;
	    public List<Boolean> isBezier;
	    public List<Vector3> startControlPoints;
	    public List<Vector3> endControlPoints;

	    public CurvePath.PointMode pointMode;
    }
}
