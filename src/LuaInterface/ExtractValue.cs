/*
 * Delegate signature for converters that take a native Lua state pointer and a stack position and
 * return the value as a boxed object.
 */
using System;

namespace LuaInterface
{
    delegate object ExtractValue(IntPtr luaState, int stackPos);
}
