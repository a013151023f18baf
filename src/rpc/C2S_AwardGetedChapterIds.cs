/*
 * A protobuf-net message with no fields of its own: an instance encodes to an empty payload unless
 * extension data picked up on read is written back.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_AwardGetedChapterIds")]
    public class C2S_AwardGetedChapterIds : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
