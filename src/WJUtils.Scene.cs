using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

// Screen and world queries, scene objects, screenshots (jobs 9, 10, 14). A camera left out means Camera.main.
public partial class WJUtils
{
    public static RenderTexture s_lastCSRender;
    public static Texture2D s_lastCSTexture;
    public static string s_lastCSFromFileName;
    public static AppendWatermarkInfo s_watermarkInfo;

    // Drawn into each capture; anchor 0..1 places it in the free room ({x=1,y=0}: bottom right).
    public class AppendWatermarkInfo
    {
        public Texture2D texture;
        public Vector2 anchor;
    }

    static Camera Cam(Camera cam) => cam ? cam : Camera.main ?? throw new InvalidOperationException("no camera");

    // Screen positions are in pixels from the bottom left.
    public static Vector2 QueryPositionInScreen(Vector3 worldPos, Camera cam = null) => Cam(cam).WorldToScreenPoint(worldPos);

    public static float QueryDistanceInScreen(Vector3 worldPosA, Vector3 worldPosB, Camera cam = null) =>
        Vector2.Distance(QueryPositionInScreen(worldPosA, cam), QueryPositionInScreen(worldPosB, cam));

    // A Vector3, or nil when the ray hits nothing.
    public static object ScreenPointRaycastClosestPoint(Vector2 screenPos, Camera cam = null) =>
        Physics.Raycast(Cam(cam).ScreenPointToRay(screenPos), out var hit) ? hit.point : null;

    // True when the object (or a child of it) is the first hit.
    public static bool IsScreenPointHitGameObject(Vector2 screenPos, GameObject go, Camera cam = null) =>
        go && Physics.Raycast(Cam(cam).ScreenPointToRay(screenPos), out var hit) && hit.transform.IsChildOf(go.transform);

    public static bool IsWorldPointHitGameObject(Vector3 worldPos, GameObject go, Camera cam = null) =>
        IsScreenPointHitGameObject(QueryPositionInScreen(worldPos, cam), go, cam);

    // With no parent, a root object of the scene.
    public static GameObject FindGameObjectByName(GameObject parent, string name) => parent
        ? parent.transform.Find(name)?.gameObject
        : Array.Find(Object.FindObjectsOfType<GameObject>(), g => !g.transform.parent && g.name == name);

    public static GameObject FindGameObjectByNameInAllChildren(GameObject parent, string name)
    {
        for (int i = 0; parent && i < parent.transform.childCount; i++)
        {
            var c = parent.transform.GetChild(i).gameObject;
            if (c.name == name || (c = FindGameObjectByNameInAllChildren(c, name))) return c;
        }
        return null;
    }

