// Stands in for Unity's engine (not Unity itself): objects, components, the transform tree, the frame tick.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal static readonly List<Object> live = new(); // the scene's game objects and components
    internal bool destroyed;
    string mName = "";
    public virtual string name { get => mName; set => mName = value; }

    public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
    public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => o is Object x ? this == x : o == null && !this;
    public override int GetHashCode() => base.GetHashCode();

    // Destroys at once (Unity waits for the end of the frame).
    public static void Destroy(Object obj)
    {
        // A Transform is skipped silently here, whereas Unity logs an error when asked to destroy
        // one.
        if (!obj || obj is Transform) return;
        if (obj is GameObject go)
        {
            var t = go.transform;
            for (int i = t.childCount - 1; i >= 0; i--) Destroy(t.GetChild(i).gameObject);
            t.SetParent(null, false);
            foreach (var c in go.comps.ToArray()) Destroy(c);
            t.Gone();
        }
        else if (obj is Component c)
        {
            EngineHost.Call(c, "OnDestroy");
            c.gameObject.comps.Remove(c);
        }
        obj.Gone();
    }
    internal void Gone() { destroyed = true; live.Remove(this); }
    internal virtual void OnCloned() { }

    public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
    // Copies a game object's whole tree; fields member-wise, references into the tree pointed at the copies.
    public static T Instantiate<T>(T original, Transform parent) where T : Object
    {
        if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
        if (!(original is Component || original is GameObject))
        {
            var copy = (Object)original.MemberwiseClone();
            copy.name += "(Clone)";
            copy.OnCloned();
            return (T)copy;
        }
        var src = original as GameObject ?? (original as Component).gameObject;
        Dictionary<Object, Object> map = new();
        var root = CloneTree(src, map);
        foreach (var (from, to) in map)
            for (var ty = from.GetType(); from is Component && !(from is Transform) && ty != typeof(Component); ty = ty.BaseType)
                foreach (var f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    f.SetValue(to, v is Object o && map.TryGetValue(o, out var m) ? m : v);
                }
        foreach (var mb in root.GetComponentsInChildren<MonoBehaviour>()) { mb.started = false; EngineHost.Call(mb, "Awake"); }
        root.name += "(Clone)";
        if (parent) root.transform.SetParent(parent, false);
        return (T)map[original];
    }
    static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
    {
        var go = new GameObject(src.name) { layer = src.layer };
        go.SetActive(src.activeSelf);
        Transform s = src.transform, t = go.transform;
        t.localPosition = s.localPosition; t.localScale = s.localScale; t.localRotation = s.localRotation;
        map[src] = go; map[s] = t;
        foreach (var c in src.comps)
            if (!(c is Transform)) { var n = (Component)Activator.CreateInstance(c.GetType(), true); go.Attach(n); map[c] = n; }
        for (int i = 0; i < s.childCount; i++) CloneTree(s.GetChild(i).gameObject, map).transform.SetParent(t, false);
        return go;
    }

    public static T[] FindObjectsOfType<T>() where T : Object
    {
        List<T> r = new();
        foreach (var o in live)
            if (o is T t && (o is GameObject g ? g : ((Component)o).gameObject).activeInHierarchy) r.Add(t);
        return r.ToArray();
    }
    public static T FindObjectOfType<T>() where T : Object { var a = FindObjectsOfType<T>(); return a.Length > 0 ? a[0] : null; }
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public sealed class GameObject : Object
{
    internal readonly List<Component> comps = new();
    bool active = true;
    public int layer;
    public GameObject(string name) { this.name = name; live.Add(this); Attach(new Transform()); }
    public Transform transform => (Transform)comps[0];
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// Only sets the flag; unlike Unity, activation calls no OnEnable or OnDisable, and gives no
    /// Awake to components that missed it while inactive.
    /// </summary>
    public void SetActive(bool value) => active = value;

    internal void Attach(Component c) { c.gameObject = this; comps.Add(c); live.Add(c); }
    public T AddComponent<T>() where T : Component
    {
        var c = (T)Activator.CreateInstance(typeof(T), true);
        Attach(c);
        // Only Awake is called; Unity would also call OnEnable here for an enabled behaviour on an
        // active object.
        if (activeInHierarchy) EngineHost.Call(c, "Awake");
        return c;
    }
    public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default; }
    public T[] GetComponents<T>() => comps.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        List<T> r = new();
        if (includeInactive || activeInHierarchy)
        {
            r.AddRange(GetComponents<T>());
            for (int i = 0; i < transform.childCount; i++) r.AddRange(transform.GetChild(i).gameObject.GetComponentsInChildren<T>(includeInactive));
        }
        return r.ToArray();
    }
    // Calls the method on each MonoBehaviour here, with the value when it takes one.
    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
        bool got = false;
        foreach (var c in comps.ToArray()) if (c is MonoBehaviour) got |= EngineHost.Call(c, methodName, value);
        if (!got && options == SendMessageOptions.RequireReceiver) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

