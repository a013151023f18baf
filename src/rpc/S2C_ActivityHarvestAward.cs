/*
 * Message carrying the two required ints of C2S_ActivityHarvestAward at tags 1 and 2, plus a
 * required ActivityRst value at tag 3.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_ActivityHarvestAward")]
	public partial class S2C_ActivityHarvestAward : global::ProtoBuf.IExtensible
	{
		public S2C_ActivityHarvestAward() {}
		
		private int _m_Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"m_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_Id
		{
			get { return _m_Id; }
			set { _m_Id = value; }
		}
		private int _m_awardId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"m_awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_awardId
		{
			get { return _m_awardId; }
			set { _m_awardId = value; }
		}
		private rpc.ActivityRst _m_Rst;
		/// <summary>
		/// The enum is sent as a varint of its underlying number through TwosComplement. The bytes
		/// therefore depend on the numeric values declared in ActivityRst, not on its member names,
		/// and changing those numbers changes what this field means on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"m_Rst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public rpc.ActivityRst m_Rst
		{
			get { return _m_Rst; }
			set { _m_Rst = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
