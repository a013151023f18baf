/*
 * Result record nested as field 2 of S2C_AssistFight: a required FriGuid, plus an optional
 * assistTime and an optional RoleInfo that are left off the wire when they hold their defaults.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace rpc
{
	[ProtoContract(Name = "FriendAssistFightRst")]
	[Serializable]
	public class FriendAssistFightRst : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "FriGuid", DataFormat = DataFormat.TwosComplement)]
		public long FriGuid
		{
			get
			{
				return this._FriGuid;
			}
			set
			{
				this._FriGuid = value;
			}
		}

		/// <summary>
		/// DefaultValue(0) tells protobuf-net to skip writing assistTime when it is 0. A reader
		/// lacking field 2 leaves it at 0, so a sent 0 and an absent field look the same.
		/// </summary>
		[DefaultValue(0)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "assistTime", DataFormat = DataFormat.TwosComplement)]
		public int assistTime
		{
			get
			{
				return this._assistTime;
			}
			set
			{
				this._assistTime = value;
			}
		}

		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "roleinfo", DataFormat = DataFormat.Default)]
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

		private long _FriGuid;

		private int _assistTime;

		private RoleInfo _roleinfo;

		private IExtension extensionObject;
	}
}
