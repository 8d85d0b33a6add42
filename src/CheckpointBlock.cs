/// <summary>
/// Marker type; the builder places the checkpoint prefab for it.
/// </summary>
public class CheckpointBlock : TerrainBlock
{

}
