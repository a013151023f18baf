/*
 * Declares the protobuf-net message contracts for a dungeon fight exchange: skill and target
 * choices, fight records with per-target buff state, skill energy, buff effects, cooldown resets,
 * level-ups, rewards, cancellation, and per-dungeon wave tallies. Each class only holds data.
 * protobuf-net reads the ProtoMember tags to map properties to wire fields, so compatibility with
 * the other end depends on the tag numbers, not on names or declaration order. The nested types
 * build outward: FightTarget sits inside s2c_fight_record, RewardObject and RoleRewards sit inside
 * the reward messages, and DungeonWinWave and DungeonSkipWave sit inside their S2C list messages.
 * Every class keeps an extension slot so that unknown fields survive a read followed by a rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
#region message FightTarget
/// <summary>
/// Per-target snapshot nested in s2c_fight_record.Targets. The members are declared in tag order 1,
/// 3, 4, 2. protobuf-net matches fields by tag, so reordering the declarations is harmless, but
/// renumbering a tag breaks any peer that still uses the old number.
/// </summary>
[Serializable]
[ProtoContract(Name=@"FightTarget")]
public class FightTarget : IExtensible
{
		
    /// <summary>
    /// Tag 1 with IsRequired = true, so the value is written even when it is 0. TwosComplement is
    /// the plain int32 varint: an index of 5 costs one byte, while a negative value such as -1
    /// costs ten.
    /// </summary>
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    /// <summary>
    /// The list is readonly with a getter only, so protobuf-net appends into the existing list on
    /// read instead of replacing it. An empty list writes nothing, so a target with no buffs looks
    /// the same as one whose buffs were never sent.
    /// </summary>
    private readonly List<rpc.FightBuff> _Buffs = new List<rpc.FightBuff>();
    [global::ProtoBuf.ProtoMember(3, Name=@"Buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.FightBuff> Buffs
    {
        get { return _Buffs; }
    }

    /// <summary>
    /// Same pattern as Buffs, but at tag 4. Each element is written as its own length-delimited
    /// sub-message, encoded by the element type's own contract.
    /// </summary>
    private readonly List<rpc.FightBuffEffect> _BuffEffect = new List<rpc.FightBuffEffect>();
    [global::ProtoBuf.ProtoMember(4, Name=@"BuffEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.FightBuffEffect> BuffEffect
    {
        get { return _BuffEffect; }
    }

    /// <summary>
    /// Optional with a DefaultValue of 0: protobuf-net skips the field when it equals 0, and a
    /// reader that finds it absent keeps the 0 initializer, so zero and not-sent cannot be told
    /// apart. Compare s2c_role_skill_energy, where SkillEnergy is required and always written.
    /// </summary>
    private int _SkillEnergy = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SkillEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SkillEnergy
    {
        get { return _SkillEnergy; }
        set { _SkillEnergy = value; }
    }
    /// <summary>
    /// Holds any wire fields whose tags this class does not declare. It is only created when
    /// GetExtensionObject is called with createIfMissing true, so a message without unknown fields
    /// keeps this slot null. Every class below repeats this same slot.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_fight_record
/// <summary>
/// One fight entry: the acting RoleIdx, the SkillID used, the actor's energy, state and time
/// values, and a FightTarget for each affected role. Targets uses tag 6 even though it is declared
/// third, ahead of the scalar tags 3 to 5.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_fight_record")]
public class s2c_fight_record : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    private int _SkillID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillID
    {
        get { return _SkillID; }
        set { _SkillID = value; }
    }

    /// <summary>
    /// Each FightTarget is a nested length-delimited message. A record with three targets writes
    /// three tag-6 entries, and a reader appends them in wire order, so the list keeps the order in
    /// which the writer added them.
    /// </summary>
    private readonly List<rpc.FightTarget> _Targets = new List<rpc.FightTarget>();
    [global::ProtoBuf.ProtoMember(6, Name=@"Targets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.FightTarget> Targets
    {
        get { return _Targets; }
    }

    /// <summary>
    /// Required, unlike FightTarget.SkillEnergy. The actor's energy is sent even at 0, while each
    /// target's energy is dropped from the wire when it is 0.
    /// </summary>
    private int _RoleSkillEnergy = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RoleSkillEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleSkillEnergy
    {
        get { return _RoleSkillEnergy; }
        set { _RoleSkillEnergy = value; }
    }

    /// <summary>
    /// The enum is written as its integer value in a varint. IsRequired forces it out even when it
    /// holds the member whose value is 0.
    /// </summary>
    private rpc.ERoleFightState _FightState;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FightState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ERoleFightState FightState
    {
        get { return _FightState; }
        set { _FightState = value; }
    }

    /// <summary>
    /// A required int varint like the other scalars, so a 0 is still sent as the two bytes 28 00
    /// under tag 5.
    /// </summary>
    private int _UseTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"UseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UseTime
    {
        get { return _UseTime; }
        set { _UseTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_fight_over
/// <summary>
/// Declares no fields, so its serialized body is empty unless extension data was captured. Anything
/// it conveys comes from which message type is sent.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_fight_over")]
public class s2c_fight_over : IExtensible
{
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_apply_buffeffect

/// <summary>
/// Holds the same RoleIdx, Buffs and BuffEffect trio as FightTarget, but at tags 1, 2 and 3 instead
/// of 1, 3 and 4, and without SkillEnergy. The bytes of one therefore cannot be parsed as the
/// other; copy between them property by property.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_apply_buffeffect")]
public class s2c_apply_buffeffect : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    private readonly List<rpc.FightBuff> _Buffs = new List<rpc.FightBuff>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.FightBuff> Buffs
    {
        get { return _Buffs; }
    }

    private readonly List<rpc.FightBuffEffect> _BuffEffect = new List<rpc.FightBuffEffect>();
    [global::ProtoBuf.ProtoMember(3, Name=@"BuffEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.FightBuffEffect> BuffEffect
    {
        get { return _BuffEffect; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message c2s_player_use_skill
/// <summary>
/// Carries a single required SkillID, so a skill ID of 0 is still written as 08 00 rather than
/// leaving the body empty.
/// </summary>
[Serializable]
[ProtoContract(Name=@"c2s_player_use_skill")]
public class c2s_player_use_skill : IExtensible
{
		
    private int _SkillID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillID
    {
        get { return _SkillID; }
        set { _SkillID = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_player_use_skill
/// <summary>
/// Pairs SkillID with a required CanUse bool. The bool travels as a varint 0 or 1, and because it
/// is required, false is written explicitly instead of being left to the default.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_player_use_skill")]
public class s2c_player_use_skill : IExtensible
{
		
    private int _SkillID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillID
    {
        get { return _SkillID; }
        set { _SkillID = value; }
    }

    private bool _CanUse;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CanUse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool CanUse
    {
        get { return _CanUse; }
        set { _CanUse = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#endregion

#region message c2s_player_select_target
/// <summary>
/// Carries only a RoleIdx at tag 1. The field is a signed int, so a value of 3 encodes as 08 03,
/// while a negative value would be legal on the wire and take ten bytes.
/// </summary>
[Serializable]
[ProtoContract(Name=@"c2s_player_select_target")]
public class c2s_player_select_target : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_player_select_target
/// <summary>
/// Returns the RoleIdx together with a required IsSelected flag at tag 2. Both are written even
/// when they are 0 or false.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_player_select_target")]
public class s2c_player_select_target : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    private bool _IsSelected;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsSelected", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsSelected
    {
        get { return _IsSelected; }
        set { _IsSelected = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_role_skill_energy
/// <summary>
/// RoleIdx and SkillEnergy, both required. Role 1 with energy 0 still encodes as four bytes, 08 01
/// 10 00: field 1 is tag byte (1&lt;&lt;3)|0 and field 2 is (2&lt;&lt;3)|0.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_role_skill_energy")]
public class s2c_role_skill_energy : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    private int _SkillEnergy;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SkillEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillEnergy
    {
        get { return _SkillEnergy; }
        set { _SkillEnergy = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message c2s_player_auto_fight
/// <summary>
/// One required bool, IsGetState. Because it is required, false is sent as the two bytes 08 00
/// rather than as an empty body.
/// </summary>
[Serializable]
[ProtoContract(Name=@"c2s_player_auto_fight")]
public class c2s_player_auto_fight : IExtensible
{
		
    private bool _IsGetState;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsGetState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsGetState
    {
        get { return _IsGetState; }
        set { _IsGetState = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_player_auto_fight
/// <summary>
/// One required bool, IsAutoFight, encoded the same way at tag 1: true becomes 08 01.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_player_auto_fight")]
public class s2c_player_auto_fight : IExtensible
{
		
    private bool _IsAutoFight;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsAutoFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsAutoFight
    {
        get { return _IsAutoFight; }
        set { _IsAutoFight = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message RewardObject
/// <summary>
/// A reward entry with RewardType, Id and Num, all required. It is nested in
/// s2c_monster_rewards_dropped.Rewards and in the player_rewards and progressRewards lists of
/// s2c_player_dungeon_rewards_info. Num is a signed int, so 0 and negative values pass through
/// unchanged.
/// </summary>
[Serializable]
[ProtoContract(Name=@"RewardObject")]
public class RewardObject : IExtensible
{
		
    private ERewardType _RewardType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ERewardType RewardType
    {
        get { return _RewardType; }
        set { _RewardType = value; }
    }

    private int _Id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Id
    {
        get { return _Id; }
        set { _Id = value; }
    }

    private int _Num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Num
    {
        get { return _Num; }
        set { _Num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message s2c_monster_rewards_dropped
/// <summary>
/// Ties one RoleIdx to a list of RewardObject entries. With an empty Rewards list, only the RoleIdx
/// field reaches the wire.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_monster_rewards_dropped")]
public class s2c_monster_rewards_dropped : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    private readonly List<rpc.RewardObject> _Rewards = new List<rpc.RewardObject>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.RewardObject> Rewards
    {
        get { return _Rewards; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message RoleRewards
/// <summary>
/// Per-role experience and intimacy, nested in s2c_player_dungeon_rewards_info.role_rewards. The
/// lower-case Name arguments are used by protobuf-net for schema output only; the binary wire
/// carries just the tags 1 to 3.
/// </summary>
[Serializable]
[ProtoContract(Name=@"RoleRewards")]
public class RoleRewards : IExtensible
{
		
    private int _roleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleIdx
    {
        get { return _roleIdx; }
        set { _roleIdx = value; }
    }

    private int _experience;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int experience
    {
        get { return _experience; }
        set { _experience = value; }
    }

    private int _intimacy;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"intimacy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int intimacy
    {
        get { return _intimacy; }
        set { _intimacy = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message s2c_player_dungeon_rewards_info
/// <summary>
/// Dungeon result summary: a win flag and count, three lists at tags 3, 4 and 5, and an optional
/// getBoxConsume at tag 6. The lists are independent, so any of them can be empty while the others
/// carry entries.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_player_dungeon_rewards_info")]
public class s2c_player_dungeon_rewards_info : IExtensible
{
		
    private bool _isWin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isWin
    {
        get { return _isWin; }
        set { _isWin = value; }
    }

    private int _playerWinTimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerWinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int playerWinTimes
    {
        get { return _playerWinTimes; }
        set { _playerWinTimes = value; }
    }

    /// <summary>
    /// player_rewards and progressRewards share the RewardObject element type, so only their tags,
    /// 3 and 5, keep them apart. Swapping those tags on one side would move entries into the other
    /// list on read without any error.
    /// </summary>
    private readonly List<rpc.RewardObject> _player_rewards = new List<rpc.RewardObject>();
    [global::ProtoBuf.ProtoMember(3, Name=@"player_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.RewardObject> player_rewards
    {
        get { return _player_rewards; }
    }

    /// <summary>
    /// Each RoleRewards entry is a separate tag-4 sub-message. Two entries with the same roleIdx
    /// stay as two list elements, because nothing here merges them by key.
    /// </summary>
    private readonly List<rpc.RoleRewards> _role_rewards = new List<rpc.RoleRewards>();
    [global::ProtoBuf.ProtoMember(4, Name=@"role_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.RoleRewards> role_rewards
    {
        get { return _role_rewards; }
    }

    private readonly List<rpc.RewardObject> _progressRewards = new List<rpc.RewardObject>();
    [global::ProtoBuf.ProtoMember(5, Name=@"progressRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.RewardObject> progressRewards
    {
        get { return _progressRewards; }
    }

    /// <summary>
    /// Optional with a default of 0, like FightTarget.SkillEnergy. It is skipped on the wire when
    /// 0, so a reader gets 0 both for a zero value and for an absent field.
    /// </summary>
    private int _getBoxConsume = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"getBoxConsume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int getBoxConsume
    {
        get { return _getBoxConsume; }
        set { _getBoxConsume = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_role_buffeffect
/// <summary>
/// Names a single buff effect by BuffEffectID for a RoleIdx, plus an ActionType enum. Unlike
/// s2c_apply_buffeffect, it carries one ID instead of lists of FightBuff or FightBuffEffect
/// objects.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_role_buffeffect")]
public class s2c_role_buffeffect : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    private int _BuffEffectID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BuffEffectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BuffEffectID
    {
        get { return _BuffEffectID; }
        set { _BuffEffectID = value; }
    }

    private rpc.EBuffEffectActionType _ActionType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ActionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.EBuffEffectActionType ActionType
    {
        get { return _ActionType; }
        set { _ActionType = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message s2c_role_skill_cd_reset
[Serializable]
[ProtoContract(Name=@"s2c_role_skill_cd_reset")]
public class s2c_role_skill_cd_reset : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    /// <summary>
    /// A repeated int without IsPacked, so each ID becomes its own tag-2 entry. IDs 3 and 7 are
    /// written as 10 03 10 07, four bytes in total, and an empty list leaves only RoleIdx on the
    /// wire.
    /// </summary>
    private readonly List<int> _SkillIDs = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"SkillIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> SkillIDs
    {
        get { return _SkillIDs; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion

#region message s2c_role_levelup
/// <summary>
/// Carries the new Level together with current and maximum life and skill energy. All six fields
/// are required and written even when they are 0.
/// </summary>
[Serializable]
[ProtoContract(Name=@"s2c_role_levelup")]
public class s2c_role_levelup : IExtensible
{
		
    private int _RoleIdx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RoleIdx
    {
        get { return _RoleIdx; }
        set { _RoleIdx = value; }
    }

    private int _Level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level
    {
        get { return _Level; }
        set { _Level = value; }
    }

    /// <summary>
    /// FixedSize gives the 4-byte little-endian encoding protobuf uses for float, so each life
    /// value costs a tag byte plus four bytes regardless of its magnitude. MaxLife below is encoded
    /// the same way.
    /// </summary>
    private float _CurLife;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CurLife", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float CurLife
    {
        get { return _CurLife; }
        set { _CurLife = value; }
    }

    private float _MaxLife;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"MaxLife", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float MaxLife
    {
        get { return _MaxLife; }
        set { _MaxLife = value; }
    }

    private int _CurSkillEnergy;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"CurSkillEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CurSkillEnergy
    {
        get { return _CurSkillEnergy; }
        set { _CurSkillEnergy = value; }
    }

    private int _MaxSkillEnergy;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"MaxSkillEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxSkillEnergy
    {
        get { return _MaxSkillEnergy; }
        set { _MaxSkillEnergy = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion


#region message C2S_CancelDungeon
/// <summary>
/// Declares no fields, like s2c_fight_over. S2C_CancelDungeon, next, carries its single
/// ECancelDungeon result as a required enum varint.
/// </summary>
[Serializable]
[ProtoContract(Name=@"C2S_CancelDungeon")]
public class C2S_CancelDungeon : IExtensible
{
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

#endregion



#region message S2C_CancelDungeon
[Serializable]
[ProtoContract(Name=@"S2C_CancelDungeon")]
public class S2C_CancelDungeon : IExtensible
{
		
    private ECancelDungeon _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ECancelDungeon result
    {
        get { return _result; }
        set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message S2C_DungeonMonsters
/// <summary>
/// A dungeonID with two independent unpacked int lists, monsterIDs at tag 2 and skillIDs at tag 3.
/// Nothing in the contract pairs entries across the lists, so their lengths can differ.
/// </summary>
[Serializable]
[ProtoContract(Name=@"S2C_DungeonMonsters")]
public class S2C_DungeonMonsters : IExtensible
{
		
    private int _dungeonID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonID
    {
        get { return _dungeonID; }
        set { _dungeonID = value; }
    }

    private readonly List<int> _monsterIDs = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"monsterIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> monsterIDs
    {
        get { return _monsterIDs; }
    }

    private readonly List<int> _skillIDs = new List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"skillIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> skillIDs
    {
        get { return _skillIDs; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message DungeonWinWave
/// <summary>
/// One per-dungeon entry pairing dungeonID with a winWave count, both required. It is repeated
/// inside S2C_DungeonWinWave.
/// </summary>
[Serializable]
[ProtoContract(Name=@"DungeonWinWave")]
public class DungeonWinWave : IExtensible
{
		
    private int _dungeonID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonID
    {
        get { return _dungeonID; }
        set { _dungeonID = value; }
    }

    private int _winWave;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"winWave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int winWave
    {
        get { return _winWave; }
        set { _winWave = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message S2C_DungeonWinWave
[Serializable]
[ProtoContract(Name=@"S2C_DungeonWinWave")]
public class S2C_DungeonWinWave : IExtensible
{
		
    /// <summary>
    /// The list has no key, so two entries with the same dungeonID are kept as separate elements in
    /// wire order. Any lookup by dungeon has to choose between them.
    /// </summary>
    private readonly List<rpc.DungeonWinWave> _dungeonWinWave = new List<rpc.DungeonWinWave>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dungeonWinWave", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.DungeonWinWave> dungeonWinWave
    {
        get { return _dungeonWinWave; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message DungeonSkipWave
/// <summary>
/// Pairs a dungeonID with a times count, both required. S2C_DungeonSkipWaveTimes sends a list of
/// these entries.
/// </summary>
[Serializable]
[ProtoContract(Name=@"DungeonSkipWave")]
public class DungeonSkipWave : IExtensible
{
		
    private int _dungeonID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dungeonID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dungeonID
    {
        get { return _dungeonID; }
        set { _dungeonID = value; }
    }

    private int _times;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
        get { return _times; }
        set { _times = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion

#region message S2C_DungeonSkipWaveTimes
[Serializable]
[ProtoContract(Name=@"S2C_DungeonSkipWaveTimes")]
public class S2C_DungeonSkipWaveTimes : IExtensible
{
		
    /// <summary>
    /// A single maxTimes applies to the whole message, not to each DungeonSkipWave entry. With an
    /// empty list, maxTimes 3 alone encodes as 08 03.
    /// </summary>
    private int _maxTimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"maxTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxTimes
    {
        get { return _maxTimes; }
        set { _maxTimes = value; }
    }

    private readonly List<rpc.DungeonSkipWave> _dungeonSkipWave = new List<rpc.DungeonSkipWave>();
    [global::ProtoBuf.ProtoMember(2, Name=@"dungeonSkipWave", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<rpc.DungeonSkipWave> dungeonSkipWave
    {
        get { return _dungeonSkipWave; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
#endregion
}
