/*
 * Interface for types that hand back an associated LuaTable through a single method.
 */
namespace LuaInterface
{
    public interface ILuaGeneratedType
    {
        LuaTable __luaInterface_getLuaTable();
    }
}
