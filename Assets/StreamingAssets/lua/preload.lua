-- Read first by LuaScriptBehaviour: the third-party scripts to run, the game's scripts (those after "DoFileBegin") and the bundles to load.
function Get3rdScript()
	return {}
end

function GetLoadScript()
	return {"DoFileBegin", "ActivityLuaGift"}
end

function GetLoadBundle()
	return {}
end
