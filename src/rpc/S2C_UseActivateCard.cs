/*
 * Message holding a single required int result, rst, at tag 1. Any int value is accepted when it
 * is read, and a result of 0 still goes out as the two bytes 08 00.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_UseActivateCard")]
	public partial class S2C_UseActivateCard : global::ProtoBuf.IExtensible
	{
		public S2C_UseActivateCard() {}
		
		private int _rst;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rst
		{
			get { return _rst; }
			set { _rst = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
