/*
 * Result record nested as field 3 of S2C_AssistFight. It mirrors FriendAssistFightRst, with a
 * required PartnerGuid in place of FriGuid and no assistTime field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace rpc
{
	[ProtoContract(Name = "SocietyPartnerAssistFightRst")]
	[Serializable]
	public class SocietyPartnerAssistFightRst : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "PartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long PartnerGuid
		{
			get
			{
				return this._PartnerGuid;
			}
			set
			{
				this._PartnerGuid = value;
			}
		}

		/// <summary>
		/// Optional with DefaultValue(null): a null roleinfo is not written, and it stays null
		/// after reading a message that lacks field 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "roleinfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public RoleInfo roleinfo
		{
			get
			{
				return this._roleinfo;
			}
			set
			{
				this._roleinfo = value;
			}
		}

		private long _PartnerGuid;

		private RoleInfo _roleinfo;

		private IExtension extensionObject;
	}
}
