/*
 * Message pairing a required int id at tag 1 with a required bool at tag 2. A false status is
 * still written, so mId 7 with mStatus false serializes to 08 07 10 00, and with true to 08 07 10
 * 01. The bool is sent as a varint of 0 or 1.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_ActStatus")]
	public partial class S2C_ActStatus : global::ProtoBuf.IExtensible
	{
		public S2C_ActStatus() {}
		
		private int _mId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mId
		{
			get { return _mId; }
			set { _mId = value; }
		}
		private bool _mStatus;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool mStatus
		{
			get { return _mStatus; }
			set { _mStatus = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
