namespace ProtoBuf
{
    /// <summary>
    /// Indicates how the length of an object is encoded
    /// </summary>
    public enum PrefixStyle
    {
        /// <summary>
        /// No length prefix; the length is implicit (for example, it could be stored in a length-delimited wire-type, such as within a sub-object)
        /// </summary>
        None = 0,
        /// <summary>
        /// A base-128 length prefix, as used in regular protocol-buffers -  Also known as a VarInt
        /// </summary>
        Base128 = 1,
        /// <summary>
        /// A little-endian 32-bit integer length-prefix
        /// </summary>
        Fixed32 = 2,
        /// <summary>
        /// A big-endian ("network order") 32-bit integer length-prefix
        /// </summary>
        Fixed32BigEndian = 3
    }
}
