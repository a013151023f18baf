using System;

namespace ProtoBuf
{
    /// <summary>
    /// Provides additional information about how a member should be treated when serializing
    /// </summary>
    [Flags]
    public enum MemberSerializationOptions
    {
        /// <summary>
        /// Default; no additional options
        /// </summary>
        None = 0,

        /// <summary>
        /// This member should be serialized using "packed" encoding (if repeated)
        /// </summary>
        Packed = 1,

        /// <summary>
        /// This member is mandatory (otherwise it is marked as optional)
        /// </summary>
        Required = 2,

        /// <summary>
        /// Each option is a separate bit, so options combine with |: Packed | Required |
        /// AsReference is 7.
        /// </summary>
        AsReference = 4,

        DynamicType = 8,

        OverwriteList = 16,

        AsReferenceHasValue = 32
    }
}
