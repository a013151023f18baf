/*
 * Declares a protobuf-net message with a SendTextTabType enum, an int lang_id, a string name, a
 * repeated string list msgs and a long account_id, on tags 1 to 5.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SendText")]
	public partial class S2C_SendText : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"tab")]
		public SendTextTabType tab { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"lang_id")]
		public int lang_id { get; set; }
		[ProtoMember(3, IsRequired = false, Name=@"name")]
		public string name { get; set; }
		/// <summary>
		/// Repeated strings keep their order, and the list exists from construction and is filled
		/// in place.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"msgs")]
		public List<string> msgs { get; } = new List<string>();
		/// <summary>
		/// Tag 5 comes after the list but is an ordinary scalar, so it decodes correctly in any
		/// field order.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"account_id")]
		public long account_id { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
