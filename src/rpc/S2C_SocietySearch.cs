/*
 * Protobuf-net contract whose only field is a repeated list of Society_BaseInfo entries, number 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietySearch")]
	public partial class S2C_SocietySearch : IExtensible
	{
		/// <summary>
		/// An empty list writes nothing, so an empty result encodes to an empty message and decodes
		/// back to an empty list.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"mSocietyItem")]
		public List<Society_BaseInfo> mSocietyItem { get; } = new List<Society_BaseInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
