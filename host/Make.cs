// Building blocks for the scenes and prefabs the host stands in for: named objects in a hierarchy,
// blank sprites, texts and buttons with the colliders their scripts need.
using UnityEngine;

namespace Host
{
    public static class Make
    {
        public static GameObject Node(string name, Transform parent = null, float x = 0f, float y = 0f, bool active = true, string tag = null)
        {
            GameObject go = new GameObject(name);
            if (tag != null)
                go.tag = tag;
            if (parent != null)
                go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, 0f);
            if (!active)
                go.SetActive(false);
            return go;
        }

        public static T Add<T>(this GameObject go) where T : Component { return go.AddComponent<T>(); }

        public static SpriteRenderer Sprite(string name, Transform parent, float x = 0f, float y = 0f, bool visible = true)
        {
            SpriteRenderer r = Node(name, parent, x, y).Add<SpriteRenderer>();
            r.sprite = Resources.Load<Sprite>("Art/" + name);
            r.enabled = visible;
            return r;
        }

        /// <summary>A text; with a key it is translated by a Translatable.</summary>
        public static TextMesh Text(string name, Transform parent, string text = "", string key = null, float x = 0f, float y = 0f)
        {
            GameObject go = Node(name, parent, x, y);
            go.Add<MeshRenderer>();
            TextMesh mesh = go.Add<TextMesh>();
            mesh.text = text;
            if (key != null)
                go.Add<Translatable>().Key = key;
            return mesh;
        }

        /// <summary>A menu button: its tag picks the action; a blank sprite child takes the press feedback.</summary>
        public static Button Button(string name, Transform parent, string tag, float x = 0f, float y = 0f, string label = null, string sprite = null)
        {
            GameObject go = Node(name, parent, x, y, true, tag);
            Button b = go.Add<Button>();
            Sprite(sprite ?? name + " Sprite", go.transform);
            if (label != null)
                Text("Label", go.transform, label, label);
            return b;
        }

        public static Camera Camera(string name, Transform parent = null, float x = 0f, float y = 0f, bool main = false)
        {
            GameObject go = Node(name, parent, x, y, true, main ? "MainCamera" : null);
            go.transform.localPosition = new Vector3(x, y, -10f);
            return go.Add<Camera>();
        }

        /// <summary>A window root, closed until its Show method opens it, with its close button.</summary>
        public static Transform Window(string name, string tag, Transform parent = null)
        {
            Transform window = Node(name, parent, 0f, 0f, false, tag).transform;
            Sprite("Background", window);
            Button("Close Button", window, "close_button", 4f, 3f);
            return window;
        }

        public static FMODAsset Sound(string path) { return new FMODAsset { path = "event:/" + path, name = path }; }
    }
}
