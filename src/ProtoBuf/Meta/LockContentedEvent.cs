namespace ProtoBuf.Meta
{
    /// <summary>
    /// Handles contention detected on the model's lock
    /// </summary>
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
