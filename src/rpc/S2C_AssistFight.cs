/*
 * Holds a required int rst and two optional nested results, a FriendAssistFightRst and a
 * SocietyPartnerAssistFightRst. Each result is omitted when null, and nothing in the type stops
 * both or neither from being set.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace rpc
{
	[ProtoContract(Name = "S2C_AssistFight")]
	[Serializable]
	public class S2C_AssistFight : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// TwosComplement keeps rst a plain varint, so a negative rst would cost ten bytes on the
		/// wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "rst", DataFormat = DataFormat.TwosComplement)]
		public int rst
		{
			get
			{
				return this._rst;
			}
			set
			{
				this._rst = value;
			}
		}

		/// <summary>
		/// Null by default, and then skipped when writing.
		/// </summary>
		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "friendRst", DataFormat = DataFormat.Default)]
		public FriendAssistFightRst friendRst
		{
			get
			{
				return this._friendRst;
			}
			set
			{
				this._friendRst = value;
			}
		}

		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "societyPartnerRst", DataFormat = DataFormat.Default)]
		public SocietyPartnerAssistFightRst societyPartnerRst
		{
			get
			{
				return this._societyPartnerRst;
			}
			set
			{
				this._societyPartnerRst = value;
			}
		}

		private int _rst;

		private FriendAssistFightRst _friendRst;

		private SocietyPartnerAssistFightRst _societyPartnerRst;

		private IExtension extensionObject;
	}
}
