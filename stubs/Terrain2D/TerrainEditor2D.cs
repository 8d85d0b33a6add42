// Stand-in for the Terrain2D plug-in's TerrainEditor2D, in the copy the game changed (its methods take
// game types, so it is compiled into the game). No mesh is drawn; the race issue gives it its work.
using UnityEngine;

public class TerrainEditor2D : MonoBehaviour
{
    public Material MainMaterial;
    public int TextureSize;
    public bool CreateCap;
    public Material CapMaterial;
    public int CapTextureTiling;
    public float CapHeight;
    public float CapOffset;

    public static GameObject InstantiateTerrain2D(Vector3 position)
    {
        GameObject go = new GameObject("New Terrain2D");
        go.transform.position = position;
        go.AddComponent<EdgeCollider2D>();
        go.AddComponent<TerrainEditor2D>();
        return go;
    }

    public void UpdateCollider() { }

    public float GetLastVertexPoint() { return 0f; }

    public void HillTerrain(HillGenerator2000 block, float lastVertexPoint) { }

    public void Terrain2D(DrawnBlock block, float lastVertexPoint) { }

    public void Checkpoint(Checkpoint checkpoint, float lastVertexPoint) { }

    public void Bosspoint(float lastVertexPoint) { }

    public void FinishLine(GameObject finishLine, float lastVertexPoint) { }

    public void EmptyBlock(float lastVertexPoint) { }

    public void Startpoint(GameObject startpoint, float lastVertexPoint) { }
}
