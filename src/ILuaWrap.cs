/// <summary>
/// Contract for types exposing a Register method with no arguments.
/// </summary>
public interface ILuaWrap {
	void Register();
}
