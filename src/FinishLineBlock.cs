/// <summary>
/// Marker type that makes the generator place the finish line prefab.
/// </summary>
public class FinishLineBlock : TerrainBlock
{

}
