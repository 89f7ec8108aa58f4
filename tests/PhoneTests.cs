/*
 * Checks the phone-facing calls: dialogs, purchases, ads, device queries, rewards, notifications,
 * offerwall and the more-games button. Each test primes AndroidJavaClass.Answers for the queries
 * it needs, runs Lua against WJUtils, and then asserts on the exact strings recorded in
 * AndroidJavaClass.Calls. Answers come back through Native_Callback as code, id and result joined
 * by bars, and state such as purchases or unlocked keys changes only when that answer arrives.
 */
using UnityEngine;
using Xunit;

public class PhoneTests
{
    public PhoneTests() { LuaRun.Fresh(); }

    [Fact]
    public void DialogAnswerReachesItsCallback()
    {
        LuaRun.Run("""
            local U = CS.WJUtils
            local answer
            U.ShowMessageBoxYesNo("Quit?", "Leave the game?", function(r) answer = r end)
            assert(answer == nil)
            U.Native_Callback(U.ACTION_VOID_CALLBACK_DIALOG_YESNO .. "|Quit?|" .. U.ACTION_RESULT_YES)
            assert(answer == U.ACTION_RESULT_YES)
            """);
        // The title serves as the callback id, and it is joined with the message by a bar in the
        // payload.
        Assert.Contains("WJUtilsNative.CallAction_Void_Callback(3, Quit?, Quit?|Leave the game?)", AndroidJavaClass.Calls);
    }

    [Fact]
    public void PurchaseIsMadeOnlyByTheStoresAnswer()
    {
        // With s_removeAdsByPurchaseAnything on, the successful "pro" purchase also removes ads;
        // the flag is static, so the chunk switches it off again at the end.
        LuaRun.Run("""
            local U = CS.WJUtils
            U.s_removeAdsByPurchaseAnything = true
            local result
            U.InAppPurchase("pro", function(r) result = r end)
            assert(not U.IsInAppPurchased("pro") and not U.IsAdsRemoved())
            U.Native_Callback("11|pro|N")
            assert(result == "N" and not U.IsInAppPurchased("pro"))
            U.InAppPurchase("pro", function(r) result = r end)
            U.Native_Callback("11|pro|Y")
            assert(result == "Y" and U.IsInAppPurchased("pro") and U.IsAdsRemoved())
            U.SetIapDisabled(true)
            assert(not U.IsInAppPurchased("pro"))
            U.InAppPurchase("gold", nil)
            U.InAppRestore()
            U.Native_Callback("11|gold|R")
            U.SetIapDisabled(false)
            assert(U.IsInAppPurchased("pro") and not U.IsInAppPurchased("gold"))
            U.s_removeAdsByPurchaseAnything = false
            """);
        // Only the two "pro" purchases reach the bridge; the "gold" purchase made while purchases
        // are disabled must not, and neither does a restore answer for it record "gold" as owned.
        Assert.Equal(2, AndroidJavaClass.Calls.FindAll(c => c.Contains("CallAction_Void_Callback(11")).Count);
        Assert.DoesNotContain("WJUtilsNative.CallAction_Void(1014, )", AndroidJavaClass.Calls);
    }

    [Fact]
    public void RemovedAdsOfferNoInterstitialNorVideo()
    {
        // These answers make both ad kinds report ready and give a real banner size of "320,50",
        // which is parsed into a vector of 320 by 50.
        AndroidJavaClass.Answers["1023"] = "Y";
        AndroidJavaClass.Answers["52"] = "1";
        AndroidJavaClass.Answers["1020"] = "320,50";
        LuaRun.Run("""
            local U = CS.WJUtils
            assert(U.IsInterstitialReady() and U.IsGetFreeRewardVideoReady())
            local size = U.GetAdsRealSize()
            assert(size.x == 320 and size.y == 50)
            U.ShowAds(U.ADSIZE_BANNER, U.ADPOS_X_CENTER, U.ADPOS_Y_BOTTOM)
            assert(U.IsAdsVisible())
            U.RemoveAds()
            assert(U.IsAdsRemoved() and not U.IsAdsVisible())
            assert(not U.IsInterstitialReady() and not U.IsGetFreeRewardVideoReady())
            U.ShowAdsFullScreen()
            U.SetAdsRemoved(false)
            """);
        // The banner request carries size, x position and y position joined by bars;
        // ADPOS_Y_BOTTOM is -2.
        Assert.Contains("WJUtilsNative.CallAction_Void(1017, 1|-2|-2)", AndroidJavaClass.Calls);
        // After RemoveAds, the full-screen request must not reach the bridge, and readiness reads
        // false whatever the phone answers.
        Assert.DoesNotContain(AndroidJavaClass.Calls, c => c.Contains("(1022,"));
    }

