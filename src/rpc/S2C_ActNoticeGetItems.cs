/*
 * Message holding a list of ActivityNoticeItem entries under repeated tag 1 and no other fields.
 * Each entry is written as a length-prefixed nested message, in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_ActNoticeGetItems")]
	public partial class S2C_ActNoticeGetItems : global::ProtoBuf.IExtensible
	{
		public S2C_ActNoticeGetItems() {}
		
		/// <summary>
		/// Created once and exposed without a setter, so protobuf-net fills it by adding items.
		/// Merging into an instance that already holds items appends to them. An empty list writes
		/// nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<rpc.ActivityNoticeItem> _noticeItem = new global::System.Collections.Generic.List<rpc.ActivityNoticeItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"noticeItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<rpc.ActivityNoticeItem> noticeItem
		{
			get { return _noticeItem; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
