/*
 * Message carrying a required EmActivityRotorTips value at tag 1 and a required int award at tag
 * 2. It is also the element type of the awards list in S2C_ActivityRotorRaffleTen, where each
 * element is written as a nested, length-prefixed message holding these two fields.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_ActivityRotorRaffleOne")]
	public partial class S2C_ActivityRotorRaffleOne : global::ProtoBuf.IExtensible
	{
		public S2C_ActivityRotorRaffleOne() {}
		
		/// <summary>
		/// Encoded as a varint of the enum's underlying number.
		/// </summary>
		private rpc.EmActivityRotorTips _tips;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public rpc.EmActivityRotorTips tips
		{
			get { return _tips; }
			set { _tips = value; }
		}
		private int _award;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int award
		{
			get { return _award; }
			set { _award = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
