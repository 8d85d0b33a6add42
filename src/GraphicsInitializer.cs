using UnityEngine;

/// <summary>
/// Decides the graphics quality once per run, in InitScene: HD sprites on a screen at least 720
/// pixels high outside the Android 2 family, SD otherwise. SpriteLoader reads the result.
/// </summary>
public class GraphicsInitializer : MonoBehaviour
{
    private static bool decided;

    public static Enums.GraphicsQuality GraphicsQuality { get; private set; }

    void Awake()
    {
        if (!decided)
        {
            decided = true;

            if (Screen.height >= 720 && GameInfo.AndroidFamily != Enums.AndroidFamily.Two)
                GraphicsQuality = Enums.GraphicsQuality.HD;
            else
                GraphicsQuality = Enums.GraphicsQuality.SD;

            Debug.Log("Graphics quality: " + GraphicsQuality);
        }
    }
}
