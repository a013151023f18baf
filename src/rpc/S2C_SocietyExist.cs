/*
 * Protobuf-net contract whose sole member is the int mRst, field 1; a zero value with no extension
 * data produces an empty encoded message.
 */
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyExist")]
	public partial class S2C_SocietyExist : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mRst")]
		public int mRst { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
