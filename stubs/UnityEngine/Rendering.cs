// Stand-in for the Unity engine (UnityEngine assembly): cameras, renderers, materials, shaders,
// textures and meshes. Nothing is drawn; they keep what is set on them, and the camera does the
// real projection maths between world, viewport and screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();

        public Camera() { cameras.Add(this); }

        static IEnumerable<Camera> Live()
        {
            cameras.RemoveAll(c => c.destroyed);
            foreach (Camera c in cameras)
                if (c.gameObject != null && !c.gameObject.isAsset && c.enabled && c.gameObject.activeInHierarchy) yield return c;
        }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Live()) if (c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        /// <summary>
        /// This is always the main camera here, while in Unity it is the camera now rendering and
        /// is null outside rendering.
        /// </summary>
        public static Camera current { get { return main; } }

        public static Camera[] allCameras { get { return new List<Camera>(Live()).ToArray(); } }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                Rect r = rect;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
        }

        public int pixelWidth { get { return (int)pixelRect.width; } }

        public int pixelHeight { get { return (int)pixelRect.height; } }

        public float aspect
        {
            get { Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
        }

        public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix; } }

        public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                float n = nearClipPlane, f = farClipPlane;
                if (orthographic)
                {
                    float h = orthographicSize, w = h * aspect;
                    m.m00 = 1f / w;
                    m.m11 = 1f / h;
                    m.m22 = -2f / (f - n);
                    m.m23 = -(f + n) / (f - n);
                    m.m33 = 1f;
                }
                else
                {
                    float t = 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
                    m.m00 = t / aspect;
                    m.m11 = t;
                    m.m22 = -(f + n) / (f - n);
                    m.m23 = -2f * f * n / (f - n);
                    m.m32 = -1f;
                }
                return m;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 view = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector4 clip = projectionMatrix * new Vector4(view.x, view.y, view.z, 1f);
            float w = clip.w == 0f ? 1f : clip.w;
            return new Vector3(clip.x / w * 0.5f + 0.5f, clip.y / w * 0.5f + 0.5f, -view.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float nx = position.x * 2f - 1f, ny = position.y * 2f - 1f, d = position.z;
            Vector3 view;
            if (orthographic) view = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, -d);
            else
            {
                float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
                view = new Vector3(nx * d * tan * aspect, ny * d * tan, -d);
            }
            return cameraToWorldMatrix.MultiplyPoint3x4(view);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width == 0f ? 0f : (position.x - p.x) / p.width, p.height == 0f ? 0f : (position.y - p.y) / p.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
            return new Ray(near, far - near);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool instanced;

        public bool enabled { get; set; } = true;
        /// <summary>
        /// This is true here whenever the renderer is enabled and active, while in Unity it is true
        /// only while some camera sees the renderer.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public bool receiveShadows { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        /// <summary>
        /// This is a zero-size box at the transform's position, while Unity gives the world-space
        /// box around the drawn mesh.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { shared = new[] { value }; instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; }
        }

        /// <summary>This renderer's own copy of its material (made on first use, as the engine does).</summary>
        public Material material
        {
            get
            {
                if (shared.Length == 0) shared = new[] { new Material(Shader.Find("Standard")) { name = name } };
                if (!instanced) Instance();
                return shared[0];
            }
            set { sharedMaterial = value; instanced = true; }
        }

        public Material[] materials
        {
            get
            {
                if (!instanced) Instance();
                return (Material[])shared.Clone();
            }
            set { sharedMaterials = value; instanced = true; }
        }

        void Instance()
        {
            for (int i = 0; i < shared.Length; i++)
                if (shared[i] != null) shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
            instanced = true;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class MeshFilter : Component
    {
        Mesh own;

        public Mesh sharedMesh { get; set; }

        public Mesh mesh
        {
            get
            {
                if (own == null) own = sharedMesh != null ? Object.Instantiate(sharedMesh) : new Mesh();
                return own;
            }
            set { own = value; sharedMesh = value; }
        }
    }

    public sealed class Mesh : Object
    {
        /// <summary>
        /// These getters hand back the stored arrays, while Unity returns a fresh copy on every
        /// read.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int[] triangles { get; set; } = new int[0];

        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds();
                Bounds b = new Bounds(vertices[0], Vector3.zero);
                foreach (Vector3 v in vertices) b.Encapsulate(v);
                return b;
            }
        }

        public void Clear()
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            uv = new Vector2[0];
            colors = new Color[0];
            triangles = new int[0];
        }

        /// <summary>
        /// This does nothing, so normals keep their last value, while Unity computes them from the
        /// triangles.
        /// </summary>
        public void RecalculateNormals() { }

        public void RecalculateBounds() { }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        /// <summary>The shader of that name (one object per name).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            // Any name yields a shader here, while Unity returns null for a shader it cannot find.
            if (!shaders.TryGetValue(name, out s))
            {
                s = new Shader { name = name };
                shaders[name] = s;
            }
            return s;
        }

        public int renderQueue { get; set; } = 2000;
    }

    public class Material : Object, ICloneHook
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        int queue = -1;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader { get; set; }

        public int renderQueue
        {
            get { return queue >= 0 ? queue : shader != null ? shader.renderQueue : 2000; }
            set { queue = value; }
        }

        public string[] shaderKeywords
        {
            get { return new List<string>(keywords).ToArray(); }
            set { keywords.Clear(); if (value != null) keywords.UnionWith(value); }
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        T Get<T>(string key, T fallback)
        {
            object v;
            return properties.TryGetValue(key, out v) && v is T t ? t : fallback;
        }

        public void SetFloat(string name, float value) { properties[name] = value; }

        public float GetFloat(string name) { return Get(name, 0f); }

        public void SetInt(string name, int value) { properties[name] = (float)value; }

        public int GetInt(string name) { return (int)Get(name, 0f); }

        public void SetColor(string name, Color value) { properties[name] = value; }

        public Color GetColor(string name) { return Get(name, Color.white); }

        public void SetTexture(string name, Texture value) { properties[name] = value; }

        public Texture GetTexture(string name) { return Get<Texture>(name, null); }

        public void SetTextureOffset(string name, Vector2 value) { properties[name + "_ST_offset"] = value; }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (KeyValuePair<string, object> p in mat.properties) properties[p.Key] = p.Value;
            keywords.Clear();
            keywords.UnionWith(mat.keywords);
            queue = mat.queue;
        }

        internal Material() { }

        void ICloneHook.CopyTo(Object copy)
        {
            Material m = (Material)copy;
            m.shader = shader;
            m.CopyPropertiesFromMaterial(this);
        }
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        Default = 7,
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            pixels = new Color[Math.Max(0, width * height)];
        }

        internal Texture2D() : this(2, 2) { }

        public TextureFormat format { get; private set; }

        /// <summary>The encoded image (PNG or JPEG) last loaded; its size is read from its header.</summary>
        public byte[] encoded { get; private set; }

        /// <summary>
        /// Only the width and height are read from the header and the pixels are left blank, while
        /// Unity decodes the image into them.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            int w = 0, h = 0;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            else if (data[0] == 0xFF && data[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < data.Length)
                {
                    if (data[i] != 0xFF) { i++; continue; }
                    byte marker = data[i + 1];
                    int len = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3)
                    {
                        h = (data[i + 5] << 8) | data[i + 6];
                        w = (data[i + 7] << 8) | data[i + 8];
                        break;
                    }
                    i += 2 + len;
                }
            }
            else return false;
            if (w <= 0 || h <= 0) return false;
            width = w;
            height = h;
            pixels = new Color[w * h];
            encoded = data;
            return true;
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            pixels[y * width + x] = color;
        }

        /// <summary>
        /// This copies nothing here, while Unity reads these pixels from the active render target.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Compress(bool highQuality) { }

        /// <summary>The pixels as a PNG file (8-bit RGBA).</summary>
        public byte[] EncodeToPNG()
        {
            System.IO.MemoryStream raw = new System.IO.MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[y * width + x];
                    raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
                }
            }
            System.IO.MemoryStream z = new System.IO.MemoryStream();
            using (System.IO.Compression.ZLibStream zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true))
                raw.WriteTo(zs);
            System.IO.MemoryStream png = new System.IO.MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            byte[] ihdr = new byte[13];
            WriteInt(ihdr, 0, width);
            WriteInt(ihdr, 4, height);
            ihdr[8] = 8;
            ihdr[9] = 6;
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", z.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void WriteChunk(System.IO.Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            WriteInt(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            byte[] tail = new byte[4];
            WriteInt(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }

        public void Apply() { }

        public void Apply(bool updateMipmaps) { }

        public bool Resize(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public static RenderTexture active { get; set; }

        public int depth { get; set; }

        public RenderTextureFormat format { get; set; }

        public bool Create() { return true; }

        public void Release() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1,
        TwoSided = 2,
        ShadowsOnly = 3,
    }

    public enum RenderQueue
    {
        Background = 1000,
        Geometry = 2000,
        AlphaTest = 2450,
        GeometryLast = 2500,
        Transparent = 3000,
        Overlay = 4000,
    }
}
