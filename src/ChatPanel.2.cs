/// <summary>
/// Parameterless, void-returning callback signature named ChatPanelCallback.
/// </summary>
public delegate void ChatPanelCallback();