    // Named as the prefab; nil when Resources has none at that path.
    public static GameObject InstantiatePrefab(string path, GameObject parent = null)
    {
        var prefab = Resources.Load<GameObject>(path);
        if (!prefab) return null;
        var go = Object.Instantiate(prefab, parent ? parent.transform : null);
        go.name = prefab.name;
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject child)
    {
        var t = child.transform;
        t.SetParent(parent ? parent.transform : null, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        return child;
    }

    // Of the enabled renderers of go and its active children; empty at its position without any.
    public static Bounds CalcGamaObjectBoundsInWorld(GameObject go)
    {
        Bounds? b = null;
        foreach (var r in go.GetComponentsInChildren<Renderer>())
            if (r.enabled) { var rb = r.bounds; if (b is Bounds s) rb.Encapsulate(s); b = rb; }
        return b ?? new Bounds(go.transform.position, Vector3.zero);
    }

    public static int CalcLayer(params string[] layerNames)
    {
        int mask = 0;
        foreach (var n in layerNames) if (LayerMask.NameToLayer(n) is int l && l >= 0) mask |= 1 << l;
        return mask;
    }

    // Returns how many renderers were moved (none for an unknown layer).
    public static int SetAllRenderersLayer(GameObject go, string layerName)
    {
        int layer = LayerMask.NameToLayer(layerName);
        var rs = layer < 0 ? new Renderer[0] : go.GetComponentsInChildren<Renderer>(true);
        foreach (var r in rs) r.gameObject.layer = layer;
        return rs.Length;
    }

    // Returns how many materials were changed.
    public static int SetShader(GameObject go, string shaderName)
    {
        int n = 0;
        foreach (var r in go.GetComponentsInChildren<Renderer>(true))
            foreach (var m in r.materials) if (m) { m.shader = Shader.Find(shaderName); n++; }
        return n;
    }

    // The children's mesh colliders are disabled; nil when there are none.
    public static MeshCollider CombineMeshCollidersToTarget(GameObject target)
    {
        var self = target.GetComponent<MeshCollider>();
        List<Vector3> verts = new();
        List<int> tris = new();
        foreach (var c in target.GetComponentsInChildren<MeshCollider>(true))
        {
            if (c == self || !c.sharedMesh) continue;
            foreach (var i in c.sharedMesh.triangles) tris.Add(verts.Count + i);
            foreach (var v in c.sharedMesh.vertices) verts.Add(target.transform.InverseTransformPoint(c.transform.TransformPoint(v)));
            c.enabled = false;
        }
        if (verts.Count == 0) return null;
        if (!self) self = target.AddComponent<MeshCollider>();
        self.sharedMesh = new Mesh { name = target.name, vertices = verts.ToArray(), triangles = tris.ToArray() };
        return self;
    }

    // path: a Texture2D in Resources, else a PNG file; "" removes the watermark. False when not found.
    public static bool AppendWatermarkTemplate(string path, Vector2 anchor)
    {
        s_watermarkInfo = null;
        if (string.IsNullOrEmpty(path)) return true;
        var tex = Resources.Load<Texture2D>(path) ?? LoadPng(FullPath(path));
        if (tex) s_watermarkInfo = new AppendWatermarkInfo { texture = tex, anchor = anchor };
        return tex;
    }

    // At screen size, into s_lastCSRender and s_lastCSTexture, with the watermark drawn on.
    public static Texture2D CaptureScreen(Camera cam = null)
    {
        cam = Cam(cam);
        ReleaseLastScreenshot();
        int w = Screen.width, h = Screen.height;
        RenderTexture rt = new(w, h, 24), oldTarget = cam.targetTexture, oldActive = RenderTexture.active;
        cam.targetTexture = RenderTexture.active = rt;
        cam.Render();
        var tex = new Texture2D(w, h) { name = "Screenshot" };
        tex.ReadPixels(new Rect(0, 0, w, h), 0, 0);
        cam.targetTexture = oldTarget;
        RenderTexture.active = oldActive;
        if (s_watermarkInfo?.texture is Texture2D m && m)
        {
            int x0 = (int)Math.Round(s_watermarkInfo.anchor.x * (w - m.width)), y0 = (int)Math.Round(s_watermarkInfo.anchor.y * (h - m.height));
            for (int y = 0; y < m.height; y++)
                for (int x = 0; x < m.width; x++)
                {
                    Color s = m.GetPixel(x, y), d = tex.GetPixel(x0 + x, y0 + y);
                    float a = s.a, k = 1 - a;
                    tex.SetPixel(x0 + x, y0 + y, new Color(s.r * a + d.r * k, s.g * a + d.g * k, s.b * a + d.b * k, a + d.a * k));
                }
        }
        tex.Apply();
        s_lastCSRender = rt;
        return s_lastCSTexture = tex;
    }

    // Relative paths are under Application.persistentDataPath; nil when the PNG cannot be read.
    public static Texture2D CaptureScreenFromFile(string fileName)
    {
        ReleaseLastScreenshot();
        s_lastCSTexture = LoadPng(FullPath(fileName));
        if (s_lastCSTexture) s_lastCSFromFileName = fileName;
        return s_lastCSTexture;
    }

    // A rectangle in pixels from the bottom left; the crop becomes the last screenshot.
    public static Texture2D ClipCaptureScreenTexture(float x, float y, float width, float height)
    {
        var src = s_lastCSTexture;
        if (!src) return null;
        int x0 = Math.Clamp((int)x, 0, src.width), y0 = Math.Clamp((int)y, 0, src.height);
        int w = Math.Clamp((int)width, 0, src.width - x0), h = Math.Clamp((int)height, 0, src.height - y0);
        if (w == 0 || h == 0) return null;
        var tex = new Texture2D(w, h) { name = src.name };
        tex.SetPixels(src.GetPixels(x0, y0, w, h));
        tex.Apply();
        Object.Destroy(src);
        return s_lastCSTexture = tex;
    }

    public static Texture2D GetLastScreenshotTexture2D() => s_lastCSTexture;

    // The save functions write PNG files and return the full path, or nil without a texture.
    public static string SaveLastScreenshot(string fileName) => SaveTextureToDisk(s_lastCSTexture, fileName);

    public static string SaveTextureToTemporaryFolderPath(Texture2D tex, string fileName) =>
        SaveTextureToDisk(tex, Path.Combine(GetTemporaryFolderPath(), PngName(fileName)));

    public static string SaveTextureToDisk(Texture2D tex, string path)
    {
        if (!tex) return null;
        path = FullPath(string.IsNullOrEmpty(path) ? PngName(path) : path);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, tex.EncodeToPNG());
        return path;
    }

    // Android names its album folder and rescans the file; iOS names none: the file goes to the app's Album folder and the phone copies it to Photos.
    public static string SaveTextureToSystemAlbum(Texture2D tex, string fileName)
    {
        string album = CallAction_Retstr(ACTION_RETSTR_GET_ALBUM_PATH, "");
        bool android = !string.IsNullOrEmpty(album);
        string path = SaveTextureToDisk(tex, Path.Combine(android ? album : Path.Combine(Application.persistentDataPath, "Album"), PngName(fileName)));
        if (path != null) CallAction_Void(android ? ACTION_VOID_RESCAN_MEDIA_FILE : ACTION_IOS_SAVEPHOTO_TO_ALBUM, path);
        return path;
    }

    public static string SaveLastScreenshotToSystemAlbum(string fileName) => SaveTextureToSystemAlbum(s_lastCSTexture, fileName);

    // The watermark stays.
    public static void ReleaseLastScreenshot()
    {
        s_lastCSRender?.Release();
        Object.Destroy(s_lastCSRender);
        Object.Destroy(s_lastCSTexture);
        s_lastCSRender = null;
        s_lastCSTexture = null;
        s_lastCSFromFileName = null;
    }

    static string PngName(string name) => string.IsNullOrEmpty(name) ? "screenshot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png" : Path.GetFileName(name);
    static string FullPath(string path) => Path.IsPathRooted(path) ? path : Path.Combine(Application.persistentDataPath, path);
    static Texture2D LoadPng(string path)
    {
        var tex = new Texture2D(1, 1) { name = Path.GetFileName(path) };
        return File.Exists(path) && tex.LoadImage(File.ReadAllBytes(path)) ? tex : null;
    }
}
