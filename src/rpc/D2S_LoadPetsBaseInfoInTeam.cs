/*
 * Pairs the two GUIDs of S2D_LoadPetsBaseInfoInTeam with an isOk flag and an optional
 * PetBaseInfos. The GUIDs sit at field numbers 2 and 3 here but at 1 and 2 in
 * S2D_LoadPetsBaseInfoInTeam, so code that maps one onto the other must go by property, not by
 * tag.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace rpc
{
	[ProtoContract(Name = "D2S_LoadPetsBaseInfoInTeam")]
	[Serializable]
	public class D2S_LoadPetsBaseInfoInTeam : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Required, so false is still written as a varint 0.
		/// </summary>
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

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "requesterPlayerGUID", DataFormat = DataFormat.TwosComplement)]
		public long requesterPlayerGUID
		{
			get
			{
				return this._requesterPlayerGUID;
			}
			set
			{
				this._requesterPlayerGUID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "playerGUID", DataFormat = DataFormat.TwosComplement)]
		public long playerGUID
		{
			get
			{
				return this._playerGUID;
			}
			set
			{
				this._playerGUID = value;
			}
		}

		/// <summary>
		/// Null is the default, so a null pets is left off the wire. A message lacking field 4
		/// reads back as null, not as an empty PetBaseInfos.
		/// </summary>
		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "pets", DataFormat = DataFormat.Default)]
		public PetBaseInfos pets
		{
			get
			{
				return this._pets;
			}
			set
			{
				this._pets = value;
			}
		}

		private bool _isOk;

		private long _requesterPlayerGUID;

		private long _playerGUID;

		private PetBaseInfos _pets;

		private IExtension extensionObject;
	}
}
