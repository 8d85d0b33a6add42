// Stand-in for the Terrain2D plug-in's TerrainEditor2D, in the copy the game changed (its methods take
// game types, so it is compiled into the game). The plug-in's mesh work is not rebuilt: no mesh is
// drawn. The game's own vertex logic is: each piece continues from the last vertex of the piece before
// it, and its vertices become the piece's EdgeCollider2D. Hills lay their vertices half a unit apart,
// drawn blocks one unit apart; the checkpoint, boss point, finish line and empty pieces are flat runs
// of 101 vertices two units apart, and the start piece a short flat run ending at x 0, each with its
// object placed at the piece's end.
using System.Collections.Generic;
using UnityEngine;

public class TerrainEditor2D : MonoBehaviour
{
    const int HillVertices = 202;
    const int DrawnVertices = 101;
    const int FlatVertices = 101;

    // Where the terrain laid so far ends; the start piece sets it.
    static Vector2 end;

    public Material MainMaterial;
    public int TextureSize;
    public bool CreateCap;
    public Material CapMaterial;
    public int CapTextureTiling;
    public float CapHeight;
    public float CapOffset;

    readonly List<Vector2> vertices = new List<Vector2>();

    public static GameObject InstantiateTerrain2D(Vector3 position)
    {
        GameObject go = new GameObject("New Terrain2D");
        go.transform.position = position;
        go.AddComponent<EdgeCollider2D>();
        go.AddComponent<TerrainEditor2D>();
        return go;
    }

    void Lay(Vector2[] heights, float spacing)
    {
        foreach (Vector2 point in heights)
        {
            end = new Vector2(end.x + spacing, point.y);
            vertices.Add(end);
        }
    }

    void LayFlat(float height, GameObject placed)
    {
        Vector2[] flat = new Vector2[FlatVertices];
        for (int i = 0; i < flat.Length; i++)
            flat[i] = new Vector2(0f, height);
        Lay(flat, 2f);
        if (placed != null)
            placed.transform.position = new Vector3(end.x, end.y, placed.transform.position.z);
    }

    /// <summary>Puts the vertices, in this object's space, into its EdgeCollider2D.</summary>
    public void UpdateCollider()
    {
        List<Vector2> local = new List<Vector2>();
        foreach (Vector2 v in vertices)
            local.Add(transform.InverseTransformPoint(v));
        GetComponent<EdgeCollider2D>().points = local.ToArray();
    }

    /// <summary>The height of this piece's last vertex, where the next piece joins.</summary>
    public float GetLastVertexPoint()
    {
        return vertices.Count > 0 ? vertices[vertices.Count - 1].y : end.y;
    }

    public void HillTerrain(HillGenerator2000 block, float lastVertexPoint)
    {
        Lay(block.GetVerts(Mathf.Min(HillVertices, block.Width - block.CurrentCount), lastVertexPoint), 0.5f);
    }

    public void Terrain2D(DrawnBlock block, float lastVertexPoint)
    {
        Lay(block.GetVerts(Mathf.Min(DrawnVertices, block.Width - block.CurrentCount), lastVertexPoint), 1f);
    }

    public void Checkpoint(Checkpoint checkpoint, float lastVertexPoint)
    {
        LayFlat(lastVertexPoint, checkpoint == null ? null : checkpoint.gameObject);
    }

    public void Bosspoint(float lastVertexPoint) { LayFlat(lastVertexPoint, null); }

    public void FinishLine(GameObject finishLine, float lastVertexPoint) { LayFlat(lastVertexPoint, finishLine); }

    public void EmptyBlock(float lastVertexPoint) { LayFlat(lastVertexPoint, null); }

    /// <summary>The level's first piece: a short flat run ending at x 0, where the start point stands.</summary>
    public void Startpoint(GameObject startpoint, float lastVertexPoint)
    {
        end = new Vector2(-20f, lastVertexPoint);
        vertices.Add(end);
        end = new Vector2(0f, lastVertexPoint);
        vertices.Add(end);
        startpoint.transform.position = new Vector3(end.x, end.y, startpoint.transform.position.z);
    }
}