/// <summary>
/// Setting enabled only stores the flag here; Unity also calls OnEnable or OnDisable.
/// </summary>
public class Behaviour : Component { public bool enabled { get; set; } = true; }

public class MonoBehaviour : Behaviour { internal bool started; }

// No rotation: world position = parent's + localPosition scaled by the parents' scales.
public class Transform : Component
{
    Transform mParent;
    readonly List<Transform> kids = new();
    public Vector3 localPosition { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Transform parent { get => mParent; set => SetParent(value); }
    public int childCount => kids.Count;
    public Transform GetChild(int index) => kids[index];
    /// <summary>
    /// Matches a direct child's exact name only, while Unity's Find also follows slash-separated
    /// paths.
    /// </summary>
    public Transform Find(string n) => kids.Find(k => k.name == n);
    public bool IsChildOf(Transform p) => this == p || mParent && mParent.IsChildOf(p);
    public Vector3 lossyScale => mParent ? Vector3.Scale(mParent.lossyScale, localScale) : localScale;
    public Vector3 position { get => TransformPoint(default); set => localPosition = mParent ? mParent.InverseTransformPoint(value) : value; }
    public Vector3 TransformPoint(Vector3 p) { var q = localPosition + Vector3.Scale(localScale, p); return mParent ? mParent.TransformPoint(q) : q; }
    public Vector3 InverseTransformPoint(Vector3 p) => Div((mParent ? mParent.InverseTransformPoint(p) : p) - localPosition, localScale);
    static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
    public void SetParent(Transform p, bool worldPositionStays = true)
    {
        Vector3 wp = position, ws = lossyScale;
        mParent?.kids.Remove(this);
        (mParent = p)?.kids.Add(this);
        if (!worldPositionStays) return;
        localScale = Div(ws, p ? p.lossyScale : Vector3.one);
        position = wp;
    }
    internal Bounds ToWorld(Bounds local)
    {
        Vector3 s = lossyScale;
        return new Bounds(TransformPoint(local.center), Vector3.Scale(local.size, new Vector3(MathF.Abs(s.x), MathF.Abs(s.y), MathF.Abs(s.z))));
    }
}

public static class Time
{
    static readonly Stopwatch clock = Stopwatch.StartNew();
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
    public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
}

public static class Screen
{
    /// <summary>
    /// Fixed defaults the host may overwrite; in Unity these are read-only and report the actual
    /// display.
    /// </summary>
    public static int width { get; set; } = 1080;
    public static int height { get; set; } = 1920;
    public static float dpi { get; set; } = 320;
}

public static class Resources
{
    internal static readonly Dictionary<string, Object> assets = new();
    // Stand-in only: the host puts an asset where Load finds it; a prefab leaves the scene.
    public static void Add(string path, Object obj)
    {
        assets[path] = obj;
        if (obj is GameObject g) foreach (var c in g.GetComponentsInChildren<Component>(true)) { Object.live.Remove(c); Object.live.Remove(c.gameObject); }
    }
    public static Object Load(string path) => path != null && assets.TryGetValue(path, out var o) && o ? o : null;
    public static T Load<T>(string path) where T : Object => Load(path) as T;
}

// Stand-in only, not in Unity: the host drives the frames and clears the scene.
public static class EngineHost
{
    static readonly Dictionary<(Type, string), MethodInfo> methods = new();

    // Sets the time, then calls Start (once), Update and LateUpdate on each enabled MonoBehaviour of an active object.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (var step in new[] { "Start", "Update", "LateUpdate" })
            foreach (var o in Object.live.ToArray())
                if (o is MonoBehaviour m && m && m.enabled && m.gameObject.activeInHierarchy && (step == "Start") != m.started)
                {
                    m.started = true;
                    Call(m, step);
                }
    }

    // Destroys every scene object; forgets the resources, the active render texture and the time.
    public static void Reset()
    {
        foreach (var o in Object.live.ToArray()) if (o is GameObject g && g && !g.transform.parent) Object.Destroy(g);
        Resources.assets.Clear();
        RenderTexture.active = null;
        Time.time = Time.deltaTime = 0;
    }

    // Calls a method by name (private ones too) with no argument or with arg; false when there is none.
    internal static bool Call(Component target, string name, object arg = null)
    {
        var key = (target.GetType(), name);
        if (!methods.TryGetValue(key, out var mi))
            for (var t = key.Item1; mi == null && t != typeof(Component); t = t.BaseType)
                mi = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    m => m.Name == name && m.GetParameters().Length <= 1);
        methods[key] = mi;
        if (mi == null) return false;
        try { mi.Invoke(target, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
        catch (Exception e) { Console.Error.WriteLine(e is TargetInvocationException t ? t.InnerException : e); } // Unity logs it and goes on
        return true;
    }
}
