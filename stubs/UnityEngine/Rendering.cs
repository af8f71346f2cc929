// Stand-in for UnityEngine (Unity's engine API): what the player would see or hear – renderers, sprites,
// materials, camera, animator, particles, audio, GUI. Each holds its values and does nothing else.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored and nothing is allocated in this stub, unlike Unity, which
        /// creates a texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
    }

    public class Shader : Object
    {
    }

    /// <summary>A material keeps the values set on it.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Texture mainTexture;
        public int renderQueue;
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; renderQueue = source.renderQueue; color = source.color; foreach (var kv in source.props) props[kv.Key] = kv.Value; name = source.name; }
        internal Material() { }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string n, Color value) { props[n] = value; }
        public Color GetColor(string n) { return props.TryGetValue(n, out object v) && v is Color c ? c : Color.white; }
    }

    public class Renderer : Component
    {
        Material mat;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Material material { get { if (mat == null) mat = new Material { name = name }; return mat; } set { mat = value; } }
        /// <summary>
        /// This stub gives a zero-size box at the transform's position, whereas Unity's bounds
        /// enclose what the renderer draws.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public Vector2 size;
    }

    /// <summary>A camera holds its values; screen/world conversion uses its orthographic view on Screen's size.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position, d = p - c;
            float h = orthographicSize * 2f, w = h * aspect;
            // This stub assumes an unrotated orthographic camera, unlike Unity, which applies the
            // camera's rotation and projection.
            return new Vector3(d.x / w + 0.5f, d.y / h + 0.5f, d.z);
        }
    }

    public class TextAsset : Object
    {
        readonly string content;
        internal TextAsset(byte[] bytes) { content = System.Text.Encoding.UTF8.GetString(bytes); }
        public string text { get { return content; } }
        public override string ToString() { return content; }
    }

    // ---- GUI: immediate-mode drawing, nothing to draw on ----
    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyle() { }
    }
    public class GUIStyleState { public Color textColor = Color.black; }
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
