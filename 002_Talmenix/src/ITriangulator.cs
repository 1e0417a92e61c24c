    /// <summary>
    /// Fill returns new edges, triangles and triangle edges as int arrays.
    /// </summary>
    public interface ITriangulator
    {
        void Fill(out int[] newEdges, out int[] newTriangles, out int[] newTriangleEdges);
    }
