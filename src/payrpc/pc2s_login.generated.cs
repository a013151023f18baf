/*
 * Declares PC2S_Login, a protobuf contract carrying only a server ID.
 */
#pragma warning disable CS1591, CS0612, NUB31, CS3021
namespace payrpc
{
    [global::ProtoBuf.ProtoContract(Name = @"PC2S_Login")]
    [global::System.Serializable]
    public class PC2S_Login : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so a serverID of 0 is still written, as bytes 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }
        private int _serverID;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
