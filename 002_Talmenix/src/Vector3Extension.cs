using UnityEngine;

public static class Vector3Extension
{
    /// <summary>
    /// 以 currentDir 为前之后，看 currentDir 是在 previousDir 的左边还是右左边，
    /// 左边返回true，右边返回false
    /// </summary>
    /// <returns><c>true</c>, if dir was rotated, <c>false</c> otherwise.</returns>
    /// <param name="vector3">Vector3.</param>
    /// <param name="currentDir">Current dir.</param>
    /// <param name="previousDir">Previous dir.</param>
    public static bool RotateDir(this Vector3 vector3, Vector3 currentDir, Vector3 previousDir)
    {
        // Only the z of the cross product is read, so both directions are treated as lying in the
        // XY plane. current (1,0,0) and previous (0,1,0) give z = 1, which returns true. Parallel
        // directions give 0 and return false.
        if (Vector3.Cross(currentDir, previousDir).z > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
