/// <summary>
/// Marker type whose presence makes the generator build an empty terrain stretch.
/// </summary>
public class EmptyBlock : TerrainBlock
{

}
