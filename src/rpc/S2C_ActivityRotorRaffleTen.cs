/*
 * Message with a required EmActivityRotorTips value at tag 1 and a list of
 * S2C_ActivityRotorRaffleOne entries under repeated tag 2. Each entry is a nested message with its
 * own tips and award. Nothing in the type fixes the length of the list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_ActivityRotorRaffleTen")]
	public partial class S2C_ActivityRotorRaffleTen : global::ProtoBuf.IExtensible
	{
		public S2C_ActivityRotorRaffleTen() {}
		
		private rpc.EmActivityRotorTips _tips;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public rpc.EmActivityRotorTips tips
		{
			get { return _tips; }
			set { _tips = value; }
		}
		/// <summary>
		/// Get-only and built once, so deserialization appends entries to it. Merging into a used
		/// instance adds to the entries already there, and an empty list leaves tag 2 out of the
		/// bytes entirely.
		/// </summary>
		private readonly global::System.Collections.Generic.List<rpc.S2C_ActivityRotorRaffleOne> _awards = new global::System.Collections.Generic.List<rpc.S2C_ActivityRotorRaffleOne>();
		[global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<rpc.S2C_ActivityRotorRaffleOne> awards
		{
			get { return _awards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
