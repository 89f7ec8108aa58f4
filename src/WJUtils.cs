/*
 * Wraps one string bridge to a native Java class and a set of local Unity and .NET helpers.
 * Outgoing calls pack their arguments into a '|'-joined string under an integer action code. Every
 * reply comes back as a single "action|tag|value" string to Native_Callback. That method first
 * runs and forgets any one-shot callback stored under "action|tag", then turns the action into
 * purchase flags, reward unlocks or event raises. Persistent flags live in PlayerPrefs under
 * "WJUtils." keys, while the product list, the last reward key and the last screenshot are static
 * fields shared across calls. CaptureScreen or CaptureScreenFromFile must fill the last screenshot
 * before it can be clipped or saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Claunia.PropertyList;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The game's utility class, reached from Lua through XLua.CSObjectWrap.WJUtilsWrap. What the phone
/// does goes through the CallAction_* bridge to the native plug-in, whose answers come back as
/// Native_Callback("action|tag|value"); the rest is done here with Unity and .NET.
/// </summary>
public class WJUtils
{
    /// <summary>
    /// Action codes passed as the first argument of CallAction_*. The switch in Native_Callback
    /// matches the first field of each reply against these same values, so changing a number
    /// changes which reply a case handles.
    /// </summary>
    public const int ACTION_VOID_OPENURL = 1;
    public const int ACTION_VOID_SENDMAIL = 2;
    public const int ACTION_VOID_CALLBACK_DIALOG_YESNO = 3;
    public const int ACTION_RETSTR_GET_ALBUM_PATH = 5;
    public const int ACTION_VOID_CALLBACK_DIALOG_OK = 7;
    public const int ACTION_VOID_UPLOAD_PHOTO_FACEBOOK = 8;
    public const int _ACTION_VOID_CALLBACK_INAPP_PURCHASE = 11;
    public const int ACTION_VOID_CONFIRM_QUIT = 16;
    public const int ACTION_VOID_RESCAN_MEDIA_FILE = 17;
    public const int ACTION_RETSTR_GET_THISAPP_VERSION_NAME = 18;
    public const int _ACTION_VOID_MOREGAME_SHOW_BUTTON = 19;
    public const int _ACTION_VOID_MOREGAME_HIDE_BUTTON = 20;
    public const int ACTION_RETSTR_GET_DEVICE_MODEL = 26;
    public const int ACTION_VOID_AWARD_SHOW_DIALOG = 29;
    public const int ACTION_VOID_CHARTBOOST = 31;
    public const int ACTION_RETSTR_GET_DEVICE_TYPE = 33;
    public const int ACTION_IOS_SAVEPHOTO_TO_ALBUM = 34;
    public const int ACTION_RETSTR_TEMPORARY_PATH = 40;
    public const int ACTION_VOID_UMENG = 43;
    public const int ACTION_RETSTR_IOS_CACHE_PATH = 44;
    public const int ACTION_VOID_ADCOLONY_PLAY_VIDEO = 51;
    public const int ACTION_RETSTR_ADCOLONY_IS_READY = 52;
    public const int ACTION_RETSTR_GET_IDFA_ORIGINAL = 105;
    public const int ACTION_RETSTR_GET_IDFV_ORIGINAL = 112;
    public const int _ACTION_VOID_CALLBACK_SHOW_GDPR_DIALOG = 131;
    public const int _ACTION_VOID_GDPR_AD_STATUS = 132;
    public const int _ACTION_VOID_UI_IMPACT_FEEDBACK = 133;
    public const int _ACTION_RETSTR_LOCALE_COUNTRY_CODE = 134;
    public const int _ACTION_VOID_TORVILOR_CROSS_INTERSTITIAL = 135;
    public const int _ACTION_RETSTR_TORVILOR_ANDROID_NATIVE_VERSION = 136;
    public const int _ACTION_VOID_CHECK_IAP_PURCHASE_FINISH = 137;
    public const int ACTION_VOID_CALLBACK_SHARE_RESULT = 999;
    /// <summary>
    /// Replies are compared with these strings. IsYes also accepts "1", and Native_Callback counts
    /// "R" as yes, so a restore reply is treated like a sale.
    /// </summary>
    public const string ACTION_RESULT_YES = "Y";
    public const string ACTION_RESULT_NO = "N";
    public const string ACTION_RESULT_IAP_RESTORE_SUCCESS = "R";

    // The plug-in's own actions, which have no registered code.
    private enum Act
    {
        /// <summary>
        /// Values count up from 1001 (AdsClick 1001, InterstitialStart 1002, ...). Inserting or
        /// reordering a member therefore shifts the code of every member after it.
        /// </summary>
        AdsClick = 1001, InterstitialStart, InterstitialStop, InterstitialFail, ParentControl, MoreGameDialog,
        RateClicked, Offerwall, Subscription, HuaWeiGiftCode, SharePhoto, RichSharePhoto, ParentDialog,
        InAppRestore, StorePrices, HuaWeiStorePrices, ShowAds, HideAds, AdsReallyVisible, AdsRealSize,
        PrepareFullScreen, ShowFullScreen, InterstitialReady, ShowMoreGame, HideMoreGame, UpdateMoreGameData,
        MoreGameEnabled, MoreGameDialogClickEnabled, MoreGameDialogContinue, CheckRating, PromptRating,
        FirstTimeRating, RateClickEnabled, RateDoRating, ARCamera, OSVersion, StoreName, ChannelName,
        CompassDeviceType, OSFullname, Network, WifiNetwork, RegisterNotification, ClearNotifications,
        AddNotification, GameCenterLogin, GameCenterLeaderBoard, GameCenterAchievements, GameCenterScore,
        GameCenterAchievement, HuaweiSignInShow, HuaweiSignInHide, OfferwallReady, OfferwallOnStartup,
    }

    public delegate void ChartboostParentControlCallbackDelegate(bool passed);
    public delegate void MoreGameButtonClickedCallbackDelegate();
    public delegate void MoreGameDialogClickedCallbackDelegate(string packageName);
    public delegate void RateClickedCallbackDelegate(bool rated);
    /// <summary>
    /// Handlers receive s_lastRewardKey as it stands when the reply arrives, not the key of the
    /// video that produced the reply.
    /// </summary>
    public delegate void RewardVideoCallbackDelegate(string lockKey);
    public delegate void OfferwallCallbackDelegate(int credits);
    public delegate void ShareResultCallbackDelegate(bool success);
    public delegate void HuaWeiGiftCodeDelegate(string giftCode);

    public static bool s_started;
    /// <summary>
    /// When true, every successful purchase reply in Native_Callback also calls RemoveAds, whatever
    /// product was bought.
    /// </summary>
    public static bool s_removeAdsByPurchaseAnything;
    public static string adClickSource;
    /// <summary>
    /// interstitialSource and rewardedVideoSource are appended as the last '|' field of the show
    /// requests. A null value goes out as an empty field.
    /// </summary>
    public static string interstitialSource;
    public static string rewardedVideoSource;
    /// <summary>
    /// OnSubscription is raised only for a yes subscription reply. OnIapFail receives the reply's
    /// tag, which for purchases made here is the product id.
    /// </summary>
    public static Action<string> OnSubscription;
    public static Action<string> OnIapFail;
    public static HuaWeiGiftCodeDelegate OnHuaWeiGiftCodeSuccessed;
    public static readonly float halfSeconds = 0.5f;
    public static readonly float oneSeconds = 1f;
    public static readonly float twoSeconds = 2f;
    public static readonly float quarterSeconds = 0.25f;

    /// <summary>
    /// Raised only for replies to CheckIapPurchaseFinish, after the purchase flag has been stored.
    /// </summary>
    public static event Action<string> OnInAppPurchaseRetrySuccess;
    public static event ChartboostParentControlCallbackDelegate OnChartboostParentControlCallback;
    public static event Action onInterstitialStart;
    public static event Action onInterstitialStop;
    public static event Action onInterstitialFail;
    public static event Action OnShowGDPRDialog;
    public static event Action<int> onAdsClick;
    public static event MoreGameButtonClickedCallbackDelegate OnMoreGameButtonClickedCallback;
    public static event MoreGameDialogClickedCallbackDelegate OnMoreGameDialogClickedCallback;
    public static event RateClickedCallbackDelegate OnRateClickedCallback;
    public static event RewardVideoCallbackDelegate OnGetFreeRewardVideoCallback;
    public static event RewardVideoCallbackDelegate OnGetFreeRewardVideoClose;
    public static event RewardVideoCallbackDelegate OnGetFreeRewardVideoStart;
    public static event OfferwallCallbackDelegate OnOfferwallCallback;
    public static event ShareResultCallbackDelegate OnShareResultCallback;

    private static WJUtils s_instance;
    /// <summary>
    /// Created on first access. All state is kept in static fields, so the instance itself carries
    /// none.
    /// </summary>
    public static WJUtils SharedInstance { get { return s_instance ?? (s_instance = new WJUtils()); } }

    private static AndroidJavaClass s_native;
    /// <summary>
    /// Keyed by "action|tag". A second registration under the same key before the phone answers
    /// replaces the first, and the replaced callback never runs. An entry is removed just before it
    /// is invoked.
    /// </summary>
    private static readonly Dictionary<string, Action<string>> s_callbacks = new Dictionary<string, Action<string>>();
    /// <summary>
    /// Holds the last accepted time for each key in CanClick. Entries are kept for the rest of the
    /// run.
    /// </summary>
    private static readonly Dictionary<string, float> s_clickTimes = new Dictionary<string, float>();
    private static readonly System.Random s_random = new System.Random();
    /// <summary>
    /// s_firstRun is fixed by Start. s_iapDisabled blocks purchase requests and also makes replies
    /// to them ignored. s_adsVisible records what was last requested, not what the phone shows;
    /// IsAdsReallyVisible asks the phone instead.
    /// </summary>
    private static bool s_firstRun, s_iapDisabled, s_adsVisible;
    /// <summary>
    /// s_lastRewardKey is set on every PlayGetFreeRewardVideo call. If a second video is started
    /// before the first one's reward reply arrives, that reply unlocks the second key.
    /// </summary>
    private static string s_nativeAndroidVersion, s_lastRewardKey;
    /// <summary>
    /// Loaded once by GetProductInfoList. SyncPrices writes store prices into these same
    /// dictionaries, so later lookups see the synced prices until the app restarts.
    /// </summary>
    private static object[] s_products;
    private static float[] s_sinTable;
    private const string IAP_PLIST = "iap.plist";

    // ---- the bridge to the phone ----

    private static AndroidJavaClass Native { get { return s_native ?? (s_native = new AndroidJavaClass("WJUtilsNative")); } }

    public static void CallAction_Void(int action, string param)
    {
        // Calls the static Java method by name with the action code and the '|'-joined parameter
        // string. Nothing comes back; any answer arrives later through Native_Callback.
        Native.CallStatic("CallAction_Void", action, param);
    }

    public static string CallAction_Retstr(int action, string param)
    {
        // Blocks until the Java method returns. Callers treat a null answer as "none", several of
        // them through ??.
        return Native.CallStatic<string>("CallAction_Retstr", action, param);
    }

    // The callback runs once, when the phone answers this action with the same tag.
    public static void CallAction_Void_Callback(int action, string callbackTag, string param, Action<string> callback)
    {
        // Stored before the native call, so the entry is already in place whenever the reply
        // arrives.
        s_callbacks[action + "|" + callbackTag] = callback;
        Native.CallStatic("CallAction_Void_Callback", action, callbackTag, param);
    }

    // The phone's answer, "action|tag|value"; anything else is ignored.
    public static void Native_Callback(string message)
    {
        // Splits at most twice, so the value may itself contain '|'. For example "3|Title|Y|x"
        // gives action 3, tag "Title" and value "Y|x". A null message becomes an empty array and
        // is logged as malformed.
        string[] parts = message == null ? new string[0] : message.Split(new[] { '|' }, 3);
        int action;
        if (parts.Length != 3 || !int.TryParse(parts[0], out action))
        {
            Debug.LogWarning("Native_Callback: malformed message " + message);
            return;
        }
        string tag = parts[1], value = parts[2];
        // Counts as yes when the value is "Y", "1" or the restore answer "R". Anything else,
        // including an empty value, is no.
        bool yes = IsYes(value) || value == ACTION_RESULT_IAP_RESTORE_SUCCESS;
        Action<string> callback;
        // The stored callback runs before the switch below. A purchase callback therefore sees
        // IsInAppPurchased still returning the old state, because SetInAppPurchased has not run
        // yet.
        if (s_callbacks.TryGetValue(action + "|" + tag, out callback))
        {
            s_callbacks.Remove(action + "|" + tag);
            if (callback != null) callback(value);
        }
        switch (action)
        {
            // A no reply only raises OnIapFail with the tag. A yes reply stores the flag unless
            // purchases are disabled, may remove ads, and raises the retry event only for the
            // check-finish action.
            case _ACTION_VOID_CALLBACK_INAPP_PURCHASE:
            case _ACTION_VOID_CHECK_IAP_PURCHASE_FINISH:
                if (!yes)
                {
                    if (OnIapFail != null) OnIapFail(tag);
                    break;
                }
                if (s_iapDisabled) break;
                SetInAppPurchased(tag, true);
                if (s_removeAdsByPurchaseAnything) RemoveAds();
                if (action == _ACTION_VOID_CHECK_IAP_PURCHASE_FINISH && OnInAppPurchaseRetrySuccess != null) OnInAppPurchaseRetrySuccess(tag);
                break;
            // Stores both yes and no, so a subscription reported inactive clears a flag set
            // earlier.
            case (int)Act.Subscription:
                if (s_iapDisabled) break;
                SetInAppPurchased(tag, yes);
                if (yes && OnSubscription != null) OnSubscription(tag);
                break;
            // The tag tells video replies apart: "start", "close" or "reward". Only a yes reward
            // reply with a key recorded unlocks that key and raises the callback.
            case ACTION_VOID_ADCOLONY_PLAY_VIDEO:
                if (tag == "start" && OnGetFreeRewardVideoStart != null) OnGetFreeRewardVideoStart(s_lastRewardKey);
                if (tag == "close" && OnGetFreeRewardVideoClose != null) OnGetFreeRewardVideoClose(s_lastRewardKey);
                if (tag == "reward" && yes && s_lastRewardKey != null)
                {
                    SetGetFreeUnlocked(s_lastRewardKey);
                    if (OnGetFreeRewardVideoCallback != null) OnGetFreeRewardVideoCallback(s_lastRewardKey);
                }
                break;
            // The value must be an integer text. int.Parse throws on anything else, and by then
            // any stored callback has already run.
            case (int)Act.AdsClick: if (onAdsClick != null) onAdsClick(int.Parse(value)); break;
            case (int)Act.InterstitialStart: if (onInterstitialStart != null) onInterstitialStart(); break;
            case (int)Act.InterstitialStop: if (onInterstitialStop != null) onInterstitialStop(); break;
            case (int)Act.InterstitialFail: if (onInterstitialFail != null) onInterstitialFail(); break;
            case (int)Act.ParentControl: if (OnChartboostParentControlCallback != null) OnChartboostParentControlCallback(yes); break;
            // The show-button action code is also the code the phone uses to report a click on
            // that button.
            case _ACTION_VOID_MOREGAME_SHOW_BUTTON: if (OnMoreGameButtonClickedCallback != null) OnMoreGameButtonClickedCallback(); break;
            case (int)Act.MoreGameDialog: if (OnMoreGameDialogClickedCallback != null) OnMoreGameDialogClickedCallback(value); break;
            case (int)Act.RateClicked: if (OnRateClickedCallback != null) OnRateClickedCallback(yes); break;
            case (int)Act.Offerwall: if (OnOfferwallCallback != null) OnOfferwallCallback(int.Parse(value)); break;
            case _ACTION_VOID_CALLBACK_SHOW_GDPR_DIALOG: if (OnShowGDPRDialog != null) OnShowGDPRDialog(); break;
            case ACTION_VOID_CALLBACK_SHARE_RESULT: if (OnShareResultCallback != null) OnShareResultCallback(yes); break;
            case (int)Act.HuaWeiGiftCode: if (OnHuaWeiGiftCodeSuccessed != null) OnHuaWeiGiftCodeSuccessed(value); break;
        }
    }

    // Sends a message, with its parameter, to every game object that has a receiver.
    public static void Broadcast(string method, string param)
    {
        // FindObjectsOfType returns only active objects and scans the whole scene on each call.
        // SendMessage reaches every component of the object that has a method with that name.
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
            go.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Each argument is converted with its own ToString in the current culture. For example
    /// Send(Act.ShowAds, 'B', 10, 20) sends "B|10|20", and a bool sends "True" or "False".
    /// </summary>
    private static void Send(Act action, params object[] args) { CallAction_Void((int)action, string.Join("|", args)); }
    private static string Ask(int action, string param = "") { return CallAction_Retstr(action, param); }
    /// <summary>
    /// A null answer is no.
    /// </summary>
    private static bool IsYes(string answer) { return answer == ACTION_RESULT_YES || answer == "1"; }
    private static bool AskBool(int action) { return IsYes(Ask(action)); }

    // ---- start, versions and the frame ----

    public static void Start()
    {
        // Meant to be called once per launch. A second call in the same run sees the key it has
        // just written and sets s_firstRun to false.
        s_started = true;
        s_firstRun = !PlayerPrefs.HasKey("WJUtils.installed");
        PlayerPrefs.SetInt("WJUtils.installed", 1);
    }

    public static bool IsFirstRunAfterInstall() { return s_firstRun; }
    /// <summary>
    /// Sends the given version and stores the phone's answer. IsUseNewAndroidAdRule is true only
    /// when that answer was "Y" or "1", so it stays false until this has been called.
    /// </summary>
    public static void SetTorvilorNativeAndroidVersion(string version) { s_nativeAndroidVersion = Ask(_ACTION_RETSTR_TORVILOR_ANDROID_NATIVE_VERSION, version); }
    public static bool IsUseNewAndroidAdRule() { return IsYes(s_nativeAndroidVersion); }
    public static void CheckIapPurchaseFinish() { CallAction_Void(_ACTION_VOID_CHECK_IAP_PURCHASE_FINISH, ""); }
    public static string GetThisAppVerName() { return Ask(ACTION_RETSTR_GET_THISAPP_VERSION_NAME); }
    public static string GetAppBundleID() { return Application.identifier; }

    // Called by the game each frame: the back key asks the phone to confirm quitting.
    public static void LateUpdate()
    {
        // GetKeyDown is true only in the frame of the press, so each press sends one request. This
        // only works if the game calls this method every frame.
        if (Input.GetKeyDown(KeyCode.Escape)) CallAction_Void(ACTION_VOID_CONFIRM_QUIT, "");
    }

    // ---- time, random, click throttle ----

    public static string GetSystemYMDHMS() { return DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture); }
    public static string GetSystemYMD() { return DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture); }
    // A random integer from min to max, both included.
    public static int RandomInt(int min, int max) { return (int)s_random.NextInt64(min, (long)max + 1); }

    // True at most once per interval (seconds) for a key, so double taps are ignored.
    public static bool CanClick(string key, float interval)
    {
        // realtimeSinceStartup ignores Time.timeScale. A rejected tap does not update the stored
        // time, so the interval counts from the last accepted tap. With an interval of 0.5, taps
        // at 1.0, 1.3 and 1.6 give true, false, true.
        float now = Time.realtimeSinceStartup, last;
        if (s_clickTimes.TryGetValue(key, out last) && now - last < interval) return false;
        s_clickTimes[key] = now;
        return true;
    }

    // ---- share, mail, URL, dialogs ----

    public static void OpenURL(string url) { CallAction_Void(ACTION_VOID_OPENURL, url); }
    /// <summary>
    /// Fields are joined with '|', so a '|' inside the subject or body adds extra fields.
    /// </summary>
    public static void SendEMail(string to, string subject, string body) { CallAction_Void(ACTION_VOID_SENDMAIL, to + "|" + subject + "|" + body); }
    public static void FacebookUploadPhoto(string path, string text) { CallAction_Void(ACTION_VOID_UPLOAD_PHOTO_FACEBOOK, path + "|" + text); }
    public static void SharePhoto(string path, string text) { Send(Act.SharePhoto, path, text); }
    public static void RichSharePhoto(string path, string title, string text, string url) { Send(Act.RichSharePhoto, path, title, text, url); }
    // The callback gets ACTION_RESULT_OK when the dialog is closed.
    public static void ShowMessageBox(string title, string message, Action<string> callback) { CallAction_Void_Callback(ACTION_VOID_CALLBACK_DIALOG_OK, title, title + "|" + message, callback); }
    // The callback gets ACTION_RESULT_YES or ACTION_RESULT_NO.
    public static void ShowMessageBoxYesNo(string title, string message, Action<string> callback) { CallAction_Void_Callback(ACTION_VOID_CALLBACK_DIALOG_YESNO, title, title + "|" + message, callback); }
    public static void ShowAwardDialog(string title, string message) { CallAction_Void(ACTION_VOID_AWARD_SHOW_DIALOG, title + "|" + message); }
    // The parental gate; the callback gets ACTION_RESULT_YES when it is passed.
    public static void ShowForParentDialog(Action<string> callback) { CallAction_Void_Callback((int)Act.ParentDialog, "", "", callback); }

    // ---- parsing and units ----

    private static float[] ParseFloats(string text)
    {
        // Strips spaces, then one layer of parentheses, and always splits on commas. "(1.5, 2)"
        // gives [1.5, 2], since float.Parse allows leading white space. The invariant culture
        // means a comma is never read as a decimal point, and an empty or non-numeric part throws
        // FormatException.
        return text.Trim().Trim('(', ')').Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    }

    /// <summary>
    /// Needs at least two values; fewer throws IndexOutOfRangeException. z is 0 when only two are
    /// given, and values after the third are ignored.
    /// </summary>
    private static Vector3 ToVector3(float[] f) { return new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 0); }
    // A position as "x,y" or "x,y,z", with or without parentheses.
    public static Vector3 ParsePositionString(string text) { return ToVector3(ParseFloats(text)); }
    public static Vector3 ParseVector3String(string text) { return ToVector3(ParseFloats(text)); }
    public static Vector2 ParseVector2String(string text) { float[] f = ParseFloats(text); return new Vector2(f[0], f[1]); }
    /// <summary>
    /// Converts against a 160-dpi baseline, so at 320 dpi 10 dp is 20 px. When Screen.dpi reports
    /// 0, Dp2Pixel gives 0 and Pixel2Dp gives infinity.
    /// </summary>
    public static float Dp2Pixel(float dp) { return dp * Screen.dpi / 160f; }
    public static float Pixel2Dp(float pixel) { return pixel * 160f / Screen.dpi; }

    // ---- native strings ----

    public static IntPtr CreateAnsi(string text) { return Marshal.StringToHGlobalAnsi(text); }
    /// <summary>
    /// Every pointer from CreateAnsi lives in unmanaged memory and must be passed here exactly
    /// once.
    /// </summary>
    public static void ReleaseAnsi(IntPtr ptr) { Marshal.FreeHGlobal(ptr); }
    public static string AnsiToStr(IntPtr ptr) { return Marshal.PtrToStringAnsi(ptr); }

    // ---- in-app purchase ----

    public static void CheckSubscriptionActive(string iapId) { if (!s_iapDisabled) Send(Act.Subscription, iapId); }

    // The callback gets the store's answer: ACTION_RESULT_YES when it sold the item.
    public static void InAppPurchase(string iapId, Action<string> callback)
    {
        // The product id is both the tag and the parameter, so the reply's tag is the id that
        // SetInAppPurchased stores. While purchases are disabled nothing is sent and the callback
        // never runs.
        if (!s_iapDisabled) CallAction_Void_Callback(_ACTION_VOID_CALLBACK_INAPP_PURCHASE, iapId, iapId, callback);
    }

    public static void InAppRestore() { if (!s_iapDisabled) Send(Act.InAppRestore); }
    /// <summary>
    /// Stored per product id as 1 or 0. IsInAppPurchased reads a missing key as 0, and it returns
    /// false while purchases are disabled even when 1 is stored.
    /// </summary>
    public static void SetInAppPurchased(string iapId, bool purchased) { PlayerPrefs.SetInt("WJUtils.iap." + iapId, purchased ? 1 : 0); }
    public static bool IsInAppPurchased(string iapId) { return !s_iapDisabled && PlayerPrefs.GetInt("WJUtils.iap." + iapId) == 1; }
    /// <summary>
    /// Disabling also makes Native_Callback ignore purchase and subscription replies, so no flag
    /// changes while it is set.
    /// </summary>
    public static void SetIapDisabled(bool disabled) { s_iapDisabled = disabled; }
    public static bool IsIapDisabled() { return s_iapDisabled; }

    // The game's products: the array of dictionaries ("id", "price", ...) in StreamingAssets/iap.plist.
    public static object[] GetProductInfoList() { return s_products ?? (s_products = ReadStreamingAssetsPlistArray(IAP_PLIST) ?? new object[0]); }

    /// <summary>
    /// Matches with object Equals, so the plist "id" must be a string equal to iapId. The result is
    /// null for an unknown id or for a price that is not a string.
    /// </summary>
    public static string GetProductPriceByIapId(string iapId)
    {
        IDictionary product = GetProductInfoList().OfType<IDictionary>().FirstOrDefault(p => Equals(p["id"], iapId));
        return product == null ? null : product["price"] as string;
    }

    /// <summary>
    /// Updates only the cached dictionaries in memory; iap.plist on disk is not rewritten.
    /// </summary>
    public static void SyncIapPlist() { SyncPrices(Act.StorePrices); }
    public static void SyncHuaWeiStorePlist() { SyncPrices(Act.HuaWeiStorePrices); }

    // The store answers "id=price;id=price" for the ids asked.
    private static void SyncPrices(Act store)
    {
        object[] products = GetProductInfoList();
        // The request lists the ids as "a;b;c". An answer such as "a=0.99;b=1.99" sets a's price
        // to "0.99". Parts without '=' are skipped, ids not in the list are ignored, and a price
        // may itself contain '=' because each part is split only at the first one.
        string answer = Ask((int)store, string.Join(";", products.OfType<IDictionary>().Select(p => p["id"])));
        if (string.IsNullOrEmpty(answer)) return;
        foreach (string[] pair in answer.Split(';').Select(s => s.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
            foreach (IDictionary p in products.OfType<IDictionary>().Where(p => Equals(p["id"], pair[0]))) p["price"] = pair[1];
    }

    // ---- files and folders ----

    // prefix + index zero-padded to digits + suffix, e.g. ("img", 7, 3, ".png") gives "img007.png".
    public static string CreateFileName(string prefix, int index, int digits, string suffix) { return prefix + index.ToString("D" + digits) + suffix; }

    /// <summary>
    /// For example ("f", 1, 3, 2, ".png") gives f01.png, f02.png and f03.png. The padding never
    /// shortens a number, so 123 with two digits stays "123", and a negative count throws.
    /// </summary>
    public static string[] CreateFileList(string prefix, int first, int count, int digits, string suffix)
    {
        return Enumerable.Range(first, count).Select(i => CreateFileName(prefix, i, digits, suffix)).ToArray();
    }

    /// <summary>
    /// CreateDirectory does nothing when the folder already exists, so every getter can return a
    /// folder that is ready to use.
    /// </summary>
    private static string Folder(string path) { Directory.CreateDirectory(path); return path; }
    public static string GetWritableFolderPath() { return Folder(Application.persistentDataPath); }
    /// <summary>
    /// Only a null answer falls back to temporaryCachePath; an empty answer is used as it is.
    /// </summary>
    public static string GetTemporaryFolderPath() { return Folder(Ask(ACTION_RETSTR_TEMPORARY_PATH) ?? Application.temporaryCachePath); }
    public static string GetCachesFolderPath() { return Folder(Ask(ACTION_RETSTR_IOS_CACHE_PATH) ?? Application.temporaryCachePath); }
    public static string ReadFileAllText(string path) { return File.Exists(path) ? File.ReadAllText(path) : null; }
    public static string ReadStreamingAssetsFileAllText(string path) { return ReadFileAllText(Path.Combine(Application.streamingAssetsPath, path)); }

    /// <summary>
    /// ToObject turns a plist dictionary into Dictionary&lt;string, object&gt; and an array into
    /// object[]. The two wrappers below cast to one of these, so a file whose root is the other
    /// kind, or a missing file, gives null.
    /// </summary>
    private static object ReadStreamingAssetsPlistObject(string path)
    {
        FileInfo file = new FileInfo(Path.Combine(Application.streamingAssetsPath, path));
        return file.Exists ? PropertyListParser.Parse(file).ToObject() : null;
    }

    public static Dictionary<string, object> ReadStreamingAssetsPlist(string path) { return ReadStreamingAssetsPlistObject(path) as Dictionary<string, object>; }
    public static object[] ReadStreamingAssetsPlistArray(string path) { return ReadStreamingAssetsPlistObject(path) as object[]; }
    public static string[] QueryAllFilePaths(string folder) { return Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories) : new string[0]; }
    /// <summary>
    /// GetWritableFolderPath creates the folder first, so DriveInfo is given a path that exists.
    /// </summary>
    public static bool CheckAvailableSpace(long bytes) { return new DriveInfo(GetWritableFolderPath()).AvailableFreeSpace >= bytes; }

    // ---- nested dictionaries ----

    // Follows the keys down nested dictionaries; null where one is missing.
    public static object ReadDictObjectByKeys(object dict, params string[] keys)
    {
        // With no keys the input itself is returned. For {"a":{"b":3}}, the keys "a","b" give 3
        // and "a","c" give null. A key that is present but holds null also gives null.
        foreach (string key in keys)
        {
            IDictionary d = dict as IDictionary;
            if (d == null || !d.Contains(key)) return null;
            dict = d[key];
        }
        return dict;
    }

    /// <summary>
    /// Conversion uses the invariant culture and throws on values it cannot convert; for example
    /// "abc" as an int throws FormatException. ToInt32 rounds half to even, so 2.5 gives 2.
    /// </summary>
    public static string ReadDictStringByKeys(object dict, params string[] keys) { object o = ReadDictObjectByKeys(dict, keys); return o == null ? null : Convert.ToString(o, CultureInfo.InvariantCulture); }
    public static float? ReadDictFloatByKeys(object dict, params string[] keys) { object o = ReadDictObjectByKeys(dict, keys); return o == null ? (float?)null : Convert.ToSingle(o, CultureInfo.InvariantCulture); }
    public static int? ReadDictIntByKeys(object dict, params string[] keys) { object o = ReadDictObjectByKeys(dict, keys); return o == null ? (int?)null : Convert.ToInt32(o, CultureInfo.InvariantCulture); }

    // ---- geometry and fast math ----

    private static float Cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }

    // The point of segment a-b nearest to p.
    public static Vector2 ClosestPointOnLine(Vector2 a, Vector2 b, Vector2 p)
    {
        Vector2 ab = b - a;
        float len2 = ab.sqrMagnitude;
        // Projects p onto the segment and clamps the parameter to 0..1. For a=(0,0), b=(10,0) and
        // p=(15,3) the parameter is 1.5, clamped to 1, giving (10,0). A zero-length segment
        // returns a.
        return len2 == 0 ? a : a + ab * Clamp(Vector2.Dot(p - a, ab) / len2, 0, 1);
    }

    public static bool IsPointInPoly(Vector2 p, Vector2[] poly)
    {
        bool inside = false;
        // Even-odd test: a ray from p towards +x flips inside at each edge it crosses, and j
        // trails i as the previous vertex. The y comparison ensures the edge's end y values differ
        // before dividing. An empty polygon gives false, and points exactly on an edge may count
        // either way.
        for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
        {
            if ((poly[i].y > p.y) != (poly[j].y > p.y) && p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
                inside = !inside;
        }
        return inside;
    }

    // Whether p lies on segment a-b, within tolerance.
    public static bool IsPointOnLine(Vector2 a, Vector2 b, Vector2 p, float tolerance)
    {
        // Measures to the nearest point of the segment, so a point beyond an end is measured to
        // that end, not to the infinite line.
        return (ClosestPointOnLine(a, b, p) - p).magnitude <= tolerance;
    }

    // Where segments a1-a2 and b1-b2 cross; false with no point where they do not.
    public static bool CalcLineIntersection(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2, out Vector2 point)
    {
        point = Vector2.zero;
        Vector2 r = a2 - a1, s = b2 - b1;
        // Parallel and collinear segments give d = 0 and return false, even when they overlap.
        float d = Cross(r, s);
        if (d == 0) return false;
        // t and u are the positions along each segment. For a1=(0,0), a2=(2,2), b1=(0,2),
        // b2=(2,0): d = -8, t = -4/-8 = 0.5 and u = 0.5, so the point is (1,1).
        float t = Cross(b1 - a1, s) / d, u = Cross(b1 - a1, r) / d;
        if (t < 0 || t > 1 || u < 0 || u > 1) return false;
        point = a1 + r * t;
        return true;
    }

    // Drops the points of a closed polygon that lie on the line of their neighbours.
    public static Vector2[] OptimizePolygon(Vector2[] poly, float tolerance)
    {
        List<Vector2> points = new List<Vector2>(poly);
        for (int i = 0; i < points.Count && points.Count > 3;)
        {
            Vector2 prev = points[(i + points.Count - 1) % points.Count], next = points[(i + 1) % points.Count];
            // The cross product divided by the length of prev→next is the point's distance from
            // the line through its neighbours. A removed point does not advance i, so its former
            // neighbours are tested again. Removal stops at three points, and the index wraps
            // around to close the polygon.
            if (Math.Abs(Cross(points[i] - prev, next - prev)) <= tolerance * (next - prev).magnitude) points.RemoveAt(i);
            else i++;
        }
        return points.ToArray();
    }

    // The signed angle in degrees from a to b, counter-clockwise positive.
    public static float CalcIncludedAngle(Vector2 a, Vector2 b) { return (float)(Math.Atan2(Cross(a, b), Vector2.Dot(a, b)) * 180 / Math.PI); }
    /// <summary>
    /// When min is greater than max, values below min give min.
    /// </summary>
    public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

    // Sine of an angle in radians from a table of 3600 steps, built once.
    public static float HighPerformanceSin(float radians)
    {
        // 3600 steps of 0.1 degree, since entry i holds sin(i·π/1800). The table is built on the
        // first call and reused after that.
        if (s_sinTable == null) s_sinTable = Enumerable.Range(0, 3600).Select(i => (float)Math.Sin(i * Math.PI / 1800)).ToArray();
        // Rounds to the nearest 0.1 degree. The remainder keeps the sign, so negatives are shifted
        // by a full turn. π/6 gives index 300 (0.5), and -π/6 gives -300, then 3300 (-0.5). The
        // error is at most half a step.
        int i = (int)Math.Round(radians * 1800 / Math.PI) % 3600;
        return s_sinTable[i < 0 ? i + 3600 : i];
    }

    /// <summary>
    /// Cosine is the sine a quarter turn later, so it uses the same table and has the same
    /// precision.
    /// </summary>
    public static float HighPerformanceCos(float radians) { return HighPerformanceSin(radians + (float)(Math.PI / 2)); }
    public static float Sqrt(float value) { return (float)Math.Sqrt(value); }

    // ---- colour and hashing ----

    // The fully saturated, full-value colour of a hue in degrees.
    public static Color Hue2RGB(float hue)
    {
        // Normalises the hue to 0..360, including negative hues, and then into sixths: -30 becomes
        // 330, then 5.5.
        float h = ((hue % 360) + 360) % 360 / 60;
        // Each channel is clamp(|(h+n) mod 6 − 3| − 1, 0, 1). For hue 120 (h=2), red is 0, green
        // (n=4) is 1 and blue (n=2) is 0, giving pure green.
        Func<float, float> c = n => Clamp(Math.Abs((h + n) % 6 - 3) - 1, 0, 1);
        return new Color(c(0), c(4), c(2));
    }

    public static float RGB2Hue(Color color)
    {
        float max = Math.Max(color.r, Math.Max(color.g, color.b)), d = max - Math.Min(color.r, Math.Min(color.g, color.b));
        // A grey colour, including black and white, has no hue and gives 0.
        if (d == 0) return 0;
        // The sector depends on which channel is largest. For (1, 0, 0.5) red is largest and h =
        // -0.5, which becomes -30 and then 330 on the next line.
        float h = max == color.r ? (color.g - color.b) / d : max == color.g ? 2 + (color.b - color.r) / d : 4 + (color.r - color.g) / d;
        return (h * 60 + 360) % 360;
    }

    public static string Md5(string text)
    {
        // Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits, giving 32
        // characters.
        return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
    }

    // ---- ads ----

    // size is an ADSIZE_ constant, x and y pixels or the ADPOS_ constants of their axis.
    public static void ShowAds(char size, int x, int y)
    {
        // Nothing is sent once ads are removed. The size character goes out as the character
        // itself: ('B', 0, 0) sends "B|0|0".
        if (IsAdsRemoved()) return;
        s_adsVisible = true;
        Send(Act.ShowAds, size, x, y);
    }

    public static void HideAds() { s_adsVisible = false; Send(Act.HideAds); }
    /// <summary>
    /// Stores the removed flag before hiding, so later ShowAds, full-screen and video calls are
    /// skipped too.
    /// </summary>
    public static void RemoveAds() { SetAdsRemoved(true); HideAds(); }
    public static bool IsAdsVisible() { return s_adsVisible; }
    public static bool IsAdsReallyVisible() { return AskBool((int)Act.AdsReallyVisible); }
    /// <summary>
    /// The flag survives restarts; a missing key reads as not removed.
    /// </summary>
    public static bool IsAdsRemoved() { return PlayerPrefs.GetInt("WJUtils.adsRemoved") == 1; }
    public static void SetAdsRemoved(bool removed) { PlayerPrefs.SetInt("WJUtils.adsRemoved", removed ? 1 : 0); }

    // The banner's size in pixels, from the phone's "w,h"; zero when it has none.
    public static Vector2 GetAdsRealSize()
    {
        string size = Ask((int)Act.AdsRealSize);
        // Text that is not "w,h" with numbers throws from ParseVector2String.
        return string.IsNullOrEmpty(size) ? Vector2.zero : ParseVector2String(size);
    }

    public static void PrepareAdsFullScreen() { if (!IsAdsRemoved()) Send(Act.PrepareFullScreen); }
    public static void ShowAdsFullScreen() { if (!IsAdsRemoved()) Send(Act.ShowFullScreen, interstitialSource); }
    /// <summary>
    /// The &amp;&amp; skips asking the phone when ads are removed.
    /// </summary>
    public static bool IsInterstitialReady() { return !IsAdsRemoved() && AskBool((int)Act.InterstitialReady); }
    public static void ShowChartboost() { if (!IsAdsRemoved()) CallAction_Void(ACTION_VOID_CHARTBOOST, "show"); }
    public static void ShowChartboostOnPlayButton() { if (!IsAdsRemoved()) CallAction_Void(ACTION_VOID_CHARTBOOST, "play"); }
    /// <summary>
    /// Not gated on removed ads, unlike the two show calls above.
    /// </summary>
    public static void ChartboostParentControlPass() { CallAction_Void(ACTION_VOID_CHARTBOOST, "pass"); }
    /// <summary>
    /// Consent is sent as "Y" or "N".
    /// </summary>
    public static void setGDPRAdsConsent(bool consent) { CallAction_Void(_ACTION_VOID_GDPR_AD_STATUS, consent ? ACTION_RESULT_YES : ACTION_RESULT_NO); }

    // ---- more games and promotion ----

    public static void ShowMoreGame() { Send(Act.ShowMoreGame); }
    public static void HideMoreGame() { Send(Act.HideMoreGame); }

    // The promoted apps as JSON: [{"packageName", "textureId", "icon" (a PNG path), "isNew"}].
    public static void InitPromote(string json) { MoreGame.MonoSingleton<MoreGame.PromoteManager>.Instance.Init(json); }

    public static void ShowPromoteInter() { CallAction_Void(_ACTION_VOID_TORVILOR_CROSS_INTERSTITIAL, ""); }
    // x and y in pixels, or MOREGAME_BUTTON_POS_ constants; textColor a MOREGAME_TEXT_ constant.
    public static void ShowMoreGameButton(int x, int y, char textColor) { CallAction_Void(_ACTION_VOID_MOREGAME_SHOW_BUTTON, x + "|" + y + "|" + textColor); }
    public static void HideMoreGameButton() { CallAction_Void(_ACTION_VOID_MOREGAME_HIDE_BUTTON, ""); }
    public static void UpdateMoreGameData() { Send(Act.UpdateMoreGameData); }
    public static void ShowMoreGameDialog() { Send(Act.MoreGameDialog); }
    public static bool IsMoreGameEnabled() { return AskBool((int)Act.MoreGameEnabled); }
    /// <summary>
    /// The bool is sent as "True" or "False" through Send.
    /// </summary>
    public static void SetMoreGameDialogClickCallbackEnabled(bool enabled) { Send(Act.MoreGameDialogClickEnabled, enabled); }
    public static void MoreGameDialogClickContinue() { Send(Act.MoreGameDialogContinue); }

    // ---- rating and AR camera ----

    public static void CheckRatingOnStartup() { Send(Act.CheckRating); }
    public static void PromptForRating() { Send(Act.PromptRating); }
    public static void FirstTimeRating() { Send(Act.FirstTimeRating); }
    public static void SetRateClickCallbackEnabled(bool enabled) { Send(Act.RateClickEnabled, enabled); }
    public static void RateDoRating() { Send(Act.RateDoRating); }
    public static void ShowARCamera() { Send(Act.ARCamera); }

    // ---- device and network ----

    public static string GetDeviceType() { return Ask(ACTION_RETSTR_GET_DEVICE_TYPE); }
    /// <summary>
    /// The phone is asked on every read, and a null answer becomes "" so the StartsWith checks
    /// below do not throw.
    /// </summary>
    private static string DeviceModel { get { return Ask(ACTION_RETSTR_GET_DEVICE_MODEL) ?? ""; } }
    public static bool IsIPhone() { return DeviceModel.StartsWith("iPhone"); }
    public static bool IsIPad() { return DeviceModel.StartsWith("iPad"); }
    /// <summary>
    /// The comma limits the match to generation 5, as in "iPhone5,2"; a model such as "iPhone50,1"
    /// does not match.
    /// </summary>
    public static bool IsIPhone5() { return DeviceModel.StartsWith("iPhone5,"); }

    // The model's generation, as in "iPad2,5" (2); 0 where the model is not of that kind.
    private static int ModelGeneration(string model, string kind)
    {
        int generation;
        // Takes the digits between the kind and the first comma. "iPad2,5" with "iPad" gives 2,
        // "iPhone12,1" with "iPhone" gives 12, and a model of another kind or without a number
        // gives 0.
        return model.StartsWith(kind) && int.TryParse(model.Substring(kind.Length).Split(',')[0], out generation) ? generation : 0;
    }

    // iPhone 4S, iPad 2, iPad mini 1, iPod touch 5 and older.
    public static bool IsIosLowPerformanceDevice()
    {
        string model = DeviceModel;
        int phone = ModelGeneration(model, "iPhone"), pad = ModelGeneration(model, "iPad"), pod = ModelGeneration(model, "iPod");
        // A zero means the model is of another kind, so the > 0 checks keep it from counting as
        // old. "iPad3,1" gives pad 3 and returns false.
        return (phone > 0 && phone <= 4) || (pad > 0 && pad <= 2) || (pod > 0 && pod <= 5);
    }

    // An iPad 2 (iPad2,1 to iPad2,4).
    public static bool IsIosLowPerformanceDeviceIPad2() { string m = DeviceModel; return ModelGeneration(m, "iPad") == 2 && string.CompareOrdinal(m, "iPad2,5") < 0; }
    // An iPad 2 or an iPad mini 1 (iPad2,5 to iPad2,7).
    public static bool IsIosLowPerformanceDeviceIPad2Mini1() { return ModelGeneration(DeviceModel, "iPad") == 2; }
    // Points to pixels: 1, 2 or 3, from the screen's density.
    public static int getIOSDisplayScaleTimes() { return Screen.dpi >= 400 ? 3 : Screen.dpi >= 200 ? 2 : 1; }
    /// <summary>
    /// True when the scale is 2 or 3, that is when Screen.dpi is at least 200.
    /// </summary>
    public static bool IsIosRetina() { return getIOSDisplayScaleTimes() >= 2; }

    // The OS version as a number, "14.2.1" giving 14.2; 0 when the phone gives none.
    public static float GetDeviceOSVersion()
    {
        string[] parts = (Ask((int)Act.OSVersion) ?? "").Split('.');
        float version;
        // Keeps only the first two parts: "17" gives 17 and "" gives 0. The invariant culture
        // keeps the '.' as the decimal point on every device.
        return float.TryParse(parts.Length > 1 ? parts[0] + "." + parts[1] : parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out version) ? version : 0;
    }

    public static string GetPlatformStoreName() { return Ask((int)Act.StoreName); }
    public static string GetChannelName() { return Ask((int)Act.ChannelName); }
    public static string GetCompassBIStyleDeviceType() { return Ask((int)Act.CompassDeviceType); }
    public static string GetDeviceOSFullname() { return Ask((int)Act.OSFullname); }

    // The advertising id where the user allows one, else the vendor id.
    public static string GetDeviceUID() { return HasIDFA() ? Ask(ACTION_RETSTR_GET_IDFA_ORIGINAL) : Ask(ACTION_RETSTR_GET_IDFV_ORIGINAL); }
    /// <summary>
    /// An answer made only of '0' and '-' characters counts as no advertising id. GetDeviceUID asks
    /// again after this check.
    /// </summary>
    public static bool HasIDFA() { string idfa = Ask(ACTION_RETSTR_GET_IDFA_ORIGINAL); return !string.IsNullOrEmpty(idfa) && idfa.Trim('0', '-').Length > 0; }
    public static string GetLocaleCountryCode() { return Ask(_ACTION_RETSTR_LOCALE_COUNTRY_CODE); }
    public static bool IsNetworkAvailable() { return AskBool((int)Act.Network); }
    public static bool IsWifiNetworkAvailable() { return AskBool((int)Act.WifiNetwork); }

    // ---- local notifications ----

    public static void RegisterNotification() { Send(Act.RegisterNotification); }
    public static void ClearAllLocalNotifications() { Send(Act.ClearNotifications); }
    // Each message in turn a day later than the one before: the first after one day.
    public static void AddCommonLocalNotifications(params string[] messages)
    {
        // Three messages are scheduled 86400, 172800 and 259200 seconds ahead.
        for (int i = 0; i < messages.Length; i++) AddLocalNotification(messages[i], (i + 1) * 86400);
    }

    /// <summary>
    /// The delay comes first and the message last in the sent string.
    /// </summary>
    public static void AddLocalNotification(string message, int secondsFromNow) { Send(Act.AddNotification, secondsFromNow, message); }

    // ---- Game Center ----

    public static void GameCenterLogin() { Send(Act.GameCenterLogin); }
    public static void GameCenterShowLeaderBoard(string leaderBoardId) { Send(Act.GameCenterLeaderBoard, leaderBoardId); }
    public static void GameCenterShowAchievement() { Send(Act.GameCenterAchievements); }
    public static void GameCenterSubmitScore(string leaderBoardId, long score) { Send(Act.GameCenterScore, leaderBoardId, score); }
    /// <summary>
    /// The invariant culture keeps a '.' in the number, so 50.5 is sent as "50.5" and never with a
    /// comma.
    /// </summary>
    public static void GameCenterSubmitAchievement(string achievementId, float percent) { Send(Act.GameCenterAchievement, achievementId, percent.ToString(CultureInfo.InvariantCulture)); }

    // ---- reward video and free unlocks ----

    public static bool IsGetFreeUnlocked(string lockKey) { return PlayerPrefs.GetInt("WJUtils.free." + lockKey) == 1; }
    public static void SetGetFreeUnlocked(string lockKey) { PlayerPrefs.SetInt("WJUtils.free." + lockKey, 1); }
    public static void ClearGetFreeUnlocked(string lockKey) { PlayerPrefs.DeleteKey("WJUtils.free." + lockKey); }
    /// <summary>
    /// False while ads are removed, whatever the phone would answer.
    /// </summary>
    public static bool IsGetFreeRewardVideoReady() { return !IsAdsRemoved() && AskBool(ACTION_RETSTR_ADCOLONY_IS_READY); }

    // The phone answers "51|reward|Y" when the video was watched, which unlocks lockKey.
    public static void PlayGetFreeRewardVideo(string lockKey)
    {
        // The key is recorded even when ads are removed and nothing is sent, so
        // GetLastRewardVideoLockKey returns it although no reply will come.
        s_lastRewardKey = lockKey;
        if (!IsAdsRemoved()) CallAction_Void(ACTION_VOID_ADCOLONY_PLAY_VIDEO, lockKey + "|" + rewardedVideoSource);
    }

    public static string GetLastRewardVideoLockKey() { return s_lastRewardKey; }

    // ---- analytics, haptics, Huawei, offerwall ----

    public static void UmengEvent(string eventId, string value) { CallAction_Void(ACTION_VOID_UMENG, eventId + "|" + value); }
    public static void PlayUIImpactFeedback(int style) { CallAction_Void(_ACTION_VOID_UI_IMPACT_FEEDBACK, style.ToString()); }
    // The phone answers with the code, which reaches OnHuaWeiGiftCodeSuccessed.
    public static void OpenHuaWeiGiftCode() { Send(Act.HuaWeiGiftCode); }
    public static void ShowHuaweiSignInButton() { Send(Act.HuaweiSignInShow); }
    public static void HideHuaweiSignInButton() { Send(Act.HuaweiSignInHide); }
    /// <summary>
    /// 0 when nothing is subscribed.
    /// </summary>
    public static int GetOnOfferwallCallbackInvokeListCount() { return OnOfferwallCallback == null ? 0 : OnOfferwallCallback.GetInvocationList().Length; }
    public static bool IsOfferwallReady() { return AskBool((int)Act.OfferwallReady); }
    // The phone answers with the credits earned, which reach OnOfferwallCallback.
    public static void ShowOfferwall() { Send(Act.Offerwall); }
    public static void CheckOfferwallRewardOnStartup() { Send(Act.OfferwallOnStartup); }

    // ---- screen and world queries, scene objects, screenshots; a camera left out means Camera.main ----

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

    private static Camera Cam(Camera cam)
    {
        // Unity's bool conversion also treats a destroyed camera as missing. Camera.main is null
        // when no enabled camera is tagged MainCamera, and every query then throws.
        if (cam) return cam;
        Camera main = Camera.main;
        if (main == null) throw new InvalidOperationException("no camera");
        return main;
    }

    // Screen positions are in pixels from the bottom left.
    public static Vector2 QueryPositionInScreen(Vector3 worldPos, Camera cam = null) { return Cam(cam).WorldToScreenPoint(worldPos); }

    public static float QueryDistanceInScreen(Vector3 worldPosA, Vector3 worldPosB, Camera cam = null)
    {
        // Both points are projected with the same camera, so the distance is in screen pixels.
        return Vector2.Distance(QueryPositionInScreen(worldPosA, cam), QueryPositionInScreen(worldPosB, cam));
    }

    // A Vector3, or nil when the ray hits nothing.
    public static object ScreenPointRaycastClosestPoint(Vector2 screenPos, Camera cam = null)
    {
        RaycastHit hit;
        // Returns the hit point boxed as object, so Lua gets nil rather than a zero vector when
        // nothing is hit. The ray has no length limit and uses the default layers.
        if (Physics.Raycast(Cam(cam).ScreenPointToRay(screenPos), out hit)) return hit.point;
        return null;
    }

    // True when the object (or a child of it) is the first hit.
    public static bool IsScreenPointHitGameObject(Vector2 screenPos, GameObject go, Camera cam = null)
    {
        if (!go) return false;
        RaycastHit hit;
        // IsChildOf is also true for the object itself. Only the first hit counts, so an object
        // hidden behind another one returns false.
        return Physics.Raycast(Cam(cam).ScreenPointToRay(screenPos), out hit) && hit.transform.IsChildOf(go.transform);
    }

    public static bool IsWorldPointHitGameObject(Vector3 worldPos, GameObject go, Camera cam = null)
    {
        // The screen depth is dropped when the point is passed as a Vector2, so only the pixel
        // position is tested.
        return IsScreenPointHitGameObject(QueryPositionInScreen(worldPos, cam), go, cam);
    }

    // With no parent, a root object of the scene.
    public static GameObject FindGameObjectByName(GameObject parent, string name)
    {
        // Only active root objects are searched, and the first one with the name is returned. With
        // a parent, Transform.Find searches direct children, or follows a '/' path.
        if (!parent) return Array.Find(Object.FindObjectsOfType<GameObject>(), g => !g.transform.parent && g.name == name);
        Transform child = parent.transform.Find(name);
        return child == null ? null : child.gameObject;
    }

    public static GameObject FindGameObjectByNameInAllChildren(GameObject parent, string name)
    {
        // Depth first: each child is tested before its own subtree, and the first match wins. The
        // parent itself is never tested, and a null parent gives null.
        for (int i = 0; parent && i < parent.transform.childCount; i++)
        {
            GameObject child = parent.transform.GetChild(i).gameObject;
            if (child.name == name) return child;
            GameObject found = FindGameObjectByNameInAllChildren(child, name);
            if (found) return found;
        }
        return null;
    }

    // Named as the prefab; nil when Resources has none at that path.
    public static GameObject InstantiatePrefab(string path, GameObject parent = null)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (!prefab) return null;
        // Placed under the parent with the prefab's local transform. Renaming removes the
        // "(Clone)" suffix that Instantiate adds.
        GameObject go = Object.Instantiate(prefab, parent ? parent.transform : null);
        go.name = prefab.name;
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject child)
    {
        Transform t = child.transform;
        // Parents without keeping the world position, then resets the local position, rotation and
        // scale, so the child sits exactly at the parent's origin.
        t.SetParent(parent ? parent.transform : null, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        return child;
    }

    // Of the enabled renderers of go and its active children; empty at its position without any.
    public static Bounds CalcGamaObjectBoundsInWorld(GameObject go)
    {
        Bounds bounds = new Bounds(go.transform.position, Vector3.zero);
        bool found = false;
        // GetComponentsInChildren without true skips inactive children.
        foreach (Renderer r in go.GetComponentsInChildren<Renderer>())
        {
            if (!r.enabled) continue;
            Bounds rb = r.bounds;
            // The first enabled renderer replaces the starting zero-size box instead of being
            // merged with it, so the object's own position is not included. Each later box is
            // grown to include the bounds gathered so far.
            if (found) rb.Encapsulate(bounds);
            bounds = rb;
            found = true;
        }
        return bounds;
    }

    public static int CalcLayer(params string[] layerNames)
    {
        int mask = 0;
        foreach (string n in layerNames)
        {
            int layer = LayerMask.NameToLayer(n);
            // Unknown names give -1 and are skipped. Layers 8 and 9 give 256 | 512 = 768.
            if (layer >= 0) mask |= 1 << layer;
        }
        return mask;
    }

    // Returns how many renderers were moved (none for an unknown layer).
    public static int SetAllRenderersLayer(GameObject go, string layerName)
    {
        int layer = LayerMask.NameToLayer(layerName);
        // Inactive renderers are included. Only objects that carry a renderer change layer, not
        // their parents.
        Renderer[] rs = layer < 0 ? new Renderer[0] : go.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer r in rs) r.gameObject.layer = layer;
        return rs.Length;
    }

    // Returns how many materials were changed.
    public static int SetShader(GameObject go, string shaderName)
    {
        int n = 0;
        foreach (Renderer r in go.GetComponentsInChildren<Renderer>(true))
            foreach (Material m in r.materials) if (m) { m.shader = Shader.Find(shaderName); n++; }
        return n;
    }

    // The children's mesh colliders are disabled; nil when there are none.
    public static MeshCollider CombineMeshCollidersToTarget(GameObject target)
    {
        MeshCollider self = target.GetComponent<MeshCollider>();
        List<Vector3> verts = new List<Vector3>();
        List<int> tris = new List<int>();
        foreach (MeshCollider c in target.GetComponentsInChildren<MeshCollider>(true))
        {
            if (c == self || !c.sharedMesh) continue;
            // Each child's triangle indices are offset by the number of vertices added before that
            // child, so they must be added before its own vertices. The vertices are then moved
            // into the target's local space.
            foreach (int i in c.sharedMesh.triangles) tris.Add(verts.Count + i);
            foreach (Vector3 v in c.sharedMesh.vertices) verts.Add(target.transform.InverseTransformPoint(c.transform.TransformPoint(v)));
            c.enabled = false;
        }
        if (verts.Count == 0) return null;
        if (!self) self = target.AddComponent<MeshCollider>();
        // In the initializer the vertices are set before the triangles, so every index refers to
        // an existing vertex when it is checked.
        self.sharedMesh = new Mesh { name = target.name, vertices = verts.ToArray(), triangles = tris.ToArray() };
        return self;
    }

    // path: a Texture2D in Resources, else a PNG file; "" removes the watermark. False when not found.
    public static bool AppendWatermarkTemplate(string path, Vector2 anchor)
    {
        // Cleared first, so an empty path or a failed load leaves no watermark.
        s_watermarkInfo = null;
        if (string.IsNullOrEmpty(path)) return true;
        Texture2D tex = Resources.Load<Texture2D>(path) ?? LoadPng(FullPath(path));
        if (tex) s_watermarkInfo = new AppendWatermarkInfo { texture = tex, anchor = anchor };
        return tex;
    }

    // At screen size, into s_lastCSRender and s_lastCSTexture, with the watermark drawn on.
    public static Texture2D CaptureScreen(Camera cam = null)
    {
        cam = Cam(cam);
        // The previous screenshot is destroyed before rendering, even if this capture later fails.
        ReleaseLastScreenshot();
        int w = Screen.width, h = Screen.height;
        RenderTexture rt = new RenderTexture(w, h, 24), oldTarget = cam.targetTexture, oldActive = RenderTexture.active;
        // The camera and RenderTexture.active are redirected to the new target, because ReadPixels
        // reads from the active RenderTexture. Both are restored right after reading.
        cam.targetTexture = RenderTexture.active = rt;
        cam.Render();
        Texture2D tex = new Texture2D(w, h) { name = "Screenshot" };
        tex.ReadPixels(new Rect(0, 0, w, h), 0, 0);
        cam.targetTexture = oldTarget;
        RenderTexture.active = oldActive;
        Texture2D mark = s_watermarkInfo == null ? null : s_watermarkInfo.texture;
        if (mark)
        {
            // Places the mark within the free room: at 1080 px wide with a 200 px mark, anchor.x 1
            // gives x0 = 880 and 0.5 gives 440.
            int x0 = (int)Math.Round(s_watermarkInfo.anchor.x * (w - mark.width)), y0 = (int)Math.Round(s_watermarkInfo.anchor.y * (h - mark.height));
            for (int y = 0; y < mark.height; y++)
                for (int x = 0; x < mark.width; x++)
                {
                    Color s = mark.GetPixel(x, y), d = tex.GetPixel(x0 + x, y0 + y);
                    float a = s.a, k = 1 - a;
                    // Source-over blend: each colour is s·a + d·(1−a). A white mark at a 0.25
                    // alpha over black gives 0.25 grey.
                    tex.SetPixel(x0 + x, y0 + y, new Color(s.r * a + d.r * k, s.g * a + d.g * k, s.b * a + d.b * k, a + d.a * k));
                }
        }
        // Sends the blended pixels to the GPU. Until then the texture only holds them in CPU
        // memory.
        tex.Apply();
        // The RenderTexture is kept until ReleaseLastScreenshot releases it.
        s_lastCSRender = rt;
        s_lastCSTexture = tex;
        return tex;
    }

    // Relative paths are under Application.persistentDataPath; nil when the PNG cannot be read.
    public static Texture2D CaptureScreenFromFile(string fileName)
    {
        ReleaseLastScreenshot();
        s_lastCSTexture = LoadPng(FullPath(fileName));
        // The file name is recorded only when the PNG loaded.
        if (s_lastCSTexture) s_lastCSFromFileName = fileName;
        return s_lastCSTexture;
    }

    // A rectangle in pixels from the bottom left; the crop becomes the last screenshot.
    public static Texture2D ClipCaptureScreenTexture(float x, float y, float width, float height)
    {
        Texture2D src = s_lastCSTexture;
        if (!src) return null;
        int x0 = Math.Clamp((int)x, 0, src.width), y0 = Math.Clamp((int)y, 0, src.height);
        // Clamps the rectangle to the texture after truncating to whole pixels. For a 1080-wide
        // source, x = -50 and width = 300 give x0 = 0 and w = 250.
        int w = Math.Clamp((int)x + (int)width - x0, 0, src.width - x0), h = Math.Clamp((int)y + (int)height - y0, 0, src.height - y0);
        // An empty crop returns null and keeps the current screenshot.
        if (w == 0 || h == 0) return null;
        Texture2D tex = new Texture2D(w, h) { name = src.name };
        tex.SetPixels(src.GetPixels(x0, y0, w, h));
        tex.Apply();
        // The full texture is destroyed and replaced by the crop. s_lastCSFromFileName stays as it
        // was.
        Object.Destroy(src);
        s_lastCSTexture = tex;
        return tex;
    }

    public static Texture2D GetLastScreenshotTexture2D() { return s_lastCSTexture; }

    // The save functions write PNG files and return the full path, or nil without a texture.
    public static string SaveLastScreenshot(string fileName) { return SaveTextureToDisk(s_lastCSTexture, fileName); }

    public static string SaveTextureToTemporaryFolderPath(Texture2D tex, string fileName)
    {
        // PngName keeps only the file name, so folders given in fileName are dropped.
        return SaveTextureToDisk(tex, Path.Combine(GetTemporaryFolderPath(), PngName(fileName)));
    }

    public static string SaveTextureToDisk(Texture2D tex, string path)
    {
        if (!tex) return null;
        // An empty path becomes a timestamped name under persistentDataPath, and a relative path
        // is placed there too. A given name keeps its own extension, even though the content is
        // always PNG.
        path = FullPath(string.IsNullOrEmpty(path) ? PngName(path) : path);
        // Creates the target folder, so a new subfolder in the path does not make the write fail.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, tex.EncodeToPNG());
        return path;
    }

    // Android names its album folder and rescans the file; iOS names none: the file goes to the app's Album folder and the phone copies it to Photos.
    public static string SaveTextureToSystemAlbum(Texture2D tex, string fileName)
    {
        string album = CallAction_Retstr(ACTION_RETSTR_GET_ALBUM_PATH, "");
        // A non-empty album path is taken as the Android case. Otherwise the file is saved under
        // persistentDataPath/Album.
        bool android = !string.IsNullOrEmpty(album);
        string path = SaveTextureToDisk(tex, Path.Combine(android ? album : Path.Combine(Application.persistentDataPath, "Album"), PngName(fileName)));
        // Only a successful save is reported to the phone: a media rescan on Android, a copy to
        // the photo library otherwise.
        if (path != null) CallAction_Void(android ? ACTION_VOID_RESCAN_MEDIA_FILE : ACTION_IOS_SAVEPHOTO_TO_ALBUM, path);
        return path;
    }

    public static string SaveLastScreenshotToSystemAlbum(string fileName) { return SaveTextureToSystemAlbum(s_lastCSTexture, fileName); }

    // The watermark stays.
    public static void ReleaseLastScreenshot()
    {
        // Release frees the GPU memory right away. Object.Destroy runs at the end of the frame,
        // and the fields are cleared immediately.
        if (s_lastCSRender != null) s_lastCSRender.Release();
        Object.Destroy(s_lastCSRender);
        Object.Destroy(s_lastCSTexture);
        s_lastCSRender = null;
        s_lastCSTexture = null;
        s_lastCSFromFileName = null;
    }

    private static string PngName(string name)
    {
        // The millisecond part keeps names apart when two saves happen in the same second.
        if (string.IsNullOrEmpty(name)) return "screenshot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png";
        return Path.GetFileName(name);
    }

    /// <summary>
    /// Rooted paths are used as given.
    /// </summary>
    private static string FullPath(string path) { return Path.IsPathRooted(path) ? path : Path.Combine(Application.persistentDataPath, path); }

    private static Texture2D LoadPng(string path)
    {
        Texture2D tex = new Texture2D(1, 1) { name = Path.GetFileName(path) };
        // LoadImage replaces the 1×1 placeholder size with the PNG's size. The result is null for
        // a missing file or for bytes that are not a readable image.
        return File.Exists(path) && tex.LoadImage(File.ReadAllBytes(path)) ? tex : null;
    }
}
