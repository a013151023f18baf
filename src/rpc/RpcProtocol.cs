/*
 * Declares protobuf-net message contracts. The serializer maps each property to a wire field by
 * the tag number in its ProtoMember attribute, and the classes hold no logic beyond storing
 * values. Types prefixed C2S and S2C mostly pair up by the rest of their name, such as
 * C2S_KickSocAdRoomMember and S2C_KickSocAdRoomMember. AdMemberInfo, AdRoomMember,
 * StarStoneAdventureData and StarStoneAdventureRst appear only nested inside other messages. Every
 * class implements IExtensible through a private extensionObject, so fields with undeclared tags
 * survive a read-and-rewrite. Tag numbers define compatibility, so renumbering a tag breaks
 * exchange with peers using the old numbering.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc{
	/// <summary>
	/// [System.Serializable] exposes these objects to .NET serializers that honour the attribute,
	/// independently of the ProtoContract tag mapping below.
	/// </summary>
	[System.Serializable]
	[ProtoContract(Name="S2C_SocietyCreateAdRoom")]
	public class S2C_SocietyCreateAdRoom : IExtensible
	{
		
		/// <summary>
		/// Result enums marked TwosComplement are written as plain varints of the enum's underlying
		/// value. Because result is required, it is written even when it equals the enum's zero
		/// member.
		/// </summary>
		private ESocietyCreateAdRoom _result;
		private int _dungeonID;
		/// <summary>
		/// roomID is optional with DefaultValue 0, so a value of 0 is not written. A reader that
		/// finds no tag 3 keeps the initializer's 0, so receivers cannot tell 0 from absent.
		/// </summary>
		private int _roomID = default(int);
		/// <summary>
		/// Store for fields whose tags this class does not declare. Extensible.GetExtensionObject
		/// allocates it only when createIfMissing is true, so it stays null until unknown data has
		/// to be kept.
		/// </summary>
		private IExtension extensionObject;
		
		/// <summary>
		/// Tag 1 with the varint wire type gives key byte (1 &lt;&lt; 3) | 0 = 0x08. IsRequired =
		/// true makes protobuf-net write the field even when it holds its default.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		public ESocietyCreateAdRoom result
		{
			get { return _result; }
			set { _result = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"dungeonID", DataFormat = DataFormat.TwosComplement)]
		public int dungeonID
		{
			get { return _dungeonID; }
			set { _dungeonID = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"roomID", DataFormat = DataFormat.TwosComplement)]
		public int roomID
		{
			get { return _roomID; }
			set { _roomID = value; }
		}
		/// <summary>
		/// Explicit interface implementation, so protobuf-net reaches the extension store through
		/// IExtensible while it stays off the class's public members.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_SocietyEnterAdRoom")]
	public class C2S_SocietyEnterAdRoom : IExtensible
	{
		
		private int _roomID;
		private IExtension extensionObject;

		/// <summary>
		/// With TwosComplement, a roomID of 300 encodes as key 0x08 followed by the varint bytes AC
		/// 02. Any negative value takes the full ten varint bytes because it is sign-extended to 64
		/// bits.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"roomID", DataFormat = DataFormat.TwosComplement)]
		public int roomID
		{
			get { return _roomID; }
			set { _roomID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_SocietyEnterAdRoom")]
	public class S2C_SocietyEnterAdRoom : IExtensible
	{
		
		private ESocietyEnterAdRoom _result;
		private int _roomID;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		public ESocietyEnterAdRoom result
		{
			get { return _result; }
			set { _result = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"roomID", DataFormat = DataFormat.TwosComplement)]
		public int roomID
		{
			get { return _roomID; }
			set { _roomID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_SocietyLeaveAdRoom")]
	public class C2S_SocietyLeaveAdRoom : IExtensible
	{
		
		/// <summary>
		/// Declares no members, so an instance serializes to zero bytes. The payload alone cannot
		/// tell which empty message type it is, so whatever carries it has to supply that.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_KickSocAdRoomMember")]
	public class C2S_KickSocAdRoomMember : IExtensible
	{
		
		private int _playerIdx;
		private IExtension extensionObject;
		
		/// <summary>
		/// S2C_KickSocAdRoomMember carries a playerIdx of the same type under tag 2, next to its
		/// result.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"playerIdx", DataFormat = DataFormat.TwosComplement)]
		public int playerIdx
		{
			get { return _playerIdx; }
			set { _playerIdx = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_KickSocAdRoomMember")]
	public class S2C_KickSocAdRoomMember : IExtensible
	{
		
		private EKickSocAdRoomMember _result;
		private int _playerIdx;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		public EKickSocAdRoomMember result
		{
			get { return _result; }
			set { _result = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"playerIdx", DataFormat = DataFormat.TwosComplement)]
		public int playerIdx
		{
			get { return _playerIdx; }
			set { _playerIdx = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_ByKickSocAdRoom")]
	public class S2C_ByKickSocAdRoom : IExtensible
	{
		
		/// <summary>
		/// Memberless like C2S_SocietyLeaveAdRoom, so it also serializes to zero bytes.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="AdMemberInfo")]
	public class AdMemberInfo : IExtensible
	{
		
		private int _roleIdx;
		private int _roleID;
		/// <summary>
		/// roleName uses DataFormat.Default, which for a string means a length-prefixed UTF-8
		/// field. Its key for tag 3 is (3 &lt;&lt; 3) | 2 = 0x1A.
		/// </summary>
		private string _roleName;
		private ERoleJob _roleJob;
		private int _level;
		private int _quality;
		private int _strengthenTime;
		/// <summary>
		/// c_info is a required nested ClothingInfo, written as a length-prefixed sub-message under
		/// key (8 &lt;&lt; 3) | 2 = 0x42.
		/// </summary>
		private ClothingInfo _c_info;
		private IExtension extensionObject;
		/// <summary>
		/// Tags 1 through 7 here run without gaps. protobuf-net writes members in ascending tag
		/// order, whatever order they are declared in.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"roleIdx", DataFormat = DataFormat.TwosComplement)]
		public int roleIdx
		{
			get { return _roleIdx; }
			set { _roleIdx = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"roleID", DataFormat = DataFormat.TwosComplement)]
		public int roleID
		{
			get { return _roleID; }
			set { _roleID = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"roleName", DataFormat = DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"roleJob", DataFormat = DataFormat.TwosComplement)]
		public ERoleJob roleJob
		{
			get { return _roleJob; }
			set { _roleJob = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"strengthenTime", DataFormat = DataFormat.TwosComplement)]
		public int strengthenTime
		{
			get { return _strengthenTime; }
			set { _strengthenTime = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"c_info", DataFormat = DataFormat.Default)]
		public ClothingInfo c_info
		{
			get { return _c_info; }
			set { _c_info = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="AdRoomMember")]
	public class AdRoomMember : IExtensible
	{
		
		private string _playerName;
		private int _playerIdx;
		private int _memberNo;
		private bool _isReadied;
		/// <summary>
		/// roleInfo starts null and is optional with DefaultValue(null), so a member without it
		/// writes nothing for tag 5 and reads back as null. Code reading roleInfo.roleName has to
		/// check for null first.
		/// </summary>
		private AdMemberInfo _roleInfo = null;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"playerIdx", DataFormat = DataFormat.TwosComplement)]
		public int playerIdx
		{
			get { return _playerIdx; }
			set { _playerIdx = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"memberNo", DataFormat = DataFormat.TwosComplement)]
		public int memberNo
		{
			get { return _memberNo; }
			set { _memberNo = value; }
		}
		/// <summary>
		/// A bool with DataFormat.Default is a one-byte varint, 0 or 1. Being required, false is
		/// still written, as key 0x20 followed by 0x00.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"isReadied", DataFormat = DataFormat.Default)]
		public bool isReadied
		{
			get { return _isReadied; }
			set { _isReadied = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name=@"roleInfo", DataFormat = DataFormat.Default)]
		public AdMemberInfo roleInfo
		{
			get { return _roleInfo; }
			set { _roleInfo = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_SocAdRoomMembers")]
	public class S2C_SocAdRoomMembers : IExtensible
	{
		/// <summary>
		/// Repeated fields are backed by a readonly list created up front, so members is never null
		/// and has no setter. protobuf-net fills it by adding to the existing list, so merging into
		/// an instance that already holds members appends rather than replaces.
		/// </summary>
		private readonly List<AdRoomMember> _members = new List<AdRoomMember>();
		
		private int _roomIdx;
		private string _headerPlayerName;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"roomIdx", DataFormat = DataFormat.TwosComplement)]
		public int roomIdx
		{
			get { return _roomIdx; }
			set { _roomIdx = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"headerPlayerName", DataFormat = DataFormat.Default)]
		public string headerPlayerName
		{
			get { return _headerPlayerName; }
			set { _headerPlayerName = value; }
		}
		/// <summary>
		/// Without IsRequired, an empty list writes nothing and reads back as an empty list, not
		/// null. Each element becomes its own length-prefixed AdRoomMember under key 0x1A.
		/// </summary>
		[ProtoMember(3, Name=@"members", DataFormat = DataFormat.Default)]
		public List<AdRoomMember> members
		{
			get { return _members; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_SocAdSelectRole")]
	public class C2S_SocAdSelectRole : IExtensible
	{
		
		/// <summary>
		/// C2S_SocAdSelectRole and S2C_SocAdSelectRole both carry roleIdx; the reply puts it under
		/// tag 2, after its result.
		/// </summary>
		private int _roleIdx;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"roleIdx", DataFormat = DataFormat.TwosComplement)]
		public int roleIdx
		{
			get { return _roleIdx; }
			set { _roleIdx = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_SocAdSelectRole")]
	public class S2C_SocAdSelectRole : IExtensible
	{
		
		private ESocAdSelectRoleResult _result;
		private int _roleIdx;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		public ESocAdSelectRoleResult result
		{
			get { return _result; }
			set { _result = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"roleIdx", DataFormat = DataFormat.TwosComplement)]
		public int roleIdx
		{
			get { return _roleIdx; }
			set { _roleIdx = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_SocAdTimes")]
	public class S2C_SocAdTimes : IExtensible
	{
		
		/// <summary>
		/// typeTimes is a required nested SocAdTypeTimes, written length-prefixed under key 0x0A.
		/// </summary>
		private SocAdTypeTimes _typeTimes;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"typeTimes", DataFormat = DataFormat.Default)]
		public SocAdTypeTimes typeTimes
		{
			get { return _typeTimes; }
			set { _typeTimes = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_SocAdRecruit")]
	public class C2S_SocAdRecruit : IExtensible
	{
		
		/// <summary>
		/// Memberless, so it serializes to zero bytes.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="StarStoneAdventureData")]
	public class StarStoneAdventureData : IExtensible
	{
		
		private int _level;
		private int _cost;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = DataFormat.TwosComplement)]
		public int cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_StarStoneAdventure")]
	public class C2S_StarStoneAdventure : IExtensible
	{
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_StarStoneAdventure")]
	public class S2C_StarStoneAdventure : IExtensible
	{
		/// <summary>
		/// item has the same get-only list shape as members in S2C_SocAdRoomMembers. Each
		/// StarStoneAdventureData element, a level and cost pair, becomes one tag-2 sub-message.
		/// </summary>
		private readonly List<StarStoneAdventureData> _item = new List<StarStoneAdventureData>();
		
		/// <summary>
		/// index is required and is written before the item list, because tags are emitted in
		/// ascending order.
		/// </summary>
		private int _index;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		[ProtoMember(2, Name=@"item", DataFormat = DataFormat.Default)]
		public List<StarStoneAdventureData> item
		{
			get { return _item; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_StartStarStoneAdventure")]
	public class C2S_StartStarStoneAdventure : IExtensible
	{
		
		/// <summary>
		/// times is a required varint, so a value of 0 is still written, as key 0x08 followed by
		/// byte 0x00.
		/// </summary>
		private int _times;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="StarStoneAdventureRst")]
	public class StarStoneAdventureRst : IExtensible
	{
		/// <summary>
		/// items and mRst nest lists two levels deep: S2C_StartStarStoneAdventure holds
		/// StarStoneAdventureRst entries, each holding its own AttachmentData list. Two results
		/// with three items each give two tag-2 sub-messages, each containing three tag-3
		/// sub-messages.
		/// </summary>
		private readonly List<AttachmentData> _items = new List<AttachmentData>();
		
		private int _curLevel;
		/// <summary>
		/// The Name argument keeps the capitalised ChangeLevel; Name strings feed schema output,
		/// while the wire uses only tag numbers.
		/// </summary>
		private int _ChangeLevel;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"curLevel", DataFormat = DataFormat.TwosComplement)]
		public int curLevel
		{
			get { return _curLevel; }
			set { _curLevel = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"ChangeLevel", DataFormat = DataFormat.TwosComplement)]
		public int ChangeLevel
		{
			get { return _ChangeLevel; }
			set { _ChangeLevel = value; }
		}
		[ProtoMember(3, Name=@"items", DataFormat = DataFormat.Default)]
		public List<AttachmentData> items
		{
			get { return _items; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_StartStarStoneAdventure")]
	public class S2C_StartStarStoneAdventure : IExtensible
	{
		private readonly List<StarStoneAdventureRst> _mRst = new List<StarStoneAdventureRst>();
		
		/// <summary>
		/// rst is a required plain int rather than a result enum like the other replies, so no enum
		/// here constrains its values.
		/// </summary>
		private int _rst;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = true, Name=@"rst", DataFormat = DataFormat.TwosComplement)]
		public int rst
		{
			get { return _rst; }
			set { _rst = value; }
		}
		[ProtoMember(2, Name=@"mRst", DataFormat = DataFormat.Default)]
		public List<StarStoneAdventureRst> mRst
		{
			get { return _mRst; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_CombineStarStone")]
	public class C2S_CombineStarStone : IExtensible
	{
		/// <summary>
		/// global_id_material is a repeated int without IsPacked, so each element gets its own key.
		/// For example, the list [5, 7] writes 28 05 28 07, where 0x28 is (5 &lt;&lt; 3) | 0.
		/// </summary>
		private readonly List<int> _global_id_material = new List<int>();
		
		/// <summary>
		/// owner_id and pos are optional with default 0, so a 0 is left off the wire and reads back
		/// as 0. room and global_id are required and always written.
		/// </summary>
		private int _owner_id;
		private RoomType _room;
		private int _pos;
		private int _global_id;
		private IExtension extensionObject;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"owner_id", DataFormat = DataFormat.TwosComplement)]
		public int owner_id
		{
			get { return _owner_id; }
			set { _owner_id = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"room", DataFormat = DataFormat.TwosComplement)]
		public RoomType room
		{
			get { return _room; }
			set { _room = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"global_id", DataFormat = DataFormat.TwosComplement)]
		public int global_id
		{
			get { return _global_id; }
			set { _global_id = value; }
		}
		[ProtoMember(5, Name=@"global_id_material", DataFormat = DataFormat.TwosComplement)]
		public List<int> global_id_material
		{
			get { return _global_id_material; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_CombineStarStone")]
	public class S2C_CombineStarStone : IExtensible
	{
		private bool _ok;
		/// <summary>
		/// Every field after ok is optional, so only ok is guaranteed on the wire. A field equal to
		/// its DefaultValue is not written, and an absent one keeps its initial value.
		/// </summary>
		private int _owner_id = default(int);
		private RoomType _room;
		private int _pos = default(int);
		private int _global_id = default(int);
		private int _level = default(int);
		private int _exp = default(int);
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"ok", DataFormat = DataFormat.Default)]
		public bool ok
		{
			get { return _ok; }
			set { _ok = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"owner_id", DataFormat = DataFormat.TwosComplement)]
		public int owner_id
		{
			get { return _owner_id; }
			set { _owner_id = value; }
		}
		/// <summary>
		/// A room equal to RoomType.RoomType_Begin is not written. An absent tag 3 leaves _room at
		/// its constructed value, the enum's zero value.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(RoomType.RoomType_Begin)]
		[ProtoMember(3, IsRequired = false, Name=@"room", DataFormat = DataFormat.TwosComplement)]
		public RoomType room
		{
			get { return _room; }
			set { _room = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"global_id", DataFormat = DataFormat.TwosComplement)]
		public int global_id
		{
			get { return _global_id; }
			set { _global_id = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_ActivateStarPoint")]
	public class C2S_ActivateStarPoint : IExtensible
	{
		
		/// <summary>
		/// S2C_ActivateStarPoint carries a starId under the same name and tag.
		/// </summary>
		private int _starId;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"starId", DataFormat = DataFormat.TwosComplement)]
		public int starId
		{
			get { return _starId; }
			set { _starId = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_ActivateStarLevel")]
	public class C2S_ActivateStarLevel : IExtensible
	{
		
		/// <summary>
		/// Memberless, so the request is zero bytes; S2C_ActivateStarLevel carries back a
		/// starLevel.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_ActivateStarPoint")]
	public class S2C_ActivateStarPoint : IExtensible
	{
		
		private int _starId;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"starId", DataFormat = DataFormat.TwosComplement)]
		public int starId
		{
			get { return _starId; }
			set { _starId = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="S2C_ActivateStarLevel")]
	public class S2C_ActivateStarLevel : IExtensible
	{
		
		private int _starLevel;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"starLevel", DataFormat = DataFormat.TwosComplement)]
		public int starLevel
		{
			get { return _starLevel; }
			set { _starLevel = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[System.Serializable]
	[ProtoContract(Name="C2S_CreatePlayer")]
	public class C2S_CreatePlayer : IExtensible
	{
		
		/// <summary>
		/// playerName is a required string, so an empty name is still written, as key 0x0A followed
		/// by length byte 0x00.
		/// </summary>
		private string _playerName;
		/// <summary>
		/// playerJob is written as a varint of its ERoleJob value under key 0x10; AdMemberInfo uses
		/// the same enum for roleJob.
		/// </summary>
		private ERoleJob _playerJob;
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name=@"playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"playerJob", DataFormat = DataFormat.TwosComplement)]
		public ERoleJob playerJob
		{
			get { return _playerJob; }
			set { _playerJob = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
