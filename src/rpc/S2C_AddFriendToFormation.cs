/*
 * Combines a required isOk and roleIdx with two optional ints, assistTime and coolDownTime, which
 * are written only when non-zero.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace rpc
{
	[ProtoContract(Name = "S2C_AddFriendToFormation")]
	[Serializable]
	public class S2C_AddFriendToFormation : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get
			{
				return this._isOk;
			}
			set
			{
				this._isOk = value;
			}
		}

		/// <summary>
		/// Same value and type as roleIdx in C2S_AddFriendToFormation, but tagged as field 2 here
		/// rather than 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "roleIdx", DataFormat = DataFormat.TwosComplement)]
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
		/// With DefaultValue(0), zero is never sent, so a reader sees 0 both when the sender set 0
		/// and when it left the field out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "assistTime", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0)]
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
		/// Same zero-skipping rule as assistTime, under field 4.
		/// </summary>
		[DefaultValue(0)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "coolDownTime", DataFormat = DataFormat.TwosComplement)]
		public int coolDownTime
		{
			get
			{
				return this._coolDownTime;
			}
			set
			{
				this._coolDownTime = value;
			}
		}

		private bool _isOk;

		private int _roleIdx;

		private int _assistTime;

		private int _coolDownTime;

		private IExtension extensionObject;
	}
}
