/*
 * Request message with a single required int, awardPool, at tag 1. Its layout is identical to
 * C2S_ActivityRotorRaffleTen, so only the message type the sender picks, not the bytes, tells the
 * two apart.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_ActivityRotorRaffleOne")]
	public partial class C2S_ActivityRotorRaffleOne : global::ProtoBuf.IExtensible
	{
		public C2S_ActivityRotorRaffleOne() {}
		
		private int _awardPool;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"awardPool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int awardPool
		{
			get { return _awardPool; }
			set { _awardPool = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
