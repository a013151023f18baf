/*
 * Carries script-level remote calls. CallServerFunction packs a function name and typed arguments
 * into an RPC message. OnCallClientFunction decodes a server message and invokes a public static
 * method of this class by name. Arguments travel as one-letter type tags with matching value
 * fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

public class RemoteCall
{
	public static void CallServerFunction(string func, params object[] values)
	{
		rpc.C2S_RemoteScriptCall sendmsg = new rpc.C2S_RemoteScriptCall();
		sendmsg.func = func;
		for(int i = 0; i < values.Length; ++i)
		{
			rpc.RemoteCallParam param = new rpc.RemoteCallParam();
			if(values[i] == null)
			{
				param.type_name = "N";
			}
			else
			{
				Type type = values[i].GetType();
				// byte, short and int all travel as "d" int values, so the receiver sees an int.
				// Other types such as long or double match no branch and are added with no tag
				// set.
				if(type == typeof(byte) || type == typeof(short) || type == typeof(int))
				{
					param.type_name = "d";
					param.int_value = Convert.ToInt32(values[i]);
				}
				else if(type == typeof(float))
				{
					param.type_name = "f";
					param.float_value = Convert.ToSingle(values[i]);
				}
				else if(type == typeof(bool))
				{
					param.type_name = "b";
					param.bool_value = Convert.ToBoolean(values[i]);		
				}
				else if(type == typeof(string))
				{
					param.type_name = "s";
					param.str_value = Convert.ToString(values[i]);
				}
			}
			sendmsg.param.Add(param);
		}
		CydaVik.UnityNetWork.instance.SendRPC<rpc.C2S_RemoteScriptCall>(sendmsg);
	}
	public static void OnCallClientFunction(byte[] data)
	{
		// The first four bytes of data are skipped before protobuf decoding. Data shorter than
		// four bytes makes the count negative, and the stream constructor throws.
		MemoryStream stm = new MemoryStream(data, 4, data.Length - 4);
		rpc_script.S2C_RemoteScriptCall recvmsg = ProtoBuf.Serializer.Deserialize<rpc_script.S2C_RemoteScriptCall>(stm);
		
		Debug.Log(recvmsg.class_name);
		Debug.Log(recvmsg.func_name);
		
		List<object> params_list = new List<object> ();
		foreach(rpc.RemoteCallParam param in recvmsg.param)
		{
			// Unknown tags, including "N", are passed as null, so later arguments keep their
			// slots.
			if(param.type_name == "d") params_list.Add(param.int_value);
			else if(param.type_name == "f") params_list.Add(param.float_value);
			else if(param.type_name == "b") params_list.Add(param.bool_value);
			else if(param.type_name == "s") params_list.Add(param.str_value);
			else params_list.Add(null);
		}
		
		// Only public static methods of RemoteCall can be reached. An overloaded name makes
		// GetMethod throw, and Invoke throws when the argument count or types do not match;
		// TestFunc, for example, needs a "d" then an "s" parameter.
		MethodInfo mi = typeof(RemoteCall).GetMethod(recvmsg.func_name, BindingFlags.Static | BindingFlags.Public);
		if(mi != null) mi.Invoke(null, params_list.ToArray());
		else Debug.LogError("OnCallClientFunction failed: " + recvmsg.func_name);
	}
	
	public static void TestFunc(int i, string sss)
	{
		Debug.Log(i);
		Debug.Log(sss);
	}
}
