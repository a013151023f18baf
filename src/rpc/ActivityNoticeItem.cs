/*
 * Holds one notice entry as a protobuf-net message: nine required fields under tags 1 to 9 (an id,
 * six ints, a string body and a flag), plus a store for unknown fields. Instances arrive inside
 * the noticeItem list of S2C_ActNoticeGetItems. The deserializer builds each one through the empty
 * constructor and fills its properties by tag. Tags 2 to 9 have the same numbers and formats as in
 * C2S_ActNoticeUpdate and C2S_ActNoticeAdd, so those fields encode identically across all three.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityNoticeItem")]
	public partial class ActivityNoticeItem : global::ProtoBuf.IExtensible
	{
		public ActivityNoticeItem() {}
		
		private int _mId;
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it is zero, so tag 1 is always
		/// present in the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mId
		{
			get { return _mId; }
			set { _mId = value; }
		}
		private int _mStartTime;
		/// <summary>
		/// TwosComplement is plain varint encoding: small non-negative values take one or two
		/// bytes, but a negative value is sign-extended and costs ten bytes.
		/// </summary>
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
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"bStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bStatus
		{
			get { return _bStatus; }
			set { _bStatus = value; }
		}
		/// <summary>
		/// Keeps fields whose tags this class does not declare, so a message that is read and then
		/// written again still carries them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
