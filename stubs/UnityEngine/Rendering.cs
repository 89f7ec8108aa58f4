// Stands in for Unity's engine (not Unity itself): a plain camera, box raycasts, meshes, materials, textures.
using System;
using System.Collections.Generic;
using BigGustave;

namespace UnityEngine;

// A perspective camera at its position looking down +z (no rotation); fieldOfView is vertical.
public class Camera : Behaviour
{
    public float fieldOfView { get; set; } = 60;
    public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
    public RenderTexture targetTexture { get; set; }
    public int pixelWidth => targetTexture ? targetTexture.width : Screen.width;
    public int pixelHeight => targetTexture ? targetTexture.height : Screen.height;
    /// <summary>
    /// Any enabled camera on an active object can be returned; Unity's Camera.main picks only one
    /// tagged MainCamera.
    /// </summary>
    public static Camera main => Array.Find(FindObjectsOfType<Camera>(), c => c.enabled);
    Vector3 Half(float depth) { float h = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2) * depth; return new Vector3(h * pixelWidth / pixelHeight, h, 1); }
    public Vector3 WorldToScreenPoint(Vector3 p)
    {
        Vector3 d = p - transform.position, h = Half(d.z);
        return new Vector3((d.x / h.x + 1) * pixelWidth / 2, (d.y / h.y + 1) * pixelHeight / 2, d.z);
    }
    public Vector3 ScreenToWorldPoint(Vector3 s)
    {
        Vector3 h = Half(s.z);
        return transform.position + new Vector3((s.x * 2 / pixelWidth - 1) * h.x, (s.y * 2 / pixelHeight - 1) * h.y, s.z);
    }
    public Ray ScreenPointToRay(Vector3 s) => new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1)) - transform.position);
    // Fills the target texture with the background colour; nothing else is drawn.
    public void Render() { if (targetTexture) Array.Fill(targetTexture.Pixels, backgroundColor); }
}

public abstract class Collider : Component
{
    public bool enabled { get; set; } = true;
    internal abstract Bounds LocalBounds { get; }
    public Bounds bounds => transform.ToWorld(LocalBounds);
    public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        bool hit = bounds.IntersectRay(ray, out float d) && d <= maxDistance && !bounds.Contains(ray.origin);
        hitInfo = hit ? new RaycastHit { point = ray.GetPoint(d), distance = d, collider = this } : default;
        return hit;
    }
}

public class BoxCollider : Collider
{
    public Vector3 center { get; set; }
    public Vector3 size { get; set; } = Vector3.one;
    internal override Bounds LocalBounds => new Bounds(center, size);
}

public class MeshCollider : Collider
{
    public Mesh sharedMesh { get; set; }
    /// <summary>
    /// A ray hits this collider's whole bounding box, not the mesh's triangles as in Unity; with no
    /// mesh it is a zero-size box at the object's local origin.
    /// </summary>
    internal override Bounds LocalBounds => sharedMesh ? sharedMesh.bounds : default;
}

public static class Physics
{
    public const int DefaultRaycastLayers = ~(1 << 2);
    // The nearest hit of the enabled colliders on the mask's layers, each tested as its box.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
    {
        hitInfo = new RaycastHit { distance = float.PositiveInfinity };
        foreach (var c in Object.FindObjectsOfType<Collider>())
            if (c.enabled && (layerMask >> c.gameObject.layer & 1) != 0 && c.Raycast(ray, out var h, maxDistance) && h.distance < hitInfo.distance) hitInfo = h;
        if (!hitInfo.collider) hitInfo = default;
        return hitInfo.collider;
    }
}

public class Mesh : Object
{
    public Vector3[] vertices { get; set; } = new Vector3[0];
    public int[] triangles { get; set; } = new int[0];
    public Bounds bounds
    {
        get
        {
            var b = new Bounds(vertices.Length > 0 ? vertices[0] : default, default);
            foreach (var v in vertices) b.Encapsulate(v);
            return b;
        }
    }
}

public class MeshFilter : Component { public Mesh sharedMesh { get; set; } }

