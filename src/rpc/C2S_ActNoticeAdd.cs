/*
 * Request message carrying the content of a new notice in eight required fields under tags 2 to 9,
 * the same as the update request and the notice item. It has no tag 1, since no id is sent. The
 * property at tag 8 is named sConten here. Only tag numbers and formats reach the binary encoding,
 * so it reads and writes the same bytes as sContent elsewhere.
 */
using System;
using ProtoBuf;

namespace rpc
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_ActNoticeAdd")]
	public partial class C2S_ActNoticeAdd : global::ProtoBuf.IExtensible
	{
		public C2S_ActNoticeAdd() {}
		
		private int _mStartTime;
		/// <summary>
		/// Numbering starts at tag 2. Each field here has the same tag and format as in
		/// ActivityNoticeItem and C2S_ActNoticeUpdate.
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
		/// <summary>
		/// Sent as a length-prefixed UTF-8 string. Because it is required, an empty string is still
		/// written as the tag plus a zero length.
		/// </summary>
		private string _sConten;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"sConten", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sConten
		{
			get { return _sConten; }
			set { _sConten = value; }
		}
		private bool _bStatus;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"bStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bStatus
		{
			get { return _bStatus; }
			set { _bStatus = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
