/*
 * Defines the protobuf-net messages for guide progress. One type pairs a guide id with a step, a
 * server-to-client message carries a list of those pairs, and a client-to-server message carries a
 * single pair. Both messages embed the same record type, so changing its tags changes both
 * directions at once.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace rpc
{
    [global::ProtoBuf.ProtoContract(Name=@"GuideData")]
    [global::System.Serializable]
    public class GuideData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both values are plain ints with no range check here, so any id or step, including
        /// negative ones, passes through unchanged.
        /// </summary>
        private int _id;

        private int _step;
        private global::ProtoBuf.IExtension extensionObject;

        public GuideData()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Both members are required, so an id or step of 0 is still written. Each is a plain
        /// varint under the key 0x08 for the id or 0x10 for the step.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }
    }

    /// <summary>
    ///note 下发引导数据
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"S2C_Guide")]
    [global::System.Serializable]
    public class S2C_Guide : global::ProtoBuf.IExtensible
    {
        public S2C_Guide()
        {
        }

        /// <summary>
        /// The list is readonly with no setter, so protobuf-net appends each received record here.
        /// An instance reused for two reads holds both sets, and an empty list sends no tag 1 at
        /// all.
        /// </summary>
        private readonly System.Collections.Generic.List<rpc.GuideData> _guides = new System.Collections.Generic.List<rpc.GuideData>();

        [global::ProtoBuf.ProtoMember(1, Name = @"guides", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<rpc.GuideData> guides
        {
            get { return _guides; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    ///note 保存引导信息
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"C2S_Guide")]
    [global::System.Serializable]
    public class C2S_Guide : global::ProtoBuf.IExtensible
    {
        private rpc.GuideData _guideStep;
        private global::ProtoBuf.IExtension extensionObject;

        public C2S_Guide()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// The single record is required and is written as a length-prefixed GuideData under tag 1
        /// with key 0x0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guideStep", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public rpc.GuideData guideStep
        {
            get { return _guideStep; }
            set { _guideStep = value; }
        }
    }
}
