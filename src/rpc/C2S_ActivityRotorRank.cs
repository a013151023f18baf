/*
 * Request with no fields of its own. Serialized, it is zero bytes long unless unknown fields were
 * kept in the extension object.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_ActivityRotorRank")]
	public partial class C2S_ActivityRotorRank : global::ProtoBuf.IExtensible
	{
		public C2S_ActivityRotorRank() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
