namespace ProtoBuf
{
    /// <summary>
    /// Indicates the encoding used to represent data in protocol buffers 
    /// </summary>
    public enum WireType
    {
        /// <summary>
        /// Not a valid wire-type
        /// </summary>
        None = -1,
        /// <summary>
        /// Base-128 variable length encoding
        /// </summary>
        Variant = 0,
        /// <summary>
        /// 64-bit data
        /// </summary>
        Fixed64 = 1,
        /// <summary>
        /// Length-prefixed string
        /// </summary>
        String = 2,
        /// <summary>
        /// Indicates the start of a group
        /// </summary>
        StartGroup = 3,
        /// <summary>
        /// Indicates the end of a group
        /// </summary>
        EndGroup = 4,
        /// <summary>
        /// 32-bit data
        /// </summary>
        Fixed32 = 5,
        /// <summary>
        /// Wire types fill the low 3 bits of a field key, so 8 never appears on the wire; it marks
        /// a variant read or written with zig-zag.
        /// </summary>
        SignedVariant = 8
    }
}
