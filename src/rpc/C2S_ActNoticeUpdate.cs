/*
 * Request message carrying a whole notice: an id at tag 1 and eight content fields at tags 2 to 9.
 * All are required, so every one is written on every send. Its layout matches ActivityNoticeItem
 * tag for tag with identical formats, so bytes written from one can be read as the other. A sender
 * must fill every field, because an unset int goes out as zero and an unset bool as false instead
 * of being left off.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_ActNoticeUpdate")]
	public partial class C2S_ActNoticeUpdate : global::ProtoBuf.IExtensible
	{
		public C2S_ActNoticeUpdate() {}
		
		private int _mId;
		/// <summary>
		/// Id of the notice being changed. C2S_ActNoticeAdd has no tag 1 at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mId
		{
			get { return _mId; }
			set { _mId = value; }
		}
		private int _mStartTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mStartTime
		{
			get { return _mStartTime; }
			set { _mStartTime = value; }
		}
		private int _mEndTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mEndTime
		{
			get { return _mEndTime; }
			set { _mEndTime = value; }
		}
		private int _mTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"mTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mTime
		{
			get { return _mTime; }
			set { _mTime = value; }
		}
		private int _mNum;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"mNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mNum
		{
			get { return _mNum; }
			set { _mNum = value; }
		}
		private int _mSpaceTime;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"mSpaceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mSpaceTime
		{
			get { return _mSpaceTime; }
			set { _mSpaceTime = value; }
		}
		private int _mChannel;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"mChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mChannel
		{
			get { return _mChannel; }
			set { _mChannel = value; }
		}
		private string _sContent;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"sContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sContent
		{
			get { return _sContent; }
			set { _sContent = value; }
		}
		private bool _bStatus;
		/// <summary>
		/// A bool goes out as a varint of 0 or 1. Because it is required, false is still written,
		/// as the bytes 48 00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"bStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bStatus
		{
			get { return _bStatus; }
			set { _bStatus = value; }
		}
		/// <summary>
		/// Unknown tags from incoming bytes are stored here and written back when the message is
		/// serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
