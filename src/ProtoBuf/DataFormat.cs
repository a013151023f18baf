namespace ProtoBuf
{
    /// <summary>
    /// How should signed integer values be encoded? zig-zag encoding is more efficient if
    /// negative numbers are expected with some frequency
    /// </summary>
    public enum DataFormat
    {
        /// <summary>
        /// Signed values use the same rules as regular integers
        /// </summary>
        Default = 0,
        /// <summary>
        /// Signed values use zig-zag encoding
        /// </summary>
        ZigZag = 1,
        /// <summary>
        /// Signed values use two's complement encoding
        /// </summary>
        TwosComplement = 2,
        /// <summary>
        /// Data is treated as fixed length
        /// </summary>
        FixedSize = 3,
        /// <summary>
        /// Sub-items are encoded as groups
        /// </summary>
        Group = 4
    }
}
