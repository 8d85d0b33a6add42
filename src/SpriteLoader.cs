/*
 * In HD graphics quality, loads a sprite asset bundle from disk and swaps each SpriteRenderer's
 * sprite for the matching HD sprite in the bundle; other quality settings change nothing.
 */
using UnityEngine;
using System.Collections;

public class SpriteLoader : MonoBehaviour 
{
    IEnumerator Start()
    {
        if (GraphicsInitializer.GraphicsQuality == Enums.GraphicsQuality.HD)
        {
            // Replace turns a path like /game/Assets into /game/AssetBundles/, so the file read is
            // /game/AssetBundles/ANDROID.unity3d.
            string url = "file://" + Application.dataPath.Replace("Assets", "AssetBundles/") + "ANDROID.unity3d";

            WWW www = new WWW(url);

            yield return www;

            if (www.error == null)
            {
                // FindObjectsOfTypeAll also returns inactive objects, so hidden renderers are
                // upgraded too.
                SpriteRenderer[] renderers =
                Resources.FindObjectsOfTypeAll<SpriteRenderer>();

                AssetBundle bundle = www.assetBundle;

                foreach (SpriteRenderer renderer in renderers)
                {
                    if (renderer.sprite != null && renderer.sprite.name != null)
                    {
                        string hdSpriteName = renderer.sprite.name;
                        // Every "SD" in the name becomes "HD", e.g. "car_SD" to "car_HD"; names
                        // without it are looked up unchanged.
                        if (hdSpriteName.Contains("SD"))
                        {
                            hdSpriteName = hdSpriteName.Replace("SD", "HD");
                        }

                        // A name absent from the bundle yields null and the renderer keeps its
                        // current sprite.
                        Sprite hdSprite = bundle.Load(hdSpriteName, typeof(Sprite)) as Sprite;

                        if (hdSprite != null)
                        {
                            renderer.sprite = hdSprite;
                        }
                        else if (bundle.Contains(hdSpriteName))
                        { 
                            Debug.Log("löyty");
                        }
                    }
                }

                // Unload all without destroying objects using bundle.Unload()
                www.assetBundle.Unload(false);
                www.Dispose();
            }
            else
            {
                Debug.Log("Couldn't load spritebundles! Did you remember to build them?");

                if (www != null)
                {
                    www.Dispose();
                }
            }
        }
    }
}
