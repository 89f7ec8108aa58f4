/*
 * Checks the scene helpers against a camera at the origin looking down +z: projecting points, hit
 * tests and raycasts, lookups by name and bounds, and screen capture, cropping and saving.
 * Screen.width and Screen.height are set before the camera is made, so the expected pixel
 * positions follow from the camera's default 60 degree vertical field of view.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests
{
    readonly string mDir = LuaRun.Fresh();   // fresh folders and phone, EngineHost.Reset()

    /// <summary>
    /// Width and height also set the aspect, 64 by 48 giving 4:3, which the distance formula below
    /// relies on.
    /// </summary>
    static Camera MakeCamera(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        return new GameObject("Main Camera").AddComponent<Camera>();   // at the origin, looking down +z
    }

    [Fact]
    public void ScreenQueriesHitTheObjectInFront()
    {
        Camera cam = MakeCamera(64, 48);
        var cube = new GameObject("cube");
        cube.transform.position = new Vector3(0, 0, 5);
        cube.AddComponent<BoxCollider>();
        var wall = new GameObject("wall");
        wall.transform.position = new Vector3(0, 0, 9);
        wall.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        // The room encloses the camera, so rays that start inside it must not report it; this is
        // why the corner ray below finds nothing.
        new GameObject("room").AddComponent<BoxCollider>().size = new Vector3(50, 50, 50);   // around the camera
        // The centre (32,24) hits the cube's front face at z 4.5. At depth 5 the view is
        // 2*5*tan30*4/3, about 7.70 units wide, so one unit spans about 8.31 px, and x 16 lies
        // about 1.92 units left of the cube (half width 0.5) yet within the wall at depth 9.
        LuaRun.Run("""
            local U = CS.WJUtils
            local p = U.QueryPositionInScreen({x=0, y=0, z=5})
            assert(p.x == 32 and p.y == 24)
            local d = U.QueryDistanceInScreen({x=0, y=0, z=5}, {x=1, y=0, z=5}, cam)
            assert(math.abs(d - 64 / (2 * 5 * math.tan(math.pi / 6) * 4 / 3)) < 1e-3)
            assert(U.IsScreenPointHitGameObject({x=32, y=24}, cube))
            assert(not U.IsScreenPointHitGameObject({x=32, y=24}, wall, cam))   -- the cube is in front
            assert(not U.IsScreenPointHitGameObject({x=16, y=24}, cube))        -- beside the cube
            assert(U.IsScreenPointHitGameObject({x=16, y=24}, wall))
            assert(U.IsWorldPointHitGameObject({x=0.3, y=-0.3, z=5}, cube))
            local hit = U.ScreenPointRaycastClosestPoint({x=32, y=24})
            assert(math.abs(hit.z - 4.5) < 1e-4 and math.abs(hit.x) < 1e-4)
            assert(U.ScreenPointRaycastClosestPoint({x=0, y=0}) == nil)
            """, "cam", cam, "cube", cube, "wall", wall);
    }

    [Fact]
    public void SceneObjectsAreFoundAndMeasured()
    {
        GameObject root = new GameObject("root"), mid = new GameObject("mid"), leaf = new GameObject("leaf");
        mid.transform.SetParent(root.transform);
        leaf.transform.SetParent(mid.transform);
        leaf.transform.localPosition = new Vector3(3, 0, 0);
        root.AddComponent<MeshRenderer>();
        leaf.AddComponent<MeshRenderer>();
        // FindGameObjectByName looks only at direct children, so "leaf" under "mid" is found only
        // by the all-children search. The bounds cover renderers from x -0.5 to 3.5, giving centre
        // 1.5 and size 4; after AddChild the size is 1, so the moved leaf must lie on root's
        // origin instead of keeping its offset of 3.
        LuaRun.Run("""
            local U = CS.WJUtils
            assert(U.FindGameObjectByNameInAllChildren(root, "leaf") == leaf)
            assert(U.FindGameObjectByName(root, "leaf") == nil and U.FindGameObjectByName(root, "mid").name == "mid")
            assert(U.FindGameObjectByNameInAllChildren(root, "nope") == nil)
            local b = U.CalcGamaObjectBoundsInWorld(root)
            assert(b.center.x == 1.5 and b.size.x == 4 and b.size.y == 1 and b.size.z == 1)
            U.AddChild(root, leaf)
            assert(U.FindGameObjectByName(root, "leaf") == leaf and U.CalcGamaObjectBoundsInWorld(root).size.x == 1)
            """, "root", root, "leaf", leaf);
    }

    [Fact]
    public void ScreenshotIsCapturedCroppedAndSaved()
    {
        // The background colour is the pixel colour checked in the saved file.
        MakeCamera(40, 30).backgroundColor = new Color(1, 0.5f, 0, 1);
        // The last clip crops the texture loaded from the file: x -5..5 is clamped to 0..5 and y
        // -5..3 to 0..3, giving 5 by 3.
        LuaRun.Run("""
            local U = CS.WJUtils
            local tex = U.CaptureScreen()
            assert(tex.width == 40 and tex.height == 30 and U.s_lastCSTexture == tex and U.s_lastCSRender ~= nil)
            local crop = U.ClipCaptureScreenTexture(5, 5, 20, 10)
            assert(crop.width == 20 and crop.height == 10 and U.GetLastScreenshotTexture2D() == crop)
            local path = U.SaveLastScreenshot("shots/crop.png")
            U.ReleaseLastScreenshot()
            assert(U.s_lastCSTexture == nil and U.s_lastCSRender == nil)
            local back = U.CaptureScreenFromFile(path)
            assert(back.width == 20 and back.height == 10 and U.s_lastCSFromFileName == path)
            assert(U.ClipCaptureScreenTexture(-5, -5, 10, 8).width == 5 and U.s_lastCSTexture.height == 3)
            """);
        var png = new Texture2D(1, 1);
        // SaveLastScreenshot stores the relative path under Application.persistentDataPath; the
        // released screenshot must already have been written, because the file is read after the
        // chunk ends.
        Assert.True(png.LoadImage(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "shots", "crop.png"))));
        Assert.Equal((20, 10), (png.width, png.height));
        Color c = png.GetPixel(7, 3);
        Assert.Equal(1f, c.r);
        Assert.InRange(c.g, 0.49f, 0.51f);
        Assert.Equal(0f, c.b);
    }
}
