/*
 * Protobuf-net contract naming a class and a function as strings and carrying a list of
 * rpc.RemoteCallParam values, as fields 1 to 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc_script
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_RemoteScriptCall")]
	public partial class S2C_RemoteScriptCall : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"class_name")]
		public string class_name { get; set; }
		[ProtoMember(2, IsRequired = false, Name=@"func_name")]
		public string func_name { get; set; }
		/// <summary>
		/// Entries keep their order through encoding and decoding, so the receiver gets them in the
		/// same positions.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"param")]
		public List<rpc.RemoteCallParam> param { get; } = new List<rpc.RemoteCallParam>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
