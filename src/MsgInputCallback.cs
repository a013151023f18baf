/// <summary>
/// Callback signature receiving one result string.
/// </summary>
public delegate void MsgInputCallback(string result);
