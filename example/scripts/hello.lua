-- A few WJUtils calls, as a game's Lua script makes them.
local U = CS.WJUtils
print(U.Md5("abc"))
U.Start()
print("first run after install:", U.IsFirstRunAfterInstall())
U.onAdsClick("+", function(source) print("ad clicked, source", source) end)
U.OnShareResultCallback("+", function(ok) print("shared:", ok) end)
U.ShowAds(U.ADSIZE_BANNER, U.ADPOS_X_CENTER, U.ADPOS_Y_BOTTOM)
U.SharePhoto("/tmp/photo.png", "Look!")
-- what the phone sends back
U.Native_Callback("1001||2")
U.Native_Callback(U.ACTION_VOID_CALLBACK_SHARE_RESULT .. "||Y")
