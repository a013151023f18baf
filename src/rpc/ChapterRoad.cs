/*
 * Declares protobuf-net contracts for chapter progress. ChapterInfo pairs a required chapter id
 * with an optional level id. WorldMapInfo holds one main ChapterInfo, a list of further
 * ChapterInfo entries and an optional end flag, while UpdateWorldMapInfo carries a single
 * ChapterInfo with the same flag. The optional members use DefaultValue, so their default values
 * are left off the wire and restored from the field initializers on read.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace rpc
{
    [ProtoContract(Name = @"ChapterInfo")]
    [Serializable]
    public class ChapterInfo : IExtensible
    {
        private int _chapter_id;
        [ProtoMember(1, IsRequired = true, Name = @"chapter_id", DataFormat = DataFormat.TwosComplement)]
        public int chapter_id
        {
            get { return _chapter_id; }
            set { _chapter_id = value; }
        }

        /// <summary>
        /// A level_id of 0 is not written and reads back as 0 from the initializer. A level_id of 5
        /// costs the two bytes 0x10 0x05.
        /// </summary>
        private int _level_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"level_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    [ProtoContract(Name = @"WorldMapInfo")]
    [Serializable]
    public class WorldMapInfo : IExtensible
    {
        /// <summary>
        /// Required and sent as a length-prefixed ChapterInfo under field 1, separate from the
        /// chapters list.
        /// </summary>
        private ChapterInfo _chapter_main;
        [ProtoMember(1, IsRequired = true, Name = @"chapter_main", DataFormat = DataFormat.Default)]
        public ChapterInfo chapter_main
        {
            get { return _chapter_main; }
            set { _chapter_main = value; }
        }

        /// <summary>
        /// A readonly list appended to on read, so it is never null, and an empty list writes
        /// nothing for field 2.
        /// </summary>
        private readonly System.Collections.Generic.List<ChapterInfo> _chapters = new System.Collections.Generic.List<ChapterInfo>();
        [ProtoMember(2, Name = @"chapters", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ChapterInfo> chapters
        {
            get { return _chapters; }
        }

        /// <summary>
        /// A false value is omitted and a missing field reads back false, so the receiver cannot
        /// tell the two apart.
        /// </summary>
        private bool _mainChapterEnd = default(bool);
        [ProtoMember(3, IsRequired = false, Name = @"mainChapterEnd", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
        public bool mainChapterEnd
        {
            get { return _mainChapterEnd; }
            set { _mainChapterEnd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"UpdateWorldMapInfo")]
    [Serializable]
    public class UpdateWorldMapInfo : IExtensible
    {
        private ChapterInfo _chapter;
        [ProtoMember(1, IsRequired = true, Name = @"chapter", DataFormat = DataFormat.Default)]
        public ChapterInfo chapter
        {
            get { return _chapter; }
            set { _chapter = value; }
        }

        /// <summary>
        /// Same default-omission rule as in WorldMapInfo, here at field 2 after the single chapter.
        /// </summary>
        private bool _mainChapterEnd = default(bool);
        [ProtoMember(2, IsRequired = false, Name = @"mainChapterEnd", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
        public bool mainChapterEnd
        {
            get { return _mainChapterEnd; }
            set { _mainChapterEnd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
