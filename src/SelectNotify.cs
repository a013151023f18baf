/// <summary>
/// Delegate signature receiving the selected page as an int.
/// </summary>
public delegate void SelectNotify(int selectPage);
