/// <summary>
/// Mouse button numbers of Input.GetMouseButton.
/// </summary>
public enum MouseButton
{
	Left = 0,
}
