/*
 * Declares protobuf-net contracts for pet skills. pet_skill_info carries one skill's id, level and
 * pet level limit. s2c_pet_skill_info holds an EPetSkillInfoResult and a role index with active
 * and passive lists of those entries, and c2s_pet_skill_info holds only a role index. The role
 * index is a required varint in both classes, numbered 2 in the list-bearing class and 1 in the
 * other, and each class keeps unknown fields in its own extension object.
 */
using System;
using ProtoBuf;

namespace rpc
{
    [ProtoContract(Name = @"pet_skill_info")]
    [Serializable]
    public class pet_skill_info : IExtensible
    {
        /// <summary>
        /// All three fields are required varints, so a skill with level 0 still writes its level
        /// field.
        /// </summary>
        private int _skill_id;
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

        private int _pet_level_limit;
        [ProtoMember(3, IsRequired = true, Name = @"pet_level_limit", DataFormat = DataFormat.TwosComplement)]
        public int pet_level_limit
        {
            get { return _pet_level_limit; }
            set { _pet_level_limit = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"s2c_pet_skill_info")]
    [Serializable]
    public class s2c_pet_skill_info : IExtensible
    {
        /// <summary>
        /// The enum goes out as its numeric value at field 1, ahead of the role index and both
        /// lists.
        /// </summary>
        private EPetSkillInfoResult _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public EPetSkillInfoResult result
        {
            get { return _result; }
            set { _result = value; }
        }

        private int _role_idx;
        [ProtoMember(2, IsRequired = true, Name = @"role_idx", DataFormat = DataFormat.TwosComplement)]
        public int role_idx
        {
            get { return _role_idx; }
            set { _role_idx = value; }
        }

        /// <summary>
        /// A readonly list that protobuf-net fills by appending during reads. It is never null, and
        /// an empty list sends no bytes for field 3.
        /// </summary>
        private readonly System.Collections.Generic.List<pet_skill_info> _active_skills = new System.Collections.Generic.List<pet_skill_info>();
        [ProtoMember(3, Name = @"active_skills", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<pet_skill_info> active_skills
        {
            get { return _active_skills; }
        }

        /// <summary>
        /// Filled the same way as active_skills but under field 4, so the two lists stay separate
        /// on the wire even though they share one element type.
        /// </summary>
        private readonly System.Collections.Generic.List<pet_skill_info> _passive_skills = new System.Collections.Generic.List<pet_skill_info>();
        [ProtoMember(4, Name = @"passive_skills", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<pet_skill_info> passive_skills
        {
            get { return _passive_skills; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"c2s_pet_skill_info")]
    [Serializable]
    public class c2s_pet_skill_info : IExtensible
    {
        /// <summary>
        /// Because the field is required, a role_idx of 0 is still written as the bytes 0x08 0x00.
        /// A negative index costs ten bytes as a TwosComplement varint.
        /// </summary>
        private int _role_idx;
        [ProtoMember(1, IsRequired = true, Name = @"role_idx", DataFormat = DataFormat.TwosComplement)]
        public int role_idx
        {
            get { return _role_idx; }
            set { _role_idx = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
