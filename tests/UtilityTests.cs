/*
 * Checks the general helpers: the start-up sequence and version queries, date strings, random
 * numbers and click throttling, parsing and unit conversion, files and plists, polygon and line
 * geometry, fast trigonometry, and colour conversion. Each test calls WJUtils from Lua on a fresh
 * runtime, priming bridge answers, engine fields or files first where a helper reads them.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class UtilityTests
{
    readonly string mDir = LuaRun.Fresh();

    [Fact]
    public void StartKeepsFirstRunAndVersions()
    {
        AndroidJavaClass.Answers["136"] = "Y";
        AndroidJavaClass.Answers["18"] = "2.3.0";
        // Input state is static, so the key is released after the run; with the key held,
        // LateUpdate is expected to send one void call to the bridge.
        Input.SetKeyDown(KeyCode.Escape, true);
        // The first-run flag is true only after the first Start, and a second Start clears it.
        LuaRun.Run("""
            local U = CS.WJUtils
            U.Start()
            assert(U.s_started and U.IsFirstRunAfterInstall())
            U.Start()
            assert(not U.IsFirstRunAfterInstall())
            U.SetTorvilorNativeAndroidVersion("3.1")
            assert(U.IsUseNewAndroidAdRule() and U.GetThisAppVerName() == "2.3.0")
            assert(U.GetAppBundleID() == "com.example.wjutils")
            U.LateUpdate()
            """);
        Input.SetKeyDown(KeyCode.Escape, false);
        Assert.Contains("WJUtilsNative.CallAction_Void(16, )", AndroidJavaClass.Calls);
    }

    [Fact]
    public void TimeRandomAndClickThrottle()
    {
        // The Thai culture defaults to the Buddhist calendar, so date strings must still carry the
        // same year as os.date, which rules out formatting with the current culture.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
        // RandomInt(0, int.MaxValue) must not overflow into a negative value, and results must be
        // Lua integers, not floats.
        LuaRun.Run("""
            local U = CS.WJUtils
            local ymd, full = U.GetSystemYMD(), U.GetSystemYMDHMS()
            assert(ymd:match("^%d%d%d%d%d%d%d%d$") and full:match("^%d+$") and #full == 14 and full:sub(1, 8) == ymd)
            assert(ymd:sub(1, 4) == os.date("%Y") and U.RandomInt(0, 2147483647) >= 0)
            for i = 1, 50 do
                local n = U.RandomInt(1, 3)
                assert(n >= 1 and n <= 3 and math.type(n) == "integer")
            end
            assert(U.CanClick("play", 10) and not U.CanClick("play", 10) and U.CanClick("menu", 10))
            """);
    }

    [Fact]
    public void ParsesVectorsUnitsAndNativeStrings()
    {
        Screen.dpi = 320;
        // At 320 dpi one dp is 320/160 = 2 px, so 10 dp gives 20 px and back.
        LuaRun.Run("""
            local U = CS.WJUtils
            local v2, v3, p = U.ParseVector2String("(1.5, 2.0)"), U.ParseVector3String("(1.0, -2.5, 3.0)"), U.ParsePositionString("4,5")
            assert(v2.x == 1.5 and v2.y == 2 and v3.y == -2.5 and v3.z == 3 and p.x == 4 and p.y == 5 and p.z == 0)
            assert(U.Dp2Pixel(10) == 20 and U.Pixel2Dp(20) == 10)
            local ptr = U.CreateAnsi("hello lua")
            assert(U.AnsiToStr(ptr) == "hello lua")
            U.ReleaseAnsi(ptr)
            """);
    }

    [Fact]
    public void FilesPlistsAndNestedDictionaries()
    {
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "config.plist"), """
            <?xml version="1.0" encoding="UTF-8"?>
            <plist version="1.0"><dict><key>level</key><dict><key>name</key><string>forest</string>
            <key>stars</key><integer>3</integer><key>speed</key><real>1.5</real></dict></dict></plist>
            """);
        // An old-style plist array written as a parenthesised list; it is returned as a C# array,
        // so [1] is its second element, "b".
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "list.plist"), "(\"a\", \"b\")");
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "notes.txt"), "hi");
        AndroidJavaClass.Answers["40"] = Path.Combine(mDir, "phone-tmp");
        // Names are zero-padded: 7 at width 3 gives "img007.png", and two names starting at 9 with
        // two digits give img09 and img10. Nested dictionary reads return nil when any key on the
        // path is missing, and searching a folder that doesn't exist gives an empty array.
        LuaRun.Run("""
            local U = CS.WJUtils
            assert(U.CreateFileName("img", 7, 3, ".png") == "img007.png")
            local names = U.CreateFileList("img", 9, 2, 2, ".png")
            assert(names.Length == 2 and names[0] == "img09.png" and names[1] == "img10.png")
            assert(U.ReadStreamingAssetsFileAllText("notes.txt") == "hi" and U.ReadFileAllText("/no/such/file") == nil)
            local d = U.ReadStreamingAssetsPlist("config.plist")
            assert(U.ReadDictStringByKeys(d, "level", "name") == "forest")
            assert(U.ReadDictIntByKeys(d, "level", "stars") == 3 and U.ReadDictFloatByKeys(d, "level", "speed") == 1.5)
            assert(U.ReadDictObjectByKeys(d, "level", "missing") == nil and U.ReadDictIntByKeys(d, "nope", "stars") == nil)
            assert(U.ReadStreamingAssetsPlistArray("list.plist")[1] == "b")
            assert(U.GetTemporaryFolderPath():find("phone-tmp", 1, true) and U.GetCachesFolderPath() ~= nil)
            assert(U.QueryAllFilePaths(dir).Length == 3 and U.QueryAllFilePaths(dir .. "/none").Length == 0)
            assert(U.CheckAvailableSpace(1) and not U.CheckAvailableSpace(1 << 62))
            """, "dir", mDir);
    }

    [Fact]
    public void GeometryAndFastMath()
    {
        // The point (2,0) lies on the edge from (0,0) to (4,0), so OptimizePolygon drops it,
        // leaving 4 points with (4,0) second. The point (6,3) projects beyond the segment's end,
        // so the closest point is clamped to (4,0).
        LuaRun.Run("""
            local U = CS.WJUtils
            local square = {{x=0,y=0}, {x=2,y=0}, {x=4,y=0}, {x=4,y=4}, {x=0,y=4}}
            assert(U.IsPointInPoly({x=1,y=1}, square) and not U.IsPointInPoly({x=5,y=1}, square))
            local opt = U.OptimizePolygon(square, 0.001)
            assert(opt.Length == 4 and opt[1].x == 4 and opt[1].y == 0)
            local c = U.ClosestPointOnLine({x=0,y=0}, {x=4,y=0}, {x=6,y=3})
            assert(c.x == 4 and c.y == 0)
            assert(U.IsPointOnLine({x=0,y=0}, {x=4,y=4}, {x=2,y=2}, 0.01) and not U.IsPointOnLine({x=0,y=0}, {x=4,y=4}, {x=2,y=3}, 0.01))
            local hit, p = U.CalcLineIntersection({x=0,y=0}, {x=4,y=4}, {x=0,y=4}, {x=4,y=0})
            assert(hit and p.x == 2 and p.y == 2)
            assert(not U.CalcLineIntersection({x=0,y=0}, {x=1,y=0}, {x=0,y=1}, {x=1,y=1}))
            assert(math.abs(U.CalcIncludedAngle({x=1,y=0}, {x=0,y=1}) - 90) < 1e-4 and U.CalcIncludedAngle({x=0,y=1}, {x=1,y=0}) < 0)
            assert(U.Clamp(5, 0, 1) == 1 and U.Clamp(-5, 0, 1) == 0 and U.Sqrt(9) == 3)
            assert(math.abs(U.HighPerformanceSin(math.pi / 6) - 0.5) < 0.002 and math.abs(U.HighPerformanceCos(-math.pi) + 1) < 0.002)
            """);
    }

    [Fact]
    public void ColourAndHash()
    {
        // Hue 120 maps to pure green, and magenta (r=1, b=1) maps back to 300; the 200 round trip
        // allows a 0.01 error.
        LuaRun.Run("""
            local U = CS.WJUtils
            local green = U.Hue2RGB(120)
            assert(green.r == 0 and green.g == 1 and green.b == 0)
            assert(math.abs(U.RGB2Hue(U.Hue2RGB(200)) - 200) < 0.01 and U.RGB2Hue({r=1,g=0,b=1,a=1}) == 300)
            assert(U.Md5("") == "d41d8cd98f00b204e9800998ecf8427e")
            """);
    }
}
