/*
 * Pairs a material with a static flag so that together they act as a value-compared key.
 */
using UnityEngine;

public class FS_MeshKey
{
    public bool isStatic;
    public Material mat;

    public FS_MeshKey(Material m, bool s)
    {
        this.isStatic = s;
        this.mat = m;
    }

    public override bool Equals(object obj)
    {
        if (obj is FS_MeshKey)
        {
            FS_MeshKey obj2 = (FS_MeshKey)obj;
            if (obj2.isStatic == this.isStatic && obj2.mat == this.mat)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// XORs the hashes of the same two fields that Equals compares, so equal keys hash alike.
    /// </summary>
    public override int GetHashCode() { return isStatic.GetHashCode() ^ mat.GetHashCode(); }
}
