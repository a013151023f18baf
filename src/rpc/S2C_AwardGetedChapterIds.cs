/*
 * Carries a list of chapter ids under repeated tag 1, with an extension object for unknown tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
    [global::System.Serializable, ProtoContract(Name = "S2C_AwardGetedChapterIds")]
    public class S2C_AwardGetedChapterIds : global::ProtoBuf.IExtensible
    {
        
        private readonly List<int> _awardGetedChapterIds = new List<int>();
        /// <summary>
        /// Each id is written as its own varint, unpacked because IsPacked is not set. An empty
        /// list sends nothing, and order and duplicates are kept as given.
        /// </summary>
        [ProtoMember(1, Name = "awardGetedChapterIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> awardGetedChapterIds
        {
            get { return this._awardGetedChapterIds; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
