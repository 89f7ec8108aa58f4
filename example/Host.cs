// The example host: the part that Unity and the game's menu play around the project's code. It makes a
// Lua state with WJUtils registered, runs a script (its StreamingAssets folder beside it), prints each
// call that reaches the phone stand-in, then, when the script gave PromoteManager promoted apps, builds
// the more-games icon as the menu prefab would, runs the frames and clicks it once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using KeraLua;
using MoreGame;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    static readonly LuaFunction s_print = Print;
    static readonly List<Lua> s_states = new List<Lua>();

    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- SCRIPT.lua [SECONDS]");
            return 2;
        }
        float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 10;
        AndroidJavaClass.OnCall = call => Console.WriteLine("device: " + call);
        Application.streamingAssetsPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), "StreamingAssets");
        Lua lua = NewLuaState();
        if (lua.DoFile(args[0]))
        {
            Console.Error.WriteLine("lua: " + lua.ToString(-1));
            return 1;
        }
        PromoteManager manager = UnityEngine.Object.FindObjectOfType<PromoteManager>();
        if (manager == null || manager.Count == 0) return 0;

        IconScript icon = BuildIcon(manager);
        Material material = icon.GetComponent<RawImage>().material;
        Texture shown = material.GetTexture("_ToTex");
        for (int frame = 1; frame <= Math.Round(seconds * 10); frame++)
        {
            EngineHost.Frame(0.1f);
            WJUtils.LateUpdate();
            if (material.GetTexture("_ToTex") == shown) continue;
            shown = material.GetTexture("_ToTex");
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:F1}s: icon shows {1}, new badge {2}",
                Time.time, shown.name, icon.newIcon.gameObject.activeSelf ? "on" : "off"));
        }
        Console.WriteLine("click");
        icon.OnClicked();
        return 0;
    }

    // A Lua state with WJUtils registered and print writing to the console; kept alive.
    public static Lua NewLuaState()
    {
        Lua lua = new Lua();
        s_states.Add(lua);
        XLua.CSObjectWrap.WJUtilsWrap.__Register(lua.Handle);
        lua.Register("print", s_print);
        return lua;
    }

    static int Print(IntPtr L)
    {
        try
        {
            Lua lua = Lua.FromIntPtr(L);
            Console.WriteLine(string.Join("\t", Enumerable.Range(1, lua.GetTop()).Select(i => lua.ToString(i))));
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }
        return 0;
    }

    /// <summary>
    /// The icon as the menu prefab holds it: a RawImage whose material fades to _ToTex, set to the
    /// default icon (a blank placeholder), a hidden "new" badge, and the IconScript asking the manager
    /// for the next app.
    /// </summary>
    public static IconScript BuildIcon(PromoteManager manager)
    {
        Texture2D defaultIcon = new Texture2D(64, 64);
        defaultIcon.name = "default";
        GameObject go = new GameObject("MoreGameIcon");
        RawImage image = go.AddComponent<RawImage>();
        image.material = new Material(Shader.Find("UI/MoreGameIcon"));
        image.material.SetTexture("_ToTex", defaultIcon);
        GameObject badge = new GameObject("newIcon");
        badge.transform.SetParent(go.transform, false);
        badge.SetActive(false);
        IconScript icon = go.AddComponent<IconScript>();
        icon.newIcon = badge.AddComponent<Image>();
        icon.SetAction(manager.GetNextModel, defaultIcon);
        return icon;
    }
}
