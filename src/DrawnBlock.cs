using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Block whose vertices are drawn by the designer, handed out in chunks like HillGenerator2000's.
/// </summary>
public class DrawnBlock : TerrainBlock
{
    public Vector2[] Points;

    void Awake()
    {
        Width = Points.Length;
        CountLeft = Width;
    }

    /// <summary>
    /// Returns count points from CurrentCount onward, raised by lastVertexPoint; asking past the
    /// drawn points throws.
    /// </summary>
    public Vector2[] GetVerts(int count, float lastVertexPoint)
    {
        var verts = new List<Vector2>();

        for (int i = CurrentCount; i < CurrentCount + count; i++)
        {
            verts.Add(new Vector2(Points[i].x, Points[i].y + lastVertexPoint));
        }

        CountLeft -= count;
        CurrentCount += count;
        return verts.ToArray();
    }
}
