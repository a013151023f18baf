/*
 * Defines protobuf-net message contracts for a main role's skills. skill_info describes one skill
 * with its id, level, level limit, skill point cost and role level limit. role_skill_info groups
 * such entries into active, final and passive lists under a role index, and the s2c_ classes carry
 * one role_skill_info, with an ESkillUpgradeResult in the reset case. c2s_operate_main_role_skill
 * carries a list of operated_skill_info entries, each pairing an ESkillOperateType with a skill
 * id, and the two classes with no members send only their type. Each class keeps fields it does
 * not declare in its own extension object, so they survive a read and re-write.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [ProtoContract(Name = @"skill_info")]
    [Serializable]
    public class skill_info : IExtensible
    {
        /// <summary>
        /// The field number in the attribute below is the wire identity; renumbering it breaks
        /// messages exchanged with a peer built from the old numbering. IsRequired makes
        /// protobuf-net write the value even when it is 0.
        /// </summary>
        private int _skill_id;
        /// <summary>
        /// TwosComplement writes a plain varint: skill_id 300 takes two bytes after the tag, but
        /// any negative value takes ten, because the int is sign-extended to 64 bits first.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private int _level;
        [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _level_limit;
        [ProtoMember(3, IsRequired = true, Name = @"level_limit", DataFormat = DataFormat.TwosComplement)]
        public int level_limit
        {
            get { return _level_limit; }
            set { _level_limit = value; }
        }

        /// <summary>
        /// Like every member of this class, it is stored and sent as given, and no code here
        /// relates it to level, level_limit or role_level_limit.
        /// </summary>
        private int _need_skill_point;
        [ProtoMember(4, IsRequired = true, Name = @"need_skill_point", DataFormat = DataFormat.TwosComplement)]
        public int need_skill_point
        {
            get { return _need_skill_point; }
            set { _need_skill_point = value; }
        }

        private int _role_level_limit;
        [ProtoMember(5, IsRequired = true, Name = @"role_level_limit", DataFormat = DataFormat.TwosComplement)]
        public int role_level_limit
        {
            get { return _role_level_limit; }
            set { _role_level_limit = value; }
        }

        /// <summary>
        /// Holds fields whose numbers this contract does not declare, so data from a wider schema
        /// is kept and written back out. It stays null until protobuf-net asks for it with
        /// createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Implemented explicitly, so it is reachable only through IExtensible.
        /// Extensible.GetExtensionObject creates the store on demand when createIfMissing is true
        /// and can return null otherwise.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"role_skill_info")]
    [Serializable]
    public class role_skill_info : IExtensible
    {
        private int _role_idx;
        [ProtoMember(1, IsRequired = true, Name = @"role_idx", DataFormat = DataFormat.TwosComplement)]
        public int role_idx
        {
            get { return _role_idx; }
            set { _role_idx = value; }
        }

        /// <summary>
        /// Getter-only over a readonly list: protobuf-net fills it by appending through the getter,
        /// so it is never null. An empty list writes nothing for field 2 and reads back empty.
        /// </summary>
        private readonly System.Collections.Generic.List<skill_info> _active_skills = new System.Collections.Generic.List<skill_info>();
        [ProtoMember(2, Name = @"active_skills", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<skill_info> active_skills
        {
            get { return _active_skills; }
        }

        /// <summary>
        /// Same list rules as active_skills. Merging data into an instance that already holds
        /// entries appends to them rather than replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<skill_info> _final_skills = new System.Collections.Generic.List<skill_info>();
        [ProtoMember(3, Name = @"final_skills", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<skill_info> final_skills
        {
            get { return _final_skills; }
        }

        private readonly System.Collections.Generic.List<skill_info> _passive_skills = new System.Collections.Generic.List<skill_info>();
        [ProtoMember(4, Name = @"passive_skills", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<skill_info> passive_skills
        {
            get { return _passive_skills; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"s2c_main_role_skill_info")]
    [Serializable]
    public class s2c_main_role_skill_info : IExtensible
    {
        /// <summary>
        /// Sent as a length-prefixed sub-message under field 1, so its own fields are encoded by
        /// role_skill_info's contract.
        /// </summary>
        private role_skill_info _main_role_skill_info;
        [ProtoMember(1, IsRequired = true, Name = @"main_role_skill_info", DataFormat = DataFormat.Default)]
        public role_skill_info main_role_skill_info
        {
            get { return _main_role_skill_info; }
            set { _main_role_skill_info = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"s2c_reset_main_role_skill_info")]
    [Serializable]
    public class s2c_reset_main_role_skill_info : IExtensible
    {
        /// <summary>
        /// The enum travels as its underlying int varint, so both sides must agree on its numeric
        /// values, not its member names.
        /// </summary>
        private ESkillUpgradeResult _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public ESkillUpgradeResult result
        {
            get { return _result; }
            set { _result = value; }
        }

        private role_skill_info _main_role_skill_info;
        [ProtoMember(2, IsRequired = true, Name = @"main_role_skill_info", DataFormat = DataFormat.Default)]
        public role_skill_info main_role_skill_info
        {
            get { return _main_role_skill_info; }
            set { _main_role_skill_info = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"operated_skill_info")]
    [Serializable]
    public class operated_skill_info : IExtensible
    {
        /// <summary>
        /// Together with SkillID, this makes one entry in c2s_operate_main_role_skill's list.
        /// </summary>
        private ESkillOperateType _OperateType;
        [ProtoMember(1, IsRequired = true, Name = @"OperateType", DataFormat = DataFormat.TwosComplement)]
        public ESkillOperateType OperateType
        {
            get { return _OperateType; }
            set { _OperateType = value; }
        }

        private int _SkillID;
        [ProtoMember(2, IsRequired = true, Name = @"SkillID", DataFormat = DataFormat.TwosComplement)]
        public int SkillID
        {
            get { return _SkillID; }
            set { _SkillID = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"c2s_operate_main_role_skill")]
    [Serializable]
    public class c2s_operate_main_role_skill : IExtensible
    {
        /// <summary>
        /// Each entry pairs one operation with one skill id. Entries keep their list order through
        /// serialization, and an empty list sends no bytes.
        /// </summary>
        private readonly System.Collections.Generic.List<operated_skill_info> _SkillOperateList = new System.Collections.Generic.List<operated_skill_info>();
        [ProtoMember(1, Name = @"SkillOperateList", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<operated_skill_info> SkillOperateList
        {
            get { return _SkillOperateList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"s2c_operate_main_role_skill")]
    [Serializable]
    public class s2c_operate_main_role_skill : IExtensible
    {
        /// <summary>
        /// Carries only the result code and no skill data, unlike s2c_reset_main_role_skill_info,
        /// which adds a role_skill_info.
        /// </summary>
        private ESkillUpgradeResult _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public ESkillUpgradeResult result
        {
            get { return _result; }
            set { _result = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    [ProtoContract(Name = @"C2S_GetMainRoleSkillInfo")]
    [Serializable]
    public class C2S_GetMainRoleSkillInfo : IExtensible
    {
        /// <summary>
        /// Declares no fields, so an instance serializes to zero bytes unless its extension store
        /// holds unknown fields.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    [ProtoContract(Name = @"C2S_ResetMainRoleSkill")]
    [Serializable]
    public class C2S_ResetMainRoleSkill : IExtensible
    {
        /// <summary>
        /// Also has an empty body, so only the message type itself tells it apart from
        /// C2S_GetMainRoleSkillInfo.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
