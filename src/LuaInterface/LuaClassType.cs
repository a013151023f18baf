using System;

namespace LuaInterface
{
    /*
	 * Info that descibes a type for the method overload resolution
	 */
    struct LuaClassType
    {
        public Type klass;
        /// <summary>
        /// The outer index picks an overload; the inner array holds that overload's return types.
        /// </summary>
        public Type[][] returnTypes;    //Return types for each overload
    }
}
