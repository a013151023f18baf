/*
 * Protobuf-net contract combining an int mRst, a nested Society_BaseInfo, and two repeated lists
 * of Society_Member and Society_Request entries under fields 1 to 4.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, ProtoContract(Name=@"S2C_SocietyGetInfo")]
	public partial class S2C_SocietyGetInfo : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name=@"mRst")]
		public int mRst { get; set; }
		/// <summary>
		/// Null when field 2 is absent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"mSocietyInfo")]
		public Society_BaseInfo mSocietyInfo { get; set; }
		/// <summary>
		/// Both lists are getter-only and created up front, so protobuf-net fills them in place
		/// while decoding, and they are empty rather than null when nothing arrives.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"SocietyMember")]
		public List<Society_Member> SocietyMember { get; } = new List<Society_Member>();
		[ProtoMember(4, IsRequired = false, Name=@"SocietyRequest")]
		public List<Society_Request> SocietyRequest { get; } = new List<Society_Request>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