    [Fact]
    public void DeviceFactsFromThePhonesAnswers()
    {
        AndroidJavaClass.Answers["26"] = "iPad2,5";
        AndroidJavaClass.Answers["105"] = "00000000-0000-0000-0000-000000000000";
        AndroidJavaClass.Answers["112"] = "VENDOR-ID";
        AndroidJavaClass.Answers["1036"] = "14.2.1";
        // A dpi of 326 must give a display scale of 2, while 401 below gives 3.
        Screen.dpi = 326;
        LuaRun.Run("""
            local U = CS.WJUtils
            assert(U.IsIPad() and not U.IsIPhone() and not U.IsIPhone5())
            assert(U.IsIosLowPerformanceDevice() and U.IsIosLowPerformanceDeviceIPad2Mini1() and not U.IsIosLowPerformanceDeviceIPad2())
            assert(not U.HasIDFA() and U.GetDeviceUID() == "VENDOR-ID")
            assert(math.abs(U.GetDeviceOSVersion() - 14.2) < 1e-4 and U.getIOSDisplayScaleTimes() == 2 and U.IsIosRetina())
            assert(not U.IsNetworkAvailable())
            """);
        // Changing the answers between runs shows that the device queries read the bridge on each
        // call rather than keeping the earlier model or id.
        AndroidJavaClass.Answers["26"] = "iPhone12,1";
        AndroidJavaClass.Answers["105"] = "AD-ID";
        Screen.dpi = 401;
        LuaRun.Run("""
            local U = CS.WJUtils
            assert(U.IsIPhone() and not U.IsIosLowPerformanceDevice() and U.GetDeviceUID() == "AD-ID" and U.getIOSDisplayScaleTimes() == 3)
            """);
    }

    [Fact]
    public void RewardAnswerUnlocksItsKey()
    {
        // The reward answer carries no key: on "Y" the last key passed to PlayGetFreeRewardVideo
        // is both handed to the handler and unlocked, while "N" does neither.
        LuaRun.Run("""
            local U = CS.WJUtils
            local rewarded
            U.OnGetFreeRewardVideoCallback("+", function(key) rewarded = key end)
            U.PlayGetFreeRewardVideo("level3")
            assert(U.GetLastRewardVideoLockKey() == "level3" and not U.IsGetFreeUnlocked("level3"))
            U.Native_Callback("51|reward|N")
            assert(rewarded == nil and not U.IsGetFreeUnlocked("level3"))
            U.Native_Callback("51|reward|Y")
            assert(rewarded == "level3" and U.IsGetFreeUnlocked("level3"))
            U.ClearGetFreeUnlocked("level3")
            assert(not U.IsGetFreeUnlocked("level3"))
            """);
    }

    [Fact]
    public void NotificationsAndOfferwall()
    {
        // Offerwall handlers are counted in the invocation list, so removing one of two leaves 1,
        // and removing the last leaves 0.
        LuaRun.Run("""
            local U = CS.WJUtils
            U.AddCommonLocalNotifications("Come back!", "We miss you")
            local credits = 0
            local a, b = function(n) credits = credits + n end, function(n) end
            U.OnOfferwallCallback("+", a)
            U.OnOfferwallCallback("+", b)
            assert(U.GetOnOfferwallCallbackInvokeListCount() == 2)
            U.OnOfferwallCallback("-", b)
            assert(U.GetOnOfferwallCallbackInvokeListCount() == 1)
            U.ShowOfferwall()
            U.Native_Callback("1008||25")
            U.OnOfferwallCallback("-", a)
            assert(credits == 25 and U.GetOnOfferwallCallbackInvokeListCount() == 0)
            """);
        // Two notifications are scheduled, one day (86400 s) and two days (172800 s) ahead, with
        // delay and text joined by a bar.
        Assert.Contains("WJUtilsNative.CallAction_Void(1045, 86400|Come back!)", AndroidJavaClass.Calls);
        Assert.Contains("WJUtilsNative.CallAction_Void(1045, 172800|We miss you)", AndroidJavaClass.Calls);
    }

    [Fact]
    public void MoreGamesRatingCameraAndGameCenterReachThePhone()
    {
        LuaRun.Run("""
            local U = CS.WJUtils
            local rated, button
            U.OnRateClickedCallback("+", function(ok) rated = ok end)
            U.OnMoreGameButtonClickedCallback("+", function() button = true end)
            U.ShowMoreGameButton(U.MOREGAME_BUTTON_POS_X_RIGHT, 40, U.MOREGAME_TEXT_COLOR_BLACK)
            U.SetRateClickCallbackEnabled(true)
            U.ShowARCamera()
            U.GameCenterSubmitScore("best", 1234)
            U.Native_Callback("19||")
            U.Native_Callback("1007||N")
            assert(button and rated == false)
            """);
        // The exact list shows that registering handlers and receiving Native_Callback answers
        // make no outgoing calls; the right-side position and the black text colour are sent as -1
        // and 2.
        Assert.Equal(new[] { "WJUtilsNative.CallAction_Void(19, -1|40|2)", "WJUtilsNative.CallAction_Void(1033, True)",
            "WJUtilsNative.CallAction_Void(1035, )", "WJUtilsNative.CallAction_Void(1049, best|1234)" }, AndroidJavaClass.Calls);
    }
}
