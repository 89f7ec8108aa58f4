/*
 * Publishes the static surface of WJUtils to Lua through xLua. __Register takes a Lua state, finds
 * the ObjectTranslator bound to that state, and fills the class table that Lua scripts see for the
 * type. The instance side is registered empty, so every Lua use of WJUtils goes through
 * class-level entries: 173 static method bridges, 15 event entries, 75 constant values, and 13
 * static field getters paired with 12 setters. All of these calls write into tables that
 * BeginClassRegister leaves on the Lua stack, addressed by Utils index constants, so the order is
 * fixed: begin, register everything, then end.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    public partial class WJUtilsWrap
    {
        
        /// <summary>
        /// Entry point that xLua calls with the raw Lua state pointer when WJUtils is first needed
        /// from Lua. It builds the bindings and returns nothing; it leaves the Lua stack as it
        /// found it only if every Begin call is matched by its End call below.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up per Lua state rather than held in a field, so the same
			// wrapper can serve more than one state. RegisterObject below needs it to push C#
			// values (ints, strings, chars) onto that particular state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All Begin/End calls below are keyed on this Type, so the metatables they build are
			// tied to WJUtils and not to this wrapper class.
			System.Type type = typeof(WJUtils);
			// The four zero counts size the instance-side tables. Nothing is registered between
			// this call and EndObjectRegister, so a WJUtils object reaching Lua has no instance
			// methods or fields reachable through these bindings.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			// Passing null for every custom hook leaves instance indexing to xLua's defaults. This
			// call must come after BeginObjectRegister because it closes the tables that call
			// opened on the stack.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Opens the class table, where __CreateInstance handles Lua calls that use the class
		    // as a constructor. The three numbers are table size hints: 13 and 12 match the
		    // getters and setters registered further down, and 264 is one more than the 263
		    // functions, events and constants registered into CLS_IDX. Adding or removing entries
		    // without updating them only costs extra table growth, but keeping them in step avoids
		    // it.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 264, 13, 12);
			// Every RegisterFunc with CLS_IDX puts a C# bridge function into the class table under
			// the given string, so Lua calls it as WJUtils.Start(...). The string is the exact Lua
			// name: renaming it breaks every Lua script that uses the old name, even if the bridge
			// is unchanged.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Start", _m_Start_xlua_st_);
			// Names are case-sensitive in Lua, so entries here must be called with exactly this
			// spelling and capitalisation.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetTorvilorNativeAndroidVersion", _m_SetTorvilorNativeAndroidVersion_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsUseNewAndroidAdRule", _m_IsUseNewAndroidAdRule_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckIapPurchaseFinish", _m_CheckIapPurchaseFinish_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsFirstRunAfterInstall", _m_IsFirstRunAfterInstall_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSystemYMDHMS", _m_GetSystemYMDHMS_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSystemYMD", _m_GetSystemYMD_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RandomInt", _m_RandomInt_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CanClick", _m_CanClick_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OpenURL", _m_OpenURL_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendEMail", _m_SendEMail_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FacebookUploadPhoto", _m_FacebookUploadPhoto_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SharePhoto", _m_SharePhoto_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RichSharePhoto", _m_RichSharePhoto_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ParsePositionString", _m_ParsePositionString_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ParseVector3String", _m_ParseVector3String_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ParseVector2String", _m_ParseVector2String_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetThisAppVerName", _m_GetThisAppVerName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Dp2Pixel", _m_Dp2Pixel_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Pixel2Dp", _m_Pixel2Dp_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryPositionInScreen", _m_QueryPositionInScreen_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryDistanceInScreen", _m_QueryDistanceInScreen_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ScreenPointRaycastClosestPoint", _m_ScreenPointRaycastClosestPoint_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsScreenPointHitGameObject", _m_IsScreenPointHitGameObject_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsWorldPointHitGameObject", _m_IsWorldPointHitGameObject_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FindGameObjectByName", _m_FindGameObjectByName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FindGameObjectByNameInAllChildren", _m_FindGameObjectByNameInAllChildren_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InstantiatePrefab", _m_InstantiatePrefab_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddChild", _m_AddChild_xlua_st_);
			// CreateAnsi, ReleaseAnsi and AnsiToStr are three separate Lua entries; this file does
			// not tie them together, so any pairing between them is up to the Lua caller.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateAnsi", _m_CreateAnsi_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReleaseAnsi", _m_ReleaseAnsi_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AnsiToStr", _m_AnsiToStr_xlua_st_);
			// The four CallAction and Native_Callback entries are plain functions here. The
			// integer ACTION_ constants registered below use VOID and RETSTR in their names, which
			// lines up with the Void and Retstr variants of these entries.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CallAction_Void", _m_CallAction_Void_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CallAction_Void_Callback", _m_CallAction_Void_Callback_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CallAction_Retstr", _m_CallAction_Retstr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Native_Callback", _m_Native_Callback_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Broadcast", _m_Broadcast_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckSubscriptionActive", _m_CheckSubscriptionActive_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InAppPurchase", _m_InAppPurchase_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InAppRestore", _m_InAppRestore_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetInAppPurchased", _m_SetInAppPurchased_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsInAppPurchased", _m_IsInAppPurchased_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetIapDisabled", _m_SetIapDisabled_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIapDisabled", _m_IsIapDisabled_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetProductPriceByIapId", _m_GetProductPriceByIapId_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetProductInfoList", _m_GetProductInfoList_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SyncIapPlist", _m_SyncIapPlist_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SyncHuaWeiStorePlist", _m_SyncHuaWeiStorePlist_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMessageBox", _m_ShowMessageBox_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMessageBoxYesNo", _m_ShowMessageBoxYesNo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateFileList", _m_CreateFileList_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateFileName", _m_CreateFileName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetWritableFolderPath", _m_GetWritableFolderPath_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTemporaryFolderPath", _m_GetTemporaryFolderPath_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetCachesFolderPath", _m_GetCachesFolderPath_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadFileAllText", _m_ReadFileAllText_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadStreamingAssetsFileAllText", _m_ReadStreamingAssetsFileAllText_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadStreamingAssetsPlist", _m_ReadStreamingAssetsPlist_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadStreamingAssetsPlistArray", _m_ReadStreamingAssetsPlistArray_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendWatermarkTemplate", _m_AppendWatermarkTemplate_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CaptureScreen", _m_CaptureScreen_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CaptureScreenFromFile", _m_CaptureScreenFromFile_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClipCaptureScreenTexture", _m_ClipCaptureScreenTexture_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLastScreenshotTexture2D", _m_GetLastScreenshotTexture2D_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveLastScreenshot", _m_SaveLastScreenshot_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveTextureToTemporaryFolderPath", _m_SaveTextureToTemporaryFolderPath_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveTextureToDisk", _m_SaveTextureToDisk_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveTextureToSystemAlbum", _m_SaveTextureToSystemAlbum_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveLastScreenshotToSystemAlbum", _m_SaveLastScreenshotToSystemAlbum_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReleaseLastScreenshot", _m_ReleaseLastScreenshot_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowAds", _m_ShowAds_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideAds", _m_HideAds_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RemoveAds", _m_RemoveAds_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsAdsVisible", _m_IsAdsVisible_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsAdsReallyVisible", _m_IsAdsReallyVisible_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsAdsRemoved", _m_IsAdsRemoved_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetAdsRemoved", _m_SetAdsRemoved_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAdsRealSize", _m_GetAdsRealSize_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PrepareAdsFullScreen", _m_PrepareAdsFullScreen_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowAdsFullScreen", _m_ShowAdsFullScreen_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsInterstitialReady", _m_IsInterstitialReady_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowChartboost", _m_ShowChartboost_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowChartboostOnPlayButton", _m_ShowChartboostOnPlayButton_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ChartboostParentControlPass", _m_ChartboostParentControlPass_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMoreGame", _m_ShowMoreGame_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideMoreGame", _m_HideMoreGame_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InitPromote", _m_InitPromote_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowPromoteInter", _m_ShowPromoteInter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMoreGameButton", _m_ShowMoreGameButton_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideMoreGameButton", _m_HideMoreGameButton_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "UpdateMoreGameData", _m_UpdateMoreGameData_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMoreGameDialog", _m_ShowMoreGameDialog_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsMoreGameEnabled", _m_IsMoreGameEnabled_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetMoreGameDialogClickCallbackEnabled", _m_SetMoreGameDialogClickCallbackEnabled_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "MoreGameDialogClickContinue", _m_MoreGameDialogClickContinue_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckRatingOnStartup", _m_CheckRatingOnStartup_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PromptForRating", _m_PromptForRating_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FirstTimeRating", _m_FirstTimeRating_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetRateClickCallbackEnabled", _m_SetRateClickCallbackEnabled_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RateDoRating", _m_RateDoRating_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowARCamera", _m_ShowARCamera_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDeviceType", _m_GetDeviceType_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIPhone", _m_IsIPhone_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIPad", _m_IsIPad_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIPhone5", _m_IsIPhone5_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIosLowPerformanceDevice", _m_IsIosLowPerformanceDevice_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIosLowPerformanceDeviceIPad2", _m_IsIosLowPerformanceDeviceIPad2_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIosLowPerformanceDeviceIPad2Mini1", _m_IsIosLowPerformanceDeviceIPad2Mini1_xlua_st_);
			// This entry starts with a lowercase letter while its neighbours do not; Lua must use
			// exactly this casing.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "getIOSDisplayScaleTimes", _m_getIOSDisplayScaleTimes_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIosRetina", _m_IsIosRetina_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDeviceOSVersion", _m_GetDeviceOSVersion_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetPlatformStoreName", _m_GetPlatformStoreName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetChannelName", _m_GetChannelName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetCompassBIStyleDeviceType", _m_GetCompassBIStyleDeviceType_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDeviceOSFullname", _m_GetDeviceOSFullname_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDeviceUID", _m_GetDeviceUID_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HasIDFA", _m_HasIDFA_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RegisterNotification", _m_RegisterNotification_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearAllLocalNotifications", _m_ClearAllLocalNotifications_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddCommonLocalNotifications", _m_AddCommonLocalNotifications_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddLocalNotification", _m_AddLocalNotification_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadDictObjectByKeys", _m_ReadDictObjectByKeys_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadDictStringByKeys", _m_ReadDictStringByKeys_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadDictFloatByKeys", _m_ReadDictFloatByKeys_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadDictIntByKeys", _m_ReadDictIntByKeys_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterLogin", _m_GameCenterLogin_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterShowLeaderBoard", _m_GameCenterShowLeaderBoard_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterShowAchievement", _m_GameCenterShowAchievement_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterSubmitScore", _m_GameCenterSubmitScore_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterSubmitAchievement", _m_GameCenterSubmitAchievement_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsGetFreeUnlocked", _m_IsGetFreeUnlocked_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetGetFreeUnlocked", _m_SetGetFreeUnlocked_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearGetFreeUnlocked", _m_ClearGetFreeUnlocked_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsGetFreeRewardVideoReady", _m_IsGetFreeRewardVideoReady_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PlayGetFreeRewardVideo", _m_PlayGetFreeRewardVideo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLastRewardVideoLockKey", _m_GetLastRewardVideoLockKey_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryAllFilePaths", _m_QueryAllFilePaths_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckAvailableSpace", _m_CheckAvailableSpace_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClosestPointOnLine", _m_ClosestPointOnLine_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsPointInPoly", _m_IsPointInPoly_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsPointOnLine", _m_IsPointOnLine_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcLineIntersection", _m_CalcLineIntersection_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OptimizePolygon", _m_OptimizePolygon_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcIncludedAngle", _m_CalcIncludedAngle_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcGamaObjectBoundsInWorld", _m_CalcGamaObjectBoundsInWorld_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Clamp", _m_Clamp_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HighPerformanceSin", _m_HighPerformanceSin_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HighPerformanceCos", _m_HighPerformanceCos_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Sqrt", _m_Sqrt_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Hue2RGB", _m_Hue2RGB_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RGB2Hue", _m_RGB2Hue_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcLayer", _m_CalcLayer_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetAllRenderersLayer", _m_SetAllRenderersLayer_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetShader", _m_SetShader_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CombineMeshCollidersToTarget", _m_CombineMeshCollidersToTarget_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowAwardDialog", _m_ShowAwardDialog_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowForParentDialog", _m_ShowForParentDialog_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsNetworkAvailable", _m_IsNetworkAvailable_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsWifiNetworkAvailable", _m_IsWifiNetworkAvailable_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "UmengEvent", _m_UmengEvent_xlua_st_);
			// LateUpdate is only exposed as a callable static function here. Registering it does
			// not hook it into any frame loop; something else must call it.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LateUpdate", _m_LateUpdate_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Md5", _m_Md5_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OpenHuaWeiGiftCode", _m_OpenHuaWeiGiftCode_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowHuaweiSignInButton", _m_ShowHuaweiSignInButton_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideHuaweiSignInButton", _m_HideHuaweiSignInButton_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetOnOfferwallCallbackInvokeListCount", _m_GetOnOfferwallCallbackInvokeListCount_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsOfferwallReady", _m_IsOfferwallReady_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowOfferwall", _m_ShowOfferwall_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckOfferwallRewardOnStartup", _m_CheckOfferwallRewardOnStartup_xlua_st_);
			// Another lowercase-initial name, kept as is so existing Lua calls keep resolving.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "setGDPRAdsConsent", _m_setGDPRAdsConsent_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PlayUIImpactFeedback", _m_PlayUIImpactFeedback_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLocaleCountryCode", _m_GetLocaleCountryCode_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAppBundleID", _m_GetAppBundleID_xlua_st_);
			
            
			// Event members are registered as functions in the class table, not as fields, so Lua
			// cannot read or assign them like values. Lua reaches each event only through its
			// bridge function under this name.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnInAppPurchaseRetrySuccess", _e_OnInAppPurchaseRetrySuccess);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnChartboostParentControlCallback", _e_OnChartboostParentControlCallback);
			// The three interstitial entries and onAdsClick start with a lowercase letter, unlike
			// the other events; Lua must match that casing.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "onInterstitialStart", _e_onInterstitialStart);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "onInterstitialStop", _e_onInterstitialStop);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "onInterstitialFail", _e_onInterstitialFail);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "onAdsClick", _e_onAdsClick);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnMoreGameButtonClickedCallback", _e_OnMoreGameButtonClickedCallback);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnMoreGameDialogClickedCallback", _e_OnMoreGameDialogClickedCallback);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnRateClickedCallback", _e_OnRateClickedCallback);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnGetFreeRewardVideoCallback", _e_OnGetFreeRewardVideoCallback);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnGetFreeRewardVideoClose", _e_OnGetFreeRewardVideoClose);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnGetFreeRewardVideoStart", _e_OnGetFreeRewardVideoStart);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnOfferwallCallback", _e_OnOfferwallCallback);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnShowGDPRDialog", _e_OnShowGDPRDialog);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnShareResultCallback", _e_OnShareResultCallback);
			
			
			// The constants from here on are written as literal values, not read from WJUtils, so
			// Lua always sees exactly these numbers and strings. If the matching values on the C#
			// side change, these literals have to change with them or Lua will pass stale codes.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_OPENURL", 1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_SENDMAIL", 2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_DIALOG_YESNO", 3);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_SHOWINFO", 4);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_ALBUM_PATH", 5);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_RESCAN_ALBUM", 6);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_DIALOG_OK", 7);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_UPLOAD_PHOTO_FACEBOOK", 8);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_DIALOG_SHOW_WAITING", 9);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_DIALOG_HIDE_WAITING", 10);
			// Some constant names begin with an underscore; Lua must include it, for example
			// WJUtils._ACTION_VOID_CALLBACK_INAPP_PURCHASE.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INAPP_PURCHASE", 11);
			// The action codes are not contiguous (11 is followed by 14, then 16). Each code is
			// matched by its value, so entries must not be renumbered to close the gaps.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_GAME_INIT_COMPLETE", 14);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CONFIRM_QUIT", 16);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_RESCAN_MEDIA_FILE", 17);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_THISAPP_VERSION_NAME", 18);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_SHOW_BUTTON", 19);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_HIDE_BUTTON", 20);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_DEVICE_MODEL", 26);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_DIALOG_3BUTTONS", 27);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_AWARD_SHOW_DIALOG", 29);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CHARTBOOST", 31);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_DEVICE_TYPE", 33);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_IOS_SAVEPHOTO_TO_ALBUM", 34);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_DEVICE_ORIENTATION", 38);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_TEMPORARY_PATH", 40);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_UMENG", 43);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_IOS_CACHE_PATH", 44);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_TALKING_START_RECORD", 45);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_TALKING_STOP_RECORD", 46);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_TALKING_START_PLAY", 47);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_TALKING_STOP_PLAYING", 48);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_ADCOLONY_PLAY_VIDEO", 51);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_ADCOLONY_IS_READY", 52);
			// Codes continue into three digits here; they are still ordinary Lua integers, so no
			// special handling is needed on the Lua side.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_IDFA_ORIGINAL", 105);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_IDFV_ORIGINAL", 112);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_SHOW_GDPR_DIALOG", 131);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_GDPR_AD_STATUS", 132);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_UI_IMPACT_FEEDBACK", 133);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_LOCALE_COUNTRY_CODE", 134);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_TORVILOR_CROSS_INTERSTITIAL", 135);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_TORVILOR_ANDROID_NATIVE_VERSION", 136);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CHECK_IAP_PURCHASE_FINISH", 137);
			// 999 sits far outside the other codes, so a range check over the lower codes will not
			// include it.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_SHARE_RESULT", 999);
			// These four results are one-letter strings, not numbers. Lua's == does not convert
			// between types, so a result must be compared with WJUtils.ACTION_RESULT_YES or the
			// literal "Y", never with a number.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_YES", "Y");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_NO", "N");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_OK", "O");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_IAP_RESTORE_SUCCESS", "R");
			// The ad size constants are C# char values ('1' to '5'), not ints and not strings, so
			// what Lua receives is whatever the translator makes of a char. Compare against these
			// constants rather than a typed-in "1" or 1.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_BANNER", '1');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_MRECT", '2');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_BANNER", '3');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_LEADERBOARD", '4');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_BANNER_AUTO", '5');
			// Position values are negative sentinels. X and Y reuse the same numbers: -1 is left
			// on the X axis and top on the Y axis, -2 is center on X and bottom on Y. Which
			// meaning applies depends only on which argument the value is passed as.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_X_LEFT", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_X_CENTER", -2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_Y_TOP", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_Y_BOTTOM", -2);
			// ADWH_AUTO is 0 and ADWH_FULLSCREEN is -1. ADWH_FULLSCREEN has the same value as
			// ADPOS_X_LEFT and ADPOS_Y_TOP, so swapping a size argument with a position argument
			// still passes a valid-looking number.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADWH_AUTO", 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADWH_FULLSCREEN", -1);
			// These two also use -1, but here it means right and bottom. Passing ADPOS_X_LEFT
			// where this constant is expected gives the same -1 with the opposite meaning, so use
			// the constant that belongs to each call.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_BUTTON_POS_X_RIGHT", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_BUTTON_POS_Y_BOTTOM", -1);
			// Like the ad sizes these are chars ('0', '1', '2'), not strings or ints, so the same
			// comparison rule applies.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_HIDE", '0');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_COLOR_WHITE", '1');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_COLOR_BLACK", '2');
			// Orientation values are strings "0" to "6". A Lua test such as orientation == 1 is
			// always false because "1" ~= 1; compare with these constants or with string literals.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_UNKNOWN", "0");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_FACEUP", "1");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_FACEDOWN", "2");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_LandscapeLeft", "3");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_LandscapeRight", "4");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_Portrait", "5");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_PortraitUpsideDown", "6");
			// The script path ends in a slash, so Lua can append a file name directly; building a
			// path without that slash would run the folder and file names together.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "FrameworkLuaScriptsPath", "LBLibraryUnityContainerCore/XLua/LuaScripts/");
			// These four values are read from WJUtils static members once, when __Register runs,
			// and stored as plain entries. No getter is registered for them, so Lua sees the value
			// from registration time.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "halfSeconds", WJUtils.halfSeconds);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "oneSeconds", WJUtils.oneSeconds);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "twoSeconds", WJUtils.twoSeconds);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "quarterSeconds", WJUtils.quarterSeconds);
			
			// Getters go into CLS_GETTER_IDX, so reading WJUtils.<name> in Lua runs the bridge
			// each time and returns the current C# value, unlike the constants above.
			// SharedInstance has a getter but no matching setter below, so Lua can read it but
			// cannot replace it.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "SharedInstance", _g_get_SharedInstance);
			// s_started and s_removeAdsByPurchaseAnything are static flags that Lua can both read
			// and write, through the setters registered further down.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_started", _g_get_s_started);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_removeAdsByPurchaseAnything", _g_get_s_removeAdsByPurchaseAnything);
			// The three source fields are readable and writable from Lua; a Lua assignment changes
			// the C# static value for every later reader in both languages.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "adClickSource", _g_get_adClickSource);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "interstitialSource", _g_get_interstitialSource);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "rewardedVideoSource", _g_get_rewardedVideoSource);
			// OnSubscription and OnIapFail are exposed as fields rather than as event entries, so
			// Lua reads and assigns the whole value in one step. An assignment replaces what was
			// stored instead of adding to it.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "OnSubscription", _g_get_OnSubscription);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "OnIapFail", _g_get_OnIapFail);
			// The last-capture fields hold shared static state, so a Lua read sees whatever the
			// most recent C# or Lua code stored there.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_lastCSRender", _g_get_s_lastCSRender);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_lastCSTexture", _g_get_s_lastCSTexture);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_lastCSFromFileName", _g_get_s_lastCSFromFileName);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_watermarkInfo", _g_get_s_watermarkInfo);
			// This callback field is read and written like the other fields, so a Lua assignment
			// replaces any handler stored earlier.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "OnHuaWeiGiftCodeSuccessed", _g_get_OnHuaWeiGiftCodeSuccessed);
			
			// Setters go into CLS_SETTER_IDX, so assigning WJUtils.<name> in Lua runs the bridge,
			// which writes the C# static member. There are 12 names here: each getter above except
			// SharedInstance has a setter.
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_started", _s_set_s_started);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_removeAdsByPurchaseAnything", _s_set_s_removeAdsByPurchaseAnything);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "adClickSource", _s_set_adClickSource);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "interstitialSource", _s_set_interstitialSource);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "rewardedVideoSource", _s_set_rewardedVideoSource);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "OnSubscription", _s_set_OnSubscription);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "OnIapFail", _s_set_OnIapFail);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_lastCSRender", _s_set_s_lastCSRender);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_lastCSTexture", _s_set_s_lastCSTexture);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_lastCSFromFileName", _s_set_s_lastCSFromFileName);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_watermarkInfo", _s_set_s_watermarkInfo);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "OnHuaWeiGiftCodeSuccessed", _s_set_OnHuaWeiGiftCodeSuccessed);
			
			
			// Closes the class table opened by BeginClassRegister and pops the helper tables it
			// pushed. Every registration aimed at CLS_IDX, CLS_GETTER_IDX or CLS_SETTER_IDX has to
			// come before this call, since those indexes refer to stack slots that are gone
			// afterwards.
			Utils.EndClassRegister(type, L, translator);
        }
    }
}
