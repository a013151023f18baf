/*
 * Message of five required scalars, one long and four ints. Every field is written even when zero.
 * Unlike S2C_AddFriendToFormation, where assistTime is optional and skipped at 0, assistTime is
 * always present here.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "S2C_FriendAssistFight")]
	[Serializable]
	public class S2C_FriendAssistFight : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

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

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "accountGuid", DataFormat = DataFormat.TwosComplement)]
		public long accountGuid
		{
			get
			{
				return this._accountGuid;
			}
			set
			{
				this._accountGuid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "roleIdx", DataFormat = DataFormat.TwosComplement)]
		public int roleIdx
		{
			get
			{
				return this._roleIdx;
			}
			set
			{
				this._roleIdx = value;
			}
		}

		/// <summary>
		/// Required here, so an assistTime of 0 is still written as key 0x20 followed by byte 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "assistTime", DataFormat = DataFormat.TwosComplement)]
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

		/// <summary>
		/// Stored as a 32-bit int, so values past 2,147,483,647 cannot be carried; the same holds
		/// for S2C_SetCurTime.curTime.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "curTime", DataFormat = DataFormat.TwosComplement)]
		public int curTime
		{
			get
			{
				return this._curTime;
			}
			set
			{
				this._curTime = value;
			}
		}

		private int _rst;

		private long _accountGuid;

		private int _roleIdx;

		private int _assistTime;

		private int _curTime;

		private IExtension extensionObject;
	}
}
