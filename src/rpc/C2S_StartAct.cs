/*
 * Request message holding one required int id at tag 1, with the same byte layout as C2S_CloseAct.
 * A negative id is sign-extended, so it takes ten bytes after the tag byte.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_StartAct")]
	public partial class C2S_StartAct : global::ProtoBuf.IExtensible
	{
		public C2S_StartAct() {}
		
		private int _mId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mId
		{
			get { return _mId; }
			set { _mId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
