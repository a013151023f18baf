/*
 * Request message carrying one required string, CardId, at tag 1, written as a length prefix
 * followed by UTF-8 bytes. An empty string still goes out as the tag and a zero length, 0A 00.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_UseActivateCard")]
	public partial class C2S_UseActivateCard : global::ProtoBuf.IExtensible
	{
		public C2S_UseActivateCard() {}
		
		private string _CardId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CardId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string CardId
		{
			get { return _CardId; }
			set { _CardId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
