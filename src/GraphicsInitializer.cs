/// <summary>
/// Decides the graphics quality that SpriteLoader reads.
/// </summary>
public static class GraphicsInitializer
{
    public static Enums.GraphicsQuality GraphicsQuality { get; set; }
}
