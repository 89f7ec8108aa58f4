using System;
using System.IO;
using KeraLua;
using UnityEngine;
using XLua;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs a Lua script the way the example host does, with the given globals set first.
static class LuaRun
{
    // Fresh folders, an empty phone and an empty scene for each test.
    static string s_dir;

    public static string Fresh()
    {
        if (s_dir != null) Directory.Delete(s_dir, true);
        string dir = s_dir = Path.Combine(Path.GetTempPath(), "wjutils-test-" + Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = Path.Combine(dir, "persistent");
        Application.temporaryCachePath = Path.Combine(dir, "cache");
        Application.streamingAssetsPath = Directory.CreateDirectory(Path.Combine(dir, "StreamingAssets")).FullName;
        AndroidJavaClass.Calls.Clear();
        AndroidJavaClass.Answers.Clear();
        EngineHost.Reset();
        return dir;
    }

    /// <param name="globals">Name and value pairs, e.g. "cube", cubeGameObject.</param>
    public static Lua Run(string script, params object[] globals)
    {
        Lua lua = Host.NewLuaState();
        for (int i = 0; i + 1 < globals.Length; i += 2)
        {
            ObjectTranslatorPool.Instance.Find(lua.Handle).Push(lua.Handle, globals[i + 1]);
            lua.SetGlobal((string)globals[i]);
        }
        if (lua.DoString(script)) throw new Exception(lua.ToString(-1));
        return lua;
    }
}
