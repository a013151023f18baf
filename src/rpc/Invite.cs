/*
 * Declares the protobuf-net pair for a team invite. c2s_invite_player_team names an account guid
 * plus chapter and dungeon ids, and s2c_invite_player_team holds an EInviteTeamResult with an
 * account guid. Every field is required, so each is written even when zero.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = @"c2s_invite_player_team")]
	[Serializable]
	public class c2s_invite_player_team : IExtensible
	{
		/// <summary>
		/// The long is sent as a TwosComplement varint, so small positive guids are short, while
		/// any negative guid always takes ten bytes.
		/// </summary>
		private long _accountguid;
		[ProtoMember(1, IsRequired = true, Name = @"accountguid", DataFormat = DataFormat.TwosComplement)]
		public long accountguid
		{
			get { return _accountguid; }
			set { _accountguid = value; }
		}

		private int _chapterID;
		[ProtoMember(2, IsRequired = true, Name = @"chapterID", DataFormat = DataFormat.TwosComplement)]
		public int chapterID
		{
			get { return _chapterID; }
			set { _chapterID = value; }
		}

		private int _dungeonID;
		[ProtoMember(3, IsRequired = true, Name = @"dungeonID", DataFormat = DataFormat.TwosComplement)]
		public int dungeonID
		{
			get { return _dungeonID; }
			set { _dungeonID = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[ProtoContract(Name = @"s2c_invite_player_team")]
	[Serializable]
	public class s2c_invite_player_team : IExtensible
	{
		/// <summary>
		/// The enum is at field 1 here, so accountguid moves to field 2, unlike its place in the
		/// c2s class.
		/// </summary>
		private EInviteTeamResult _result;
		[ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public EInviteTeamResult result
		{
			get { return _result; }
			set { _result = value; }
		}
		private long _accountguid;
		[ProtoMember(2, IsRequired = true, Name = @"accountguid", DataFormat = DataFormat.TwosComplement)]
		public long accountguid
		{
			get { return _accountguid; }
			set { _accountguid = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
