/*
 * Message holding only a list of ActivityRotorRankInfo entries under repeated tag 1. Each entry is
 * written as a length-prefixed nested message, in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_ActivityRotorRank")]
	public partial class S2C_ActivityRotorRank : global::ProtoBuf.IExtensible
	{
		public S2C_ActivityRotorRank() {}
		
		/// <summary>
		/// The readonly list is never null. Reading bytes with no tag 1 leaves it empty, and
		/// merging into a used instance appends to what it already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<rpc.ActivityRotorRankInfo> _infos = new global::System.Collections.Generic.List<rpc.ActivityRotorRankInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<rpc.ActivityRotorRankInfo> infos
		{
			get { return _infos; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
