-- Read first by LuaScriptBehaviour: the third-party scripts to run, the game's scripts (those after "DoFileBegin") and the bundles to load. The game ships none of them.
function Get3rdScript()
	return {}
end

function GetLoadScript()
	return {"DoFileBegin"}
end

function GetLoadBundle()
	return {}
end
