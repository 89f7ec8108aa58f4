-- Gives the more-games icon two promoted apps; the host then shows the icon and clicks it.
local dir = debug.getinfo(1, "S").source:match("^@(.*/)") or "./"
CS.WJUtils.InitPromote(string.format([==[[
  {"packageName": "com.example.puzzle", "textureId": "puzzle_icon", "icon": "%sicons/app1.png", "isNew": true},
  {"packageName": "com.example.racing", "textureId": "racing_icon", "icon": "%sicons/app2.png", "isNew": false}
]]==], dir, dir))
