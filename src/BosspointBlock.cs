/// <summary>
/// Marker type; the builder lays the boss piece for it.
/// </summary>
public class BosspointBlock : TerrainBlock
{

}
