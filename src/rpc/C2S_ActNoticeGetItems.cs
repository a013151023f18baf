/*
 * Request with no fields of its own. Its serialized body is zero bytes unless the extension object
 * holds unknown fields kept from an earlier read.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_ActNoticeGetItems")]
	public partial class C2S_ActNoticeGetItems : global::ProtoBuf.IExtensible
	{
		public C2S_ActNoticeGetItems() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
