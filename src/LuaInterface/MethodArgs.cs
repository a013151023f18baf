using System;

namespace LuaInterface
{
    /*
	 * Information about an argument extracted from Lua to be passed to the CLR
	 */
    struct MethodArgs
    {
        public int index;								//Position in Lua's stack
        public ExtractValue extractValue;				//Function used to convert from LUA to CLR
        /// <summary>
        /// paramsArrayType describes the params array and matters only when this flag is true.
        /// </summary>
        public Boolean isParamsArray;
        public Type paramsArrayType;
    }
}
