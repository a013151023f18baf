namespace ProtoBuf.Meta
{
    /// <summary>
    /// Handles the formatting or resolving of a type
    /// </summary>
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
