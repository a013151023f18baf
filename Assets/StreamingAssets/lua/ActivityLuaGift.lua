-- A Lua activity page (ActivityLuaBase, activity 19): shown, it says what it gives; selected in the list, it asks the
-- server for its gift through RemoteCall, whose answer calls the client back (RemoteCall.OnCallClientFunction).
ActivityLuaGift = {}

luanet.load_assembly("Game")
local RemoteCall = luanet.import_type("RemoteCall")
local labels

function ActivityLuaGift.Init(objects)
	labels = objects[3]
end

function ActivityLuaGift.Awake()
end

function ActivityLuaGift.GetActivityId()
	return 19
end

function ActivityLuaGift.Start()
	labels[1].text = "每日打开本页即可领取礼物"
end

function ActivityLuaGift.Update()
end

function ActivityLuaGift.OnModified(item)
	item:ShowNewIcon(false)
	RemoteCall.CallServerFunction("TakeLuaAward", tostring(ActivityLuaGift.GetActivityId()))
end

function ActivityLuaGift.OnDestroy()
end
