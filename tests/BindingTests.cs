/*
 * Drives the Lua bridge end to end: Lua chunks exercise the constants, functions, fields and
 * events that WJUtils exposes, and C# then checks what came back across. The constructor resets
 * the shared runtime, so no test sees another's bridge calls, prepared answers or handlers.
 * Callbacks move in two directions: Lua registers handlers, then Native_Callback strings shaped as
 * code, id and payload joined by bars are delivered to them as the phone's answers.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BindingTests
{
    /// <summary>
    /// xUnit builds a new instance for every fact, so this reset runs before each test.
    /// </summary>
    public BindingTests() { LuaRun.Fresh(); }

    [Fact]
    public void RegistersFunctionsConstantsAndInstance()
    {
        // The pcall checks fix the exact error texts for a bad argument type, a missing delegate
        // argument and a missing string, and assigning SharedInstance must fail because the
        // binding gives it no setter.
        LuaRun.Run("""
            local U = CS.WJUtils
            assert(U.ACTION_VOID_OPENURL == 1 and U.ACTION_VOID_CALLBACK_SHARE_RESULT == 999)
            assert(U.ACTION_RESULT_YES == "Y" and U.ADSIZE_BANNER == 49 and U.ADPOS_Y_BOTTOM == -2)
            assert(U.FrameworkLuaScriptsPath == "LBLibraryUnityContainerCore/XLua/LuaScripts/")
            assert(U.halfSeconds == 0.5 and U.quarterSeconds == 0.25)
            assert(tostring(U()) == "WJUtils" and U.SharedInstance == U.SharedInstance)
            assert(U.Md5("abc") == "900150983cd24fb0d6963f7d28e17f72")
            local ok, err = pcall(U.onAdsClick, "x", function() end)
            assert(not ok and err:find("invalid arguments to WJUtils.onAdsClick!", 1, true), err)
            ok, err = pcall(U.onAdsClick, "+")
            assert(not ok and err:find("#2 need System.Action<int>!", 1, true), err)
            ok, err = pcall(U.Md5)
            assert(not ok and err:find("invalid arguments to WJUtils.Md5!", 1, true), err)
            ok = pcall(function() U.SharedInstance = 1 end)
            assert(not ok)
            """);
    }

    [Fact]
    public void CSharpExceptionBecomesCatchableLuaError()
    {
        // Repeated five times, so every caught C# exception has to leave the Lua state usable; the
        // valid parse at the end confirms that.
        LuaRun.Run("""
            for i = 1, 5 do
                local ok, err = pcall(CS.WJUtils.ParseVector2String, "not a vector")
                assert(not ok and err:find("c# exception:", 1, true), err)
            end
            assert(CS.WJUtils.ParseVector2String("(1.5, 2)").x == 1.5)
            """);
    }

    [Fact]
    public void FieldsReadAndWriteBothWays()
    {
        // Statics set here before the chunk runs must already be visible to Lua.
        WJUtils.interstitialSource = "menu";
        WJUtils.s_started = true;
        var lua = LuaRun.Run("""
            local U = CS.WJUtils
            assert(U.interstitialSource == "menu" and U.s_started == true)
            U.adClickSource = "banner"
            U.s_started = false
            U.OnSubscription = function(id) subscribed = id end
            local old = U.OnSubscription
            U.OnSubscription = nil
            U.OnSubscription = old
            U.OnHuaWeiGiftCodeSuccessed = function(code) gift = code end
            """);
        Assert.Equal("banner", WJUtils.adClickSource);
        Assert.False(WJUtils.s_started);
        // Invoking the delegate from C# reaches the Lua function stored through the nil-and-back
        // round trip, so a removed and reassigned delegate must still work.
        WJUtils.OnSubscription("pro");
        WJUtils.Native_Callback("1010||GIFT42");
        // DoString returning false means the chunk ran without error; otherwise ToString(-1) reads
        // the error message left on top of the stack.
        Assert.False(lua.DoString("assert(subscribed == 'pro' and gift == 'GIFT42')"), lua.ToString(-1));
        // These are static delegates, so clearing them keeps Lua closures from leaking into later
        // tests.
        WJUtils.OnSubscription = null;
        WJUtils.OnHuaWeiGiftCodeSuccessed = null;
    }

    [Fact]
    public void EventHandlersFireOnNativeCallbackUntilRemoved()
    {
        // After "-" removes onClick, the second click with 8 must not be recorded; the share
        // answer "Y" reaches the handler as true.
        LuaRun.Run("""
            local U = CS.WJUtils
            local clicks, shared = {}, nil
            local onClick = function(n) clicks[#clicks + 1] = n end
            U.onAdsClick("+", onClick)
            U.OnShareResultCallback("+", function(ok) shared = ok end)
            U.Native_Callback("1001||7")
            U.Native_Callback(U.ACTION_VOID_CALLBACK_SHARE_RESULT .. "||Y")
            U.onAdsClick("-", onClick)
            U.Native_Callback("1001||8")
            assert(#clicks == 1 and clicks[1] == 7 and shared == true)
            """);
    }

    /// <summary>
    /// Broadcast("OnNews", ...) must reach this private method by its name, so it is not renamed.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public string got;
        void OnNews(string news) { got = news; }
    }

    [Fact]
    public void BridgeAnswersCallbacksAndBroadcasts()
    {
        AndroidJavaClass.Answers["26"] = "iPad2,5";
        Receiver receiver = new GameObject("receiver").AddComponent<Receiver>();
        // The dialog answer is delivered only when both the code and the id "ask" match, so the
        // wrong id, a malformed string and a non-numeric code leave answer nil.
        LuaRun.Run("""
            local U = CS.WJUtils
            assert(U.CallAction_Retstr(U.ACTION_RETSTR_GET_DEVICE_MODEL, "") == "iPad2,5")
            assert(U.CallAction_Retstr(U.ACTION_RETSTR_GET_DEVICE_TYPE, "") == nil)
            local answer
            U.CallAction_Void_Callback(U.ACTION_VOID_CALLBACK_DIALOG_YESNO, "ask", "Sure?", function(r) answer = r end)
            U.Native_Callback("3|other|Y")
            U.Native_Callback("garbage")
            U.Native_Callback("x|ask|Y")
            assert(answer == nil)
            U.Native_Callback("3|ask|N")
            assert(answer == "N")
            U.Broadcast("OnNews", "hello")
            """);
        // Outgoing void-callback calls are recorded as code, id and message joined by commas.
        Assert.Contains("WJUtilsNative.CallAction_Void_Callback(3, ask, Sure?)", AndroidJavaClass.Calls);
        Assert.Equal("hello", receiver.got);
    }
}
