/*
 * Pairs a result code with the chapter id it answers for, both required fields in a protobuf-net
 * message.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "S2C_GetChapterPassAward")]
    public class S2C_GetChapterPassAward : global::ProtoBuf.IExtensible
    {
        
        private GetAwardResult _result;
        /// <summary>
        /// Tag 1 is the result here and the chapter id moves to tag 2, while the request form keeps
        /// the chapter id at tag 1, so the two types do not share a layout.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public GetAwardResult result
        {
            get { return this._result; }
            set { this._result = value; }
        }
        private int _chapterID;
        /// <summary>
        /// Required, so chapter id 0 is written.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
