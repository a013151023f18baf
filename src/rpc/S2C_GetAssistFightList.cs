/*
 * Carries four required ints followed by two repeated lists, one of PlayerFriendInfo entries and
 * one of Society_Partner entries. The ints are written even when zero. The lists are readonly,
 * created empty with the object and filled through their getters, and each element goes out as a
 * separate length-delimited entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace rpc
{
	[ProtoContract(Name = "S2C_GetAssistFightList")]
	[Serializable]
	public class S2C_GetAssistFightList : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// The counts travel as independent fields. Nothing here checks that mFriendNum or
		/// mOnlineFriendNum stays within mMaxFriendNum, or that either matches mFriendList.Count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "mMaxFriendNum", DataFormat = DataFormat.TwosComplement)]
		public int mMaxFriendNum
		{
			get
			{
				return this._mMaxFriendNum;
			}
			set
			{
				this._mMaxFriendNum = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "mOnlineFriendNum", DataFormat = DataFormat.TwosComplement)]
		public int mOnlineFriendNum
		{
			get
			{
				return this._mOnlineFriendNum;
			}
			set
			{
				this._mOnlineFriendNum = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "mFriendNum", DataFormat = DataFormat.TwosComplement)]
		public int mFriendNum
		{
			get
			{
				return this._mFriendNum;
			}
			set
			{
				this._mFriendNum = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "mNowTime", DataFormat = DataFormat.TwosComplement)]
		public int mNowTime
		{
			get
			{
				return this._mNowTime;
			}
			set
			{
				this._mNowTime = value;
			}
		}

		/// <summary>
		/// Each PlayerFriendInfo is written as its own field 5 entry, so three friends yield three
		/// entries and an empty list writes none.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name = "mFriendList", DataFormat = DataFormat.Default)]
		public List<PlayerFriendInfo> mFriendList
		{
			get
			{
				return this._mFriendList;
			}
		}

		[global::ProtoBuf.ProtoMember(6, Name = "data", DataFormat = DataFormat.Default)]
		public List<Society_Partner> data
		{
			get
			{
				return this._data;
			}
		}

		private int _mMaxFriendNum;

		private int _mOnlineFriendNum;

		private int _mFriendNum;

		private int _mNowTime;

		private readonly List<PlayerFriendInfo> _mFriendList = new List<PlayerFriendInfo>();

		private readonly List<Society_Partner> _data = new List<Society_Partner>();

		private IExtension extensionObject;
	}
}
