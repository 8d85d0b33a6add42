// Engine stand-in: what the scripts touch of rendering, kept as plain state (renderers, materials,
// sprites, texts, orthographic cameras, particles, animators, the immediate-mode GUI's texts).
// Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool visible = true;
        Material instance;

        public bool enabled { get { return visible; } set { visible = value; } }

        public Material material
        {
            get { return instance ?? (instance = new Material { name = name }); }
            set { instance = value; }
        }

        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        /// <summary>
        /// Does nothing in this stub, whereas Unity's SetColor stores the colour on the material
        /// for GetColor and rendering.
        /// </summary>
        public void SetColor(string propertyName, Color color) { }
    }

    public class Texture : Object { }

    public sealed class Texture2D : Texture { }

    public sealed class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The rect and pivot are ignored and only a name is set. Unity builds the sprite from
            // that part of the texture with that pivot.
            return new Sprite { name = texture == null ? "Sprite" : texture.name };
        }
    }

    public sealed class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
        public int fontSize;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Color backgroundColor;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras)
                    if (c.CompareTag("MainCamera"))
                        return c;
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (Object o in Engine.Find(typeof(Camera), false))
                    if (((Camera)o).enabled)
                        list.Add((Camera)o);
                return list.ToArray();
            }
        }

        float HalfHeight { get { return orthographicSize; } }
        float HalfWidth { get { return orthographicSize * Screen.width * rect.width / (Screen.height * rect.height); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = (position.x / Screen.width - rect.x) / rect.width, vy = (position.y / Screen.height - rect.y) / rect.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (vx * 2f - 1f) * HalfWidth, c.y + (vy * 2f - 1f) * HalfHeight, c.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(((position.x - c.x) / HalfWidth + 1f) * 0.5f, ((position.y - c.y) / HalfHeight + 1f) * 0.5f, position.z - c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
        }
    }

    public sealed class ParticleSystem : Component
    {
        public void Play() { }
    }

    public sealed class Animator : Behaviour
    {
        public void Play(string stateName) { }
        public void SetTrigger(string name) { }
    }

    public class GUIStyle { }

    public sealed class GUISkin : ScriptableObject
    {
        GUIStyle area = new GUIStyle();
        public GUIStyle textArea { get { return area; } set { area = value; } }
    }

    public class GUI
    {
        internal static readonly List<string> texts = new List<string>();

        internal static void BeginFrame() { texts.Clear(); }

        public static string TextArea(Rect position, string text, GUIStyle style)
        {
            texts.Add(text);
            return text;
        }
    }

    public sealed class Screen
    {
        /// <summary>
        /// Fixed here and assignable, whereas Unity's Screen.width and height are read-only and
        /// report the actual window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public sealed class SystemInfo
    {
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }
}
