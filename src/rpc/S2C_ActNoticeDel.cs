/*
 * Message pairing a required int id at tag 1 with a required int result at tag 2, using the same
 * layout as the other notice result messages. A negative mRst costs ten bytes, because
 * TwosComplement sign-extends it.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_ActNoticeDel")]
	public partial class S2C_ActNoticeDel : global::ProtoBuf.IExtensible
	{
		public S2C_ActNoticeDel() {}
		
		private int _mId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mId
		{
			get { return _mId; }
			set { _mId = value; }
		}
		private int _mRst;
		/// <summary>
		/// Being a plain int, any result value read from the wire deserializes without a range
		/// check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mRst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
