/// <summary>
/// An edge of a hull's mesh, by the indices of its two vertices.
/// </summary>
public class Edge
{
    public int index0;
    public int index1;

    public Edge(int index0, int index1)
    {
        this.index0 = index0;
        this.index1 = index1;
    }
}
