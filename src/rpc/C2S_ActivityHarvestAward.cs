/*
 * Request message with two required ints, m_Id at tag 1 and m_awardId at tag 2.
 * S2C_ActivityHarvestAward uses the same two tags and adds a required result enum at tag 3.
 * Reading its bytes as this type therefore places that tag 3 field in the extension object instead
 * of failing.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_ActivityHarvestAward")]
	public partial class C2S_ActivityHarvestAward : global::ProtoBuf.IExtensible
	{
		public C2S_ActivityHarvestAward() {}
		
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
