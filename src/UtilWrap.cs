/*
 * Exposes the static helpers of Util to Lua scripts as a library table named "Util". Register
 * builds a list of Lua-name-to-wrapper pairs and hands it to LuaScriptMgr.RegisterLib. Each
 * wrapper follows the same Lua C-function pattern: check the argument count, read arguments from
 * the Lua stack by position starting at 1, call the matching Util member, push any result back,
 * and return how many values were pushed. Wrappers that accept callbacks turn a Lua function into
 * a C# delegate that calls back into the same Lua state later.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Holds only static members; Lua never gets an instance of this class, only the functions
/// registered under the "Util" table.
/// </summary>
public class UtilWrap
{
	/// <summary>
	/// Cached once so GetClassType can push the same Type object on every call without evaluating
	/// typeof again.
	/// </summary>
	static Type classType = typeof(Util);

	/// <summary>
	/// Must run on the Lua state before any script calls Util.*, since the table and its functions
	/// exist only after RegisterLib. The Lua-side names are the strings in the regs array, not the
	/// C# method names; for example "New" maps to _CreateUtil and "getSign" maps to a wrapper that
	/// calls Util.GetSign.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("DefaultNoParamCallback", DefaultNoParamCallback),
			new LuaMethod("ConstructOneObjectCallback", ConstructOneObjectCallback),
			new LuaMethod("LoadGameObject", LoadGameObject),
			new LuaMethod("getFightFont", getFightFont),
			new LuaMethod("getChildren", getChildren),
			new LuaMethod("getChild", getChild),
			new LuaMethod("InsertCharInRange", InsertCharInRange),
			new LuaMethod("Scale", Scale),
			new LuaMethod("ShowGameObject", ShowGameObject),
			new LuaMethod("HideGameObject", HideGameObject),
			new LuaMethod("DestroyGameObject", DestroyGameObject),
			new LuaMethod("isNumber", isNumber),
			new LuaMethod("FormatTime", FormatTime),
			new LuaMethod("getDigitByPlace", getDigitByPlace),
			new LuaMethod("AdjustShowNumber", AdjustShowNumber),
			new LuaMethod("checkScaleOnWidth", checkScaleOnWidth),
			new LuaMethod("ColorToHex", ColorToHex),
			new LuaMethod("Split", Split),
			new LuaMethod("openUrl", openUrl),
			new LuaMethod("getData", getData),
			new LuaMethod("getSizeStr", getSizeStr),
			new LuaMethod("splitPath", splitPath),
			new LuaMethod("getFileMD5", getFileMD5),
			new LuaMethod("getFileSize", getFileSize),
			new LuaMethod("SetButtonStatus", SetButtonStatus),
			new LuaMethod("division", division),
			new LuaMethod("getTimeString", getTimeString),
			new LuaMethod("GetDateTimeFromStr", GetDateTimeFromStr),
			new LuaMethod("getSign", getSign),
			new LuaMethod("SetDimensions", SetDimensions),
			new LuaMethod("CloneGameObject", CloneGameObject),
			new LuaMethod("TrimBegin", TrimBegin),
			new LuaMethod("IterateRoot", IterateRoot),
			new LuaMethod("ChangeDepth", ChangeDepth),
			new LuaMethod("Construct", Construct),
			new LuaMethod("Clone", Clone),
			new LuaMethod("ExportFile", ExportFile),
			new LuaMethod("LoadFile", LoadFile),
			new LuaMethod("LoadTexture", LoadTexture),
			new LuaMethod("NormalizePath", NormalizePath),
			new LuaMethod("NormalizeDir", NormalizeDir),
			new LuaMethod("ReadText", ReadText),
			new LuaMethod("WriteText", WriteText),
			new LuaMethod("CopyDir", CopyDir),
			new LuaMethod("CreateDirectory", CreateDirectory),
			new LuaMethod("DeleteFile", DeleteFile),
			new LuaMethod("CompareVersion", CompareVersion),
			new LuaMethod("ChangeMsgBoxDepth", ChangeMsgBoxDepth),
			new LuaMethod("IsMoMoAccount", IsMoMoAccount),
			new LuaMethod("IsTXAccount", IsTXAccount),
			new LuaMethod("IsBaiDuAccount", IsBaiDuAccount),
			new LuaMethod("IsYiJieAccount", IsYiJieAccount),
			new LuaMethod("IsXiaoMiAccount", IsXiaoMiAccount),
			new LuaMethod("New", _CreateUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty, so the Util table exposes only functions and no readable or writable fields
		// or properties.
		LuaField[] fields = new LuaField[]
		{
		};

		// Passing typeof(object) as the last argument registers Util with object as its base type
		// for the binding layer.
		LuaScriptMgr.RegisterLib(L, "Util", typeof(Util), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			Util obj = new Util();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error in the calling script, so the return that follows is there
		// for the C# compiler and reports zero results.
		LuaDLL.luaL_error(L, "invalid arguments to method: Util.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DefaultNoParamCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.DefaultNoParamCallback();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConstructOneObjectCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument may arrive either as a Lua function or as an already-wrapped delegate
		// object, and the two need different conversions.
		LuaTypes types = LuaDLL.lua_type(L, 1);
		NoParamCallback arg0 = null;

		if (types != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (NoParamCallback)LuaScriptMgr.GetNetObject(L, 1, typeof(NoParamCallback));
		}
		else
		{
			// The Lua function is kept in func and captured by the lambda, so it stays usable
			// after this wrapper returns and is run with no arguments whenever the delegate fires.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
			arg0 = () =>
			{
				func.Call();
			};
		}

		// The resulting OneParamCallback<object> is pushed back as a delegate object, which Lua
		// code can hold and hand to other bound methods.
		OneParamCallback<object> o = Util.ConstructOneObjectCallback(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = Util.LoadGameObject(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getFightFont(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = Util.getFightFont();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getChildren(IntPtr L)
	{
		// Expects three arguments in order: a GameObject, a string and a number; the number is
		// truncated to int, so 2.7 becomes 2.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.GameObject o = Util.getChildren(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject o = Util.getChild(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InsertCharInRange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The character is passed from Lua as a numeric code, not a one-character string; the
		// value is truncated to 16 bits through ushort before becoming a char, so 65 yields the
		// char with code 65.
		System.Char arg1 = (char)(ushort)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		string o = Util.InsertCharInRange(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Scale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both arguments are read as Vector3 values and the result is pushed back as a Vector3.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
		Vector3 o = Util.Scale(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value, so the type check, if any, is left to
		// Util.ShowGameObject; the same holds for HideGameObject and DestroyGameObject below.
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Util.ShowGameObject(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Util.HideGameObject(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Util.DestroyGameObject(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = Util.isNumber(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is a double and the cast truncates toward zero, so 59.9 becomes 59 before
		// formatting.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		System.String o = Util.FormatTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getDigitByPlace(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// All three numbers are truncated to int in argument order before Util.getDigitByPlace
		// sees them.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = Util.getDigitByPlace(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AdjustShowNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = Util.AdjustShowNumber(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int checkScaleOnWidth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Util.checkScaleOnWidth();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ColorToHex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 1);
		System.String o = Util.ColorToHex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Split(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string[] o = Util.Split(arg0, arg1);
		// The string array goes through PushArray rather than Push, the same path used for the
		// other array results in this class.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int openUrl(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		OneParamCallback<object> arg1 = null;
		// Arguments 2 and 3 are converted independently with the same rule: a Lua function is
		// wrapped in a delegate that runs it in protected mode with one argument, and anything
		// else is fetched as an existing delegate object.
		LuaTypes types = LuaDLL.lua_type(L, 2);

		if (types != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (OneParamCallback<object>)LuaScriptMgr.GetNetObject(L, 2, typeof(OneParamCallback<object>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = (param0) =>
			{
				// BeginPCall records the stack top; PCall(top, 1) runs the function with the
				// single pushed argument, and EndPCall then resets the stack to that recorded top.
				int top = func.BeginPCall();
				// PushVarObject is used because param0 is typed object and may hold any value,
				// including numbers or strings.
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		OneParamCallback<object> arg2 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg2 = (OneParamCallback<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(OneParamCallback<object>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg2 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// The fourth argument is read as a number and truncated to int.
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The first argument is read as a string array via GetArrayString, with the second
		// argument as an int index or count.
		string[] arg0 = LuaScriptMgr.GetArrayString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String o = Util.getData(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getSizeStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Read through a double, so sizes beyond 2^53 bytes lose precision before they reach the
		// long.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
		System.String o = Util.getSizeStr(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int splitPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string[] o = Util.splitPath(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getFileMD5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = Util.getFileMD5(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getFileSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		long o = Util.getFileSize(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The first argument must resolve to a UIButton component; the second is read as a Lua
		// boolean.
		UIButton arg0 = (UIButton)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIButton));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		Util.SetButtonStatus(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int division(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands pass through a Lua double and are truncated to long, so 7.9 and 2.1 arrive
		// as 7 and 2.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
		long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
		System.Int64[] o = Util.division(arg0, arg1);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getTimeString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
		// The List<string> is pushed as an object reference through PushObject, unlike the string
		// arrays elsewhere that go through PushArray.
		System.Collections.Generic.List<string> o = Util.getTimeString(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDateTimeFromStr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.DateTime o = Util.GetDateTimeFromStr(arg0);
		// DateTime is a struct, so it is pushed with PushValue.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getSign(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The number is narrowed to float before the sign test; the C# callee is Util.GetSign even
		// though Lua calls it getSign.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		int o = Util.GetSign(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDimensions(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Expects a UISprite followed by two numbers, each truncated to int.
		UISprite arg0 = (UISprite)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISprite));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		Util.SetDimensions(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloneGameObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Arguments 2 and 3 may be any Lua value and are passed through as plain objects.
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		System.Object arg2 = LuaScriptMgr.GetVarObject(L, 3);
		UnityEngine.GameObject o = Util.CloneGameObject(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TrimBegin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		System.String o = Util.TrimBegin(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IterateRoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		OneParamCallback<GameObject> arg1 = null;
		// Unlike the object callbacks above, this delegate is typed on GameObject, so each value
		// is pushed with the typed Push overload instead of PushVarObject.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (OneParamCallback<GameObject>)LuaScriptMgr.GetNetObject(L, 2, typeof(OneParamCallback<GameObject>));
		}
		else
		{
			// The captured func and L are reused for every call the delegate receives during
			// Util.IterateRoot, each running the Lua function once with one GameObject argument.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		Util.IterateRoot(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		Util.ChangeDepth(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Construct(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetTypeObject reads the argument as a System.Type; the new instance is pushed with
		// PushVarObject because its type is only known at run time.
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 1);
		System.Object o = Util.Construct(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		// The second argument is read as a Lua boolean and passed to Util.Clone unchanged.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		// The third argument must be a .NET Dictionary<object, object> object fetched through
		// GetNetObject, not a Lua table.
		System.Collections.Generic.Dictionary<object, object> arg2 = (System.Collections.Generic.Dictionary<object, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<object, object>));
		System.Object o = Util.Clone(arg0, arg1, arg2);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExportFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The byte data is read from the second argument through GetArrayNumber<byte> and written
		// out by Util.ExportFile.
		System.Byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		Util.ExportFile(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The loaded bytes go back to Lua through PushArray, mirroring how ExportFile receives
		// them.
		System.Byte[] o = Util.LoadFile(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The Texture2D result is pushed with the plain Push call like the other Unity objects in
		// this class.
		UnityEngine.Texture2D o = Util.LoadTexture(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NormalizePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = Util.NormalizePath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NormalizeDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = Util.NormalizeDir(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = Util.ReadText(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		Util.WriteText(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// The boolean result of the copy is pushed back so Lua can branch on it.
		bool o = Util.CopyDir(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateDirectory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Util.CreateDirectory(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		Util.DeleteFile(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareVersion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Both version strings go to Util.CompareVersion in the order given, and its int result is
		// pushed unchanged.
		int o = Util.CompareVersion(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMsgBoxDepth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		Util.ChangeMsgBoxDepth();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsMoMoAccount(IntPtr L)
	{
		// Takes one string argument, while the four other account checks below take none and read
		// their answer entirely inside Util.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = Util.IsMoMoAccount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTXAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Util.IsTXAccount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsBaiDuAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Util.IsBaiDuAccount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsYiJieAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Util.IsYiJieAccount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsXiaoMiAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = Util.IsXiaoMiAccount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
