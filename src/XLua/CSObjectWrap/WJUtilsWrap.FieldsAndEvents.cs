/*
 * Exposes static fields and events of WJUtils to Lua via xLua. Each _g_get_ method reads a field
 * and pushes it onto the Lua stack. Each _s_set_ method takes stack index 1 and assigns it to a
 * field. Each _e_ method adds or removes a delegate on a static event. All data moves through the
 * stack, and the int result tells Lua how many values were pushed. Managed exceptions are caught
 * and turned into Lua errors. Objects and delegates go through the ObjectTranslator for the
 * calling state, while booleans and strings use the raw Lua API.
 */
using System;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public partial class WJUtilsWrap
    {
		/// <summary>
		/// The attribute marks the static method as a native-callable lua_CSFunction, which
		/// ahead-of-time platforms need before a function pointer to it can be handed to the Lua
		/// runtime. Every getter here follows one shape: fetch the field, push it, and return 1 so
		/// that Lua receives exactly one value.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_SharedInstance(RealStatePtr L)
        {
			// An exception must not escape a callback that Lua invokes from native code. The catch
			// turns it into a Lua error whose message holds the full exception text, including its
			// stack trace.
			try {
                // The translator is looked up from the Lua state on each call rather than cached,
                // so the method works for whichever state invoked it. It is needed here because
                // SharedInstance is a managed object, not a Lua primitive.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Push converts the current value into a Lua value, so the script sees whatever
                // SharedInstance holds at the moment of the read, not a snapshot taken earlier.
                translator.Push(L, WJUtils.SharedInstance);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Returning 1 tells Lua that one result sits on top of the stack. A mismatch between
            // this count and the number of pushes would hand the caller the wrong value.
            return 1;
        }
        
        /// <summary>
        /// Boolean getters skip the translator, because lua_pushboolean writes a native Lua boolean
        /// directly onto the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_s_started(RealStatePtr L)
        {
			try {
                LuaAPI.lua_pushboolean(L, WJUtils.s_started);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// Like the previous getter, this one pushes a plain Lua boolean, so a script reading the
        /// field gets true or false, not a wrapped object.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_s_removeAdsByPurchaseAnything(RealStatePtr L)
        {
			try {
                LuaAPI.lua_pushboolean(L, WJUtils.s_removeAdsByPurchaseAnything);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// String fields are pushed with lua_pushstring, so Lua receives its own string value
        /// rather than a reference to the managed string object.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_adClickSource(RealStatePtr L)
        {
			try {
                LuaAPI.lua_pushstring(L, WJUtils.adClickSource);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same string-getter shape as adClickSource; only the source field differs.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_interstitialSource(RealStatePtr L)
        {
			try {
                LuaAPI.lua_pushstring(L, WJUtils.interstitialSource);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// Same string-getter shape; the Lua side receives the current rewardedVideoSource text.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_rewardedVideoSource(RealStatePtr L)
        {
			try {
                LuaAPI.lua_pushstring(L, WJUtils.rewardedVideoSource);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// The Action&lt;string&gt; stored in OnSubscription is handed to Lua through the
        /// translator. Lua therefore gets the delegate itself and can call it, compare it, or pass
        /// it back into a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_OnSubscription(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, WJUtils.OnSubscription);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// Mirrors the OnSubscription getter for the OnIapFail delegate field.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_OnIapFail(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, WJUtils.OnIapFail);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// A RenderTexture is a Unity object, so it goes through the translator like the other
        /// reference types instead of through a primitive push.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_s_lastCSRender(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, WJUtils.s_lastCSRender);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// Texture2D field getter, using the same translator path as the RenderTexture getter
        /// above.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_s_lastCSTexture(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, WJUtils.s_lastCSTexture);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// String getter like the source fields; the value pushed is the last stored file name
        /// text.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_s_lastCSFromFileName(RealStatePtr L)
        {
			try {
                LuaAPI.lua_pushstring(L, WJUtils.s_lastCSFromFileName);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// AppendWatermarkInfo is a nested type of WJUtils, and the translator pushes it like any
        /// other managed object.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_s_watermarkInfo(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, WJUtils.s_watermarkInfo);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// Exposes the delegate field so Lua can read back whatever handler was last assigned to
        /// it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_OnHuaWeiGiftCodeSuccessed(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, WJUtils.OnHuaWeiGiftCodeSuccessed);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        /// <summary>
        /// Each setter reads the new value from stack index 1 and returns 0, because it pushes
        /// nothing back. Any extra arguments on the stack are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_s_started(RealStatePtr L)
        {
			try {
                // lua_toboolean follows Lua truthiness: nil and false give false, and every other
                // value gives true. For example, passing 0 or an empty string from Lua sets the
                // field to true.
                WJUtils.s_started = LuaAPI.lua_toboolean(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_s_removeAdsByPurchaseAnything(RealStatePtr L)
        {
			try {
                WJUtils.s_removeAdsByPurchaseAnything = LuaAPI.lua_toboolean(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_adClickSource(RealStatePtr L)
        {
			try {
                // lua_tostring gives the string form of a string or number argument, so passing 42
                // stores "42". A value that is neither, such as a table, does not produce a
                // string.
                WJUtils.adClickSource = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_interstitialSource(RealStatePtr L)
        {
			try {
                // Same string setter as adClickSource, writing interstitialSource instead.
                WJUtils.interstitialSource = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_rewardedVideoSource(RealStatePtr L)
        {
			try {
                // Same string setter pattern, writing rewardedVideoSource.
                WJUtils.rewardedVideoSource = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        /// <summary>
        /// The delegate setter assigns the field outright rather than combining with it. Setting a
        /// new Lua function therefore replaces any handler stored earlier, unlike the _e_ event
        /// methods further down, which add or remove.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_OnSubscription(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // GetDelegate builds an Action<string> from the Lua value at index 1, which lets a
                // Lua function be stored where C# expects a delegate.
                WJUtils.OnSubscription = translator.GetDelegate<System.Action<string>>(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_OnIapFail(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Same replace-on-assign behaviour as OnSubscription: only the most recently set
                // OnIapFail handler is kept.
                WJUtils.OnIapFail = translator.GetDelegate<System.Action<string>>(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_s_lastCSRender(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // GetObject fetches the value at index 1 as a RenderTexture. If the returned
                // object is of another type, the explicit cast throws InvalidCastException, which
                // the catch turns into a Lua error.
                WJUtils.s_lastCSRender = (UnityEngine.RenderTexture)translator.GetObject(L, 1, typeof(UnityEngine.RenderTexture));
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_s_lastCSTexture(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The cast target is Texture2D, so a RenderTexture passed here is rejected,
                // because the two are separate Unity texture types.
                WJUtils.s_lastCSTexture = (UnityEngine.Texture2D)translator.GetObject(L, 1, typeof(UnityEngine.Texture2D));
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_s_lastCSFromFileName(RealStatePtr L)
        {
			try {
                // String setter using the same lua_tostring conversion rules as adClickSource.
                WJUtils.s_lastCSFromFileName = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_s_watermarkInfo(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The value at index 1 must convert to WJUtils.AppendWatermarkInfo. Otherwise the
                // cast fails and the script gets a Lua error.
                WJUtils.s_watermarkInfo = (WJUtils.AppendWatermarkInfo)translator.GetObject(L, 1, typeof(WJUtils.AppendWatermarkInfo));
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_OnHuaWeiGiftCodeSuccessed(RealStatePtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The handler is assigned, not combined, so the last Lua function set is the only
                // one the field holds.
                WJUtils.OnHuaWeiGiftCodeSuccessed = translator.GetDelegate<WJUtils.HuaWeiGiftCodeDelegate>(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        /// <summary>
        /// Event accessor. Lua calls it with the operator string at index 1 and the handler at
        /// index 2. A "+" subscribes the handler and a "-" unsubscribes it. Anything else ends in
        /// an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnInAppPurchaseRetrySuccess(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // lua_gettop gives the argument count, which must be exactly 2 for either branch
                // to run. An extra trailing argument therefore falls through to the
                // invalid-arguments error.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The delegate is fetched and null-checked before the operator is inspected. A nil
                // or unconvertible handler thus raises the "#2 need" error even when index 1 is
                // not "+" or "-".
                System.Action<string> __gen_delegate = translator.GetDelegate<System.Action<string>>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need System.Action<string>!");
                }
                
                // xlua_is_eq_str compares the Lua value at index 1 with the literal text. A "+"
                // combines the handler into the event, so adding the same handler twice makes it
                // run twice.
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnInAppPurchaseRetrySuccess += __gen_delegate;
                    return 0;
                }
                // A "-" removes the handler. C# event removal leaves the invocation list unchanged
                // when no equal delegate is present, so removing an unsubscribed handler does
                // nothing.
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnInAppPurchaseRetrySuccess -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // This is reached when the handler is valid but the call was malformed. For example,
            // ("*", f) or ("+", f, x) lands here and is not applied.
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnInAppPurchaseRetrySuccess!");
        }
        
        
        /// <summary>
        /// Same add/remove accessor; the handler must convert to
        /// ChartboostParentControlCallbackDelegate.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnChartboostParentControlCallback(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.ChartboostParentControlCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.ChartboostParentControlCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.ChartboostParentControlCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnChartboostParentControlCallback += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnChartboostParentControlCallback -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnChartboostParentControlCallback!");
        }
        
        /// <summary>
        /// The handler type is a parameterless Action, so the Lua function is called with no
        /// arguments when the event fires.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_onInterstitialStart(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need System.Action!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.onInterstitialStart += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.onInterstitialStart -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.onInterstitialStart!");
        }
        
        /// <summary>
        /// Identical shape to onInterstitialStart, for the onInterstitialStop event.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_onInterstitialStop(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need System.Action!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.onInterstitialStop += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.onInterstitialStop -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.onInterstitialStop!");
        }
        
        /// <summary>
        /// Parameterless Action event again; the handler at index 2 must be a function Lua can
        /// convert to System.Action.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_onInterstitialFail(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need System.Action!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.onInterstitialFail += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.onInterstitialFail -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.onInterstitialFail!");
        }
        
        /// <summary>
        /// This event carries Action&lt;int&gt;, so a subscribed Lua function receives one integer
        /// argument each time it fires.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_onAdsClick(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                System.Action<int> __gen_delegate = translator.GetDelegate<System.Action<int>>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need System.Action<int>!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.onAdsClick += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.onAdsClick -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.onAdsClick!");
        }
        
        
        /// <summary>
        /// Handler type is MoreGameButtonClickedCallbackDelegate. The same "+"/"-" dispatch and
        /// argument-count check apply as for every event here.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnMoreGameButtonClickedCallback(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.MoreGameButtonClickedCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.MoreGameButtonClickedCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.MoreGameButtonClickedCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnMoreGameButtonClickedCallback += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnMoreGameButtonClickedCallback -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnMoreGameButtonClickedCallback!");
        }
        
        /// <summary>
        /// Add/remove accessor for OnMoreGameDialogClickedCallback. A handler converted to the
        /// wrong delegate type is caught by the null check at index 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnMoreGameDialogClickedCallback(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.MoreGameDialogClickedCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.MoreGameDialogClickedCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.MoreGameDialogClickedCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnMoreGameDialogClickedCallback += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnMoreGameDialogClickedCallback -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnMoreGameDialogClickedCallback!");
        }
        
        /// <summary>
        /// Same accessor shape, with RateClickedCallbackDelegate as the required handler type.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnRateClickedCallback(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.RateClickedCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.RateClickedCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.RateClickedCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnRateClickedCallback += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnRateClickedCallback -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnRateClickedCallback!");
        }
        
        /// <summary>
        /// This event and the Close and Start events below share RewardVideoCallbackDelegate. One
        /// Lua function can be subscribed to each of them, but every subscription must be made
        /// separately.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnGetFreeRewardVideoCallback(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.RewardVideoCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.RewardVideoCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.RewardVideoCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnGetFreeRewardVideoCallback += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnGetFreeRewardVideoCallback -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnGetFreeRewardVideoCallback!");
        }
        
        /// <summary>
        /// Add/remove for the close event; it shares the RewardVideoCallbackDelegate handler type
        /// with the callback and start events.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnGetFreeRewardVideoClose(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.RewardVideoCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.RewardVideoCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.RewardVideoCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnGetFreeRewardVideoClose += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnGetFreeRewardVideoClose -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnGetFreeRewardVideoClose!");
        }
        
        /// <summary>
        /// Third of the reward-video events, with the same handler type and the same "+"/"-" rules.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnGetFreeRewardVideoStart(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.RewardVideoCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.RewardVideoCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.RewardVideoCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnGetFreeRewardVideoStart += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnGetFreeRewardVideoStart -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnGetFreeRewardVideoStart!");
        }
        
        /// <summary>
        /// Handler type is OfferwallCallbackDelegate. As with the other events, a "-" only detaches
        /// a delegate equal to one previously added.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnOfferwallCallback(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.OfferwallCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.OfferwallCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.OfferwallCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnOfferwallCallback += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnOfferwallCallback -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnOfferwallCallback!");
        }
        
        
        /// <summary>
        /// The parameterless Action handler at index 2 is attached or detached on OnShowGDPRDialog.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnShowGDPRDialog(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                System.Action __gen_delegate = translator.GetDelegate<System.Action>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need System.Action!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnShowGDPRDialog += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnShowGDPRDialog -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnShowGDPRDialog!");
        }
        
        /// <summary>
        /// Last event accessor. ShareResultCallbackDelegate handlers are combined or removed, and
        /// malformed calls end in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _e_OnShareResultCallback(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                WJUtils.ShareResultCallbackDelegate __gen_delegate = translator.GetDelegate<WJUtils.ShareResultCallbackDelegate>(L, 2);
                if(__gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#2 need WJUtils.ShareResultCallbackDelegate!");
                }
                
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "+")) 
                {
                    WJUtils.OnShareResultCallback += __gen_delegate;
                    return 0;
                }
                if (__gen_param_count == 2&& LuaAPI.xlua_is_eq_str(L, 1, "-")) 
                {
                    WJUtils.OnShareResultCallback -= __gen_delegate;
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to WJUtils.OnShareResultCallback!");
        }
	}
}
