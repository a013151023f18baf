/*
 * Declares a protobuf-net message with a repeated list of Achievement on tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_OpenServiceActivities")]
	public partial class S2C_OpenServiceActivities : IExtensible
	{
		/// <summary>
		/// S2C_ModifyOpenServiceActivities carries one Achievement, whereas this field carries any
		/// number.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"achievement")]
		public List<Achievement> achievement { get; } = new List<Achievement>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
