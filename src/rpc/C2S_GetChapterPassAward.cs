/*
 * Carries one required chapter id as a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "C2S_GetChapterPassAward")]
    public class C2S_GetChapterPassAward : global::ProtoBuf.IExtensible
    {
        
        private int _chapterID;
        /// <summary>
        /// Written as a varint even when 0, because IsRequired stops protobuf-net from skipping
        /// default values; a negative id takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chapterID
        {
            get { return this._chapterID; }
            set { this._chapterID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
