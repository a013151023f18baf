namespace ProtoBuf
{
    /// <summary>
    /// Specifies the method used to infer field tags for members of the type under consideration.
    /// Any member with a defined tag is still included in the serialization; this only affects
    /// members that do *not* have an explicit tag. Additionally, this does not change the behavior
    /// with respect to ignoring members; <c>[ProtoIgnore]</c> and <c>[NonSerialized]</c> members will
    /// not be serialized.
    /// </summary>
    public enum ImplicitFields
    {
        /// <summary>
        /// No members are considered serializable without an explicit field number
        /// </summary>
        None = 0,
        /// <summary>
        /// All public properties and fields are considered serializable without an explicit field number
        /// </summary>
        AllPublic = 1,
        /// <summary>
        /// All public or private fields are considered serializable without an explicit field number
        /// </summary>
        AllFields = 2
    }
}