public class Renderer : Component
{
    Material[] mats = new Material[0];
    bool own;
    public bool enabled { get; set; } = true;
    // The world box of the mesh filter's mesh, or of a unit box.
    public Bounds bounds { get { var m = GetComponent<MeshFilter>()?.sharedMesh; return transform.ToWorld(m ? m.bounds : new Bounds(default, Vector3.one)); } }
    public Material sharedMaterial { get => mats.Length > 0 ? mats[0] : null; set { mats = new[] { value }; own = false; } }
    // This renderer's own copies of its materials, made on first use as in Unity.
    public Material[] materials
    {
        get
        {
            if (!own) mats = Array.ConvertAll(mats, m => m ? new Material(m) : m);
            own = true;
            return (Material[])mats.Clone();
        }
        set { mats = (Material[])value.Clone(); own = true; }
    }
    public Material material { get => materials.Length > 0 ? mats[0] : null; set => materials = new[] { value }; }
}

public class MeshRenderer : Renderer { }

public class Shader : Object
{
    static readonly Dictionary<string, Shader> found = new();
    /// <summary>
    /// Any name yields a shader, created once and reused; Unity returns null for a name it cannot
    /// find.
    /// </summary>
    public static Shader Find(string name) => found.TryGetValue(name, out var s) ? s : found[name] = new Shader { name = name };
}

public class Material : Object
{
    Dictionary<string, object> props = new();
    public Material(Shader shader) { this.shader = shader; name = shader ? shader.name : ""; }
    public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<string, object>(source.props); }
    internal override void OnCloned() => props = new Dictionary<string, object>(props);
    public Shader shader { get; set; }
    public Texture GetTexture(string name) => props.GetValueOrDefault(name) as Texture;
    public void SetTexture(string name, Texture value) => props[name] = value;
    public float GetFloat(string name) => props.GetValueOrDefault(name) is float f ? f : 0;
    public void SetFloat(string name, float value) => props[name] = value;
}

public class Texture : Object
{
    public int width { get; internal set; }
    public int height { get; internal set; }
}

public class RenderTexture : Texture
{
    Color[] px;
    public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    public static RenderTexture active { get; set; }
    internal Color[] Pixels => px ??= new Color[width * height];
    internal override void OnCloned() => px = (Color[])px?.Clone();
    public void Release() => px = null;
}

// Colours by rows, row 0 at the bottom as in Unity; PNG through BigGustave.
public class Texture2D : Texture
{
    Color[] px;
    public Texture2D(int width, int height) => Resize(width, height);
    void Resize(int w, int h) { width = w; height = h; px = new Color[w * h]; }
    internal override void OnCloned() => px = (Color[])px.Clone();
    public Color GetPixel(int x, int y) => px[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
    public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) px[y * width + x] = c; }
    public Color[] GetPixels() => (Color[])px.Clone();
    public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
    {
        var r = new Color[blockWidth * blockHeight];
        for (int j = 0; j < blockHeight; j++) Array.Copy(px, (y + j) * width + x, r, j * blockWidth, blockWidth);
        return r;
    }
    public void SetPixels(Color[] colors) => colors.CopyTo(px, 0);
    /// <summary>
    /// Does nothing here, where Unity uploads the pixels to the GPU; reads and PNG encoding use the
    /// array directly.
    /// </summary>
    public void Apply() { }
    public void ReadPixels(Rect source, int destX, int destY)
    {
        var rt = RenderTexture.active ?? throw new InvalidOperationException("no active RenderTexture");
        for (int j = 0; j < (int)source.height; j++)
            for (int i = 0; i < (int)source.width; i++)
            {
                int x = (int)source.x + i, y = (int)source.y + j;
                if (x >= 0 && y >= 0 && x < rt.width && y < rt.height) SetPixel(destX + i, destY + j, rt.Pixels[y * rt.width + x]);
            }
    }
    static byte B(float f) => (byte)Math.Round(Math.Clamp(f, 0, 1) * 255);
    public byte[] EncodeToPNG()
    {
        var png = PngBuilder.Create(width, height, true);
        for (int i = 0; i < px.Length; i++)
        {
            Color c = px[i];
            png.SetPixel(new Pixel(B(c.r), B(c.g), B(c.b), B(c.a), false), i % width, height - 1 - i / width);
        }
        return png.Save();
    }
    // Takes a PNG's size and pixels; false when the data is not a PNG.
    public bool LoadImage(byte[] data)
    {
        Png png;
        // Unlike Unity, which also decodes JPG, any data BigGustave cannot open as a PNG returns
        // false and leaves the texture's size and pixels as they were.
        try { png = Png.Open(data, (IChunkVisitor)null); } catch (Exception) { return false; }
        Resize(png.Width, png.Height);
        for (int i = 0; i < px.Length; i++)
        {
            Pixel p = png.GetPixel(i % width, height - 1 - i / width);
            px[i] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
        }
        return true;
    }
}
