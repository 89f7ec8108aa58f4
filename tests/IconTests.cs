/*
 * Checks the promoted-app icon. It loads entries through WJUtils.InitPromote, advances the engine
 * clock frame by frame, and watches which PNG the icon's material blends toward, whether the new
 * badge shows, and which show and click reports reach the phone bridge. The second test covers an
 * icon with no promoted apps at all.
 */
using System.IO;
using MoreGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IconTests
{
    readonly string mDir = LuaRun.Fresh();

    /// <summary>
    /// Writes a 4x4 encoded PNG into the fresh folder and returns its path; the texture name
    /// asserted later is the file name.
    /// </summary>
    string Png(string name)
    {
        string path = Path.Combine(mDir, name);
        File.WriteAllBytes(path, new Texture2D(4, 4).EncodeToPNG());
        return path;
    }

    /// <summary>
    /// Counts recorded bridge calls whose payload contains "moregame|" followed by the given report
    /// kind.
    /// </summary>
    static int Reports(string what) { return AndroidJavaClass.Calls.FindAll(c => c.Contains("moregame|" + what)).Count; }

    [Fact]
    public void IconCyclesPromotedAppsAndReportsShowAndClick()
    {
        LuaRun.Run("CS.WJUtils.InitPromote(json)", "json",
            "[{\"packageName\":\"com.a\",\"textureId\":\"t1\",\"icon\":\"" + Png("a.png") + "\",\"isNew\":true}," +
            "{\"packageName\":\"com.b\",\"textureId\":\"t2\",\"icon\":\"" + Png("b.png") + "\"}]");
        IconScript icon = Host.BuildIcon(MonoSingleton<PromoteManager>.Instance);
        Material material = icon.GetComponent<RawImage>().material;

        // After one 0.1 s frame the icon fades from the default texture toward the first app, and
        // that app is marked new, so the badge is shown.
        EngineHost.Frame(0.1f);
        Assert.Equal("a.png", material.GetTexture("_ToTex").name);
        Assert.Equal("default", icon.GetComponent<RawImage>().texture.name);
        Assert.True(icon.newIcon.gameObject.activeSelf);
        Assert.Contains("WJUtilsNative.CallAction_Void(43, moregame|show,com.a,t1,moregame_butt_main_entry,moregame_1)", AndroidJavaClass.Calls);
        for (int i = 0; i < 29; i++) EngineHost.Frame(0.1f);
        Assert.Equal("a.png", material.GetTexture("_ToTex").name);
        // 30 frames (3.0 s) still show the first app, and 32 frames (3.2 s) show the second, so
        // the switch happens between them; the old target then becomes the base texture.
        for (int i = 0; i < 2; i++) EngineHost.Frame(0.1f);
        Assert.Equal("b.png", material.GetTexture("_ToTex").name);
        Assert.Equal("a.png", icon.GetComponent<RawImage>().texture.name);
        Assert.False(icon.newIcon.gameObject.activeSelf);
        Assert.Equal(2, Reports("show"));

        // A click is reported for the app on display at that moment, which is now the second one.
        icon.OnClicked();
        Assert.EndsWith("moregame|click,com.b,t2,moregame_butt_main_entry,moregame_1)", AndroidJavaClass.Calls[AndroidJavaClass.Calls.Count - 1]);
    }

    [Fact]
    public void ActionGivingNoAppReportsNothing()
    {
        IconScript icon = Host.BuildIcon(MonoSingleton<PromoteManager>.Instance);
        // With nothing promoted, 4 s of frames and a click must make no bridge calls, and the
        // target stays the default texture.
        for (int i = 0; i < 40; i++) EngineHost.Frame(0.1f);
        icon.OnClicked();
        Assert.Empty(AndroidJavaClass.Calls);
        Assert.Equal("default", icon.GetComponent<RawImage>().material.GetTexture("_ToTex").name);
    }
}
