/// <summary>
/// Static holder of one shared LuaStringBuffer, null until assigned.
/// </summary>
public static class TestProtol 
{
	public static LuaStringBuffer data = null;
}
