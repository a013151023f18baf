/*
 * Empty protobuf-net message: it declares no fields, so it encodes to zero bytes unless extension
 * data captured on read is present.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_DirectLogout")]
    public class C2S_DirectLogout : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
