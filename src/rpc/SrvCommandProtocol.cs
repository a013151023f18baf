/*
 * Defines the protobuf-net message contracts for society partner and room actions:
 * client-to-server (C2S) requests, matching server-to-client (S2C) replies, and S2C notices about
 * members, message boards, requests, partners and society info. Each class only holds data;
 * protobuf-net reads the ProtoMember field numbers and DataFormat settings to encode and decode
 * it. Requests and replies share a suffix, as with C2S_SocietyPublishPartner and
 * S2C_SocietyPublishPartner. Every class implements IExtensible, so fields that the receiving side
 * does not know are kept and written back out when the object is re-encoded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace rpc
{
	/// <summary>
	/// The ProtoContract Name is used for schema naming, while the wire format identifies members
	/// only by their ProtoMember numbers. Renaming a class or property keeps old payloads readable,
	/// but renumbering a member breaks compatibility with the other side.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_SocietyReceivePartner")]
	public class C2S_SocietyReceivePartner : IExtensible
	{
		
		private long _mPartnerGuid;
		/// <summary>
		/// IsRequired = true makes protobuf-net write the field even when it holds the default, so
		/// a zero guid is still sent explicitly. TwosComplement encodes a long as a plain varint:
		/// small positive values take a few bytes, but any negative value takes ten.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"mPartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long mPartnerGuid
		{
			get { return _mPartnerGuid; }
			set { _mPartnerGuid = value; }
		}
		/// <summary>
		/// Holds the unknown-field buffer that Extensible manages. It stays null until protobuf-net
		/// meets a field number this class does not declare, or until a caller asks for it with
		/// createIfMissing set to true.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reached only through an IExtensible reference.
		/// Extensible.GetExtensionObject fills the field lazily through the ref argument, and each
		/// message instance keeps its own buffer.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyReceivePartner")]
	public class S2C_SocietyReceivePartner : IExtensible
	{
		
		/// <summary>
		/// Plain int carried with TwosComplement varint encoding, the same as every mRst in this
		/// file. This class does not define what any value of it means.
		/// </summary>
		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request and reply both carry mGuid as field 1 or 2, so a handler can match a reply to the
	/// guid it asked about without keeping extra state.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_SocietyResetRoomNeedGem")]
	public class C2S_SocietyResetRoomNeedGem : IExtensible
	{
		
		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyResetRoomNeedGem")]
	public class S2C_SocietyResetRoomNeedGem : IExtensible
	{
		
		/// <summary>
		/// mRst sits at field 1 here and mGuid and mMoney follow it at fields 2 and 3, which is the
		/// reverse of the numbering in the C2S request. Handlers must read by property name and
		/// never by position.
		/// </summary>
		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}
		private long _mGuid;
		[ProtoMember(2, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}
		/// <summary>
		/// Sent as an int varint. With IsRequired set, a zero amount is still written, so the
		/// receiver always finds field 3 in the payload.
		/// </summary>
		private int _mMoney;
		[ProtoMember(3, IsRequired = true, Name=@"mMoney", DataFormat = DataFormat.TwosComplement)]
		public int mMoney
		{
			get { return _mMoney; }
			set { _mMoney = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same single mGuid member as C2S_SocietyResetRoomNeedGem, so identical values encode
	/// to identical bytes. Only the type the receiver decodes into tells the two requests apart.
	/// </summary>
	[Serializable, ProtoContract(Name=@"C2S_SocietyResetRoom")]
	public class C2S_SocietyResetRoom : IExtensible
	{
		
		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyResetRoom")]
	public class S2C_SocietyResetRoom : IExtensible
	{
		
		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}
		/// <summary>
		/// Echoes a guid beside mRst, following the same layout as S2C_SocietyResetRoomNeedGem
		/// without its mMoney field.
		/// </summary>
		private long _mGuid;
		[ProtoMember(2, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeExist")]
	public class S2C_SocietyNoticeExist : IExtensible
	{
		
		private long _mGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mGuid", DataFormat = DataFormat.TwosComplement)]
		public long mGuid
		{
			get { return _mGuid; }
			set { _mGuid = value; }
		}
		/// <summary>
		/// A bool with DataFormat.Default is written as a varint of 0 or 1. IsRequired makes
		/// protobuf-net write false explicitly.
		/// </summary>
		private bool _mByChairMan;
		[ProtoMember(2, IsRequired = true, Name=@"mByChairMan", DataFormat = DataFormat.Default)]
		public bool mByChairMan
		{
			get { return _mByChairMan; }
			set { _mByChairMan = value; }
		}
		/// <summary>
		/// mCurNum and mMemMax are separate ints with nothing here tying one to the other. Any rule
		/// such as mCurNum not exceeding mMemMax has to be kept by the sender.
		/// </summary>
		private int _mCurNum;
		[ProtoMember(3, IsRequired = true, Name=@"mCurNum", DataFormat = DataFormat.TwosComplement)]
		public int mCurNum
		{
			get { return _mCurNum; }
			set { _mCurNum = value; }
		}
		private int _mMemMax;
		[ProtoMember(4, IsRequired = true, Name=@"mMemMax", DataFormat = DataFormat.TwosComplement)]
		public int mMemMax
		{
			get { return _mMemMax; }
			set { _mMemMax = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeAddMember")]
	public class S2C_SocietyNoticeAddMember : IExtensible
	{
		/// <summary>
		/// The repeated field is read-only and created with the object, so SocietyMember is never
		/// null. protobuf-net appends decoded items to it, and an empty list writes no bytes at
		/// all. Decoding into an instance that already has items therefore merges the new items
		/// with the old ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Society_Member> _SocietyMember = new global::System.Collections.Generic.List<Society_Member>();
		[ProtoMember(1, Name=@"SocietyMember", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<Society_Member> SocietyMember => _SocietyMember;
		
		/// <summary>
		/// The counts at fields 2 and 3 are sent separately from the member list at field 1. No
		/// code here checks the counts against the list length.
		/// </summary>
		private int _mCurNum;
		[ProtoMember(2, IsRequired = true, Name=@"mCurNum", DataFormat = DataFormat.TwosComplement)]
		public int mCurNum
		{
			get { return _mCurNum; }
			set { _mCurNum = value; }
		}
		private int _mMemMax;
		[ProtoMember(3, IsRequired = true, Name=@"mMemMax", DataFormat = DataFormat.TwosComplement)]
		public int mMemMax
		{
			get { return _mMemMax; }
			set { _mMemMax = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeMemberInfo")]
	public class S2C_SocietyNoticeMemberInfo : IExtensible
	{
		/// <summary>
		/// Holds only the member list. A notice with no members encodes to an empty payload, plus
		/// any extension fields that were kept.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Society_Member> _SocietyMember = new global::System.Collections.Generic.List<Society_Member>();
		[ProtoMember(1, Name=@"SocietyMember", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<Society_Member> SocietyMember => _SocietyMember;
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeBoardAddMsg")]
	public class S2C_SocietyNoticeBoardAddMsg : IExtensible
	{
		
		/// <summary>
		/// Nested message written length-delimited as field 1. A decoded instance gets a new
		/// Society_MsgBoard only when field 1 is present, so the property can still be null if the
		/// payload omits it.
		/// </summary>
		private Society_MsgBoard _SocietyMsgBoard;
		[ProtoMember(1, IsRequired = true, Name=@"SocietyMsgBoard", DataFormat = DataFormat.Default)]
		public Society_MsgBoard SocietyMsgBoard
		{
			get { return _SocietyMsgBoard; }
			set { _SocietyMsgBoard = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeAddMemberMsg")]
	public class S2C_SocietyNoticeAddMemberMsg : IExtensible
	{
		
		/// <summary>
		/// The property is named Guid, the same as the System.Guid type. Inside this class that
		/// name refers to the property, so code here that needs the struct must write System.Guid.
		/// </summary>
		private long _Guid;
		[ProtoMember(1, IsRequired = true, Name=@"Guid", DataFormat = DataFormat.TwosComplement)]
		public long Guid
		{
			get { return _Guid; }
			set { _Guid = value; }
		}
		/// <summary>
		/// Nested contract type, encoded as a length-delimited sub-message, like the other
		/// class-typed members in this file.
		/// </summary>
		private SocietyMemberMsg _memberMsg;
		[ProtoMember(2, IsRequired = true, Name=@"memberMsg", DataFormat = DataFormat.Default)]
		public SocietyMemberMsg memberMsg
		{
			get { return _memberMsg; }
			set { _memberMsg = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeDelPartner")]
	public class S2C_SocietyNoticeDelPartner : IExtensible
	{
		/// <summary>
		/// A list of longs with no IsPacked option, so protobuf-net writes each guid as its own
		/// tagged field-1 varint and does not use packed encoding. The getter returns the same live
		/// list each time.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _llGuid = new global::System.Collections.Generic.List<long>();
		[ProtoMember(1, Name=@"llGuid", DataFormat = DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> llGuid => _llGuid;
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeAddPartner")]
	public class S2C_SocietyNoticeAddPartner : IExtensible
	{
		
		/// <summary>
		/// Field 1 is a single guid sent next to the partner list at field 2. The list may hold any
		/// number of entries, including none.
		/// </summary>
		private long _PublishGuid;
		[ProtoMember(1, IsRequired = true, Name=@"PublishGuid", DataFormat = DataFormat.TwosComplement)]
		public long PublishGuid
		{
			get { return _PublishGuid; }
			set { _PublishGuid = value; }
		}
		private readonly global::System.Collections.Generic.List<Society_Partner> _data = new global::System.Collections.Generic.List<Society_Partner>();
		[ProtoMember(2, Name=@"data", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<Society_Partner> data => _data;
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// S2C_SocietyNoticeCallBackPartner and S2C_SocietyNoticeCallBackPartner1 have the same single
	/// field, number and format. Equal values produce byte-identical payloads, so the message type
	/// has to be chosen before decoding.
	/// </summary>
	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeCallBackPartner")]
	public class S2C_SocietyNoticeCallBackPartner : IExtensible
	{
		
		private long _PartnerGuid;
		[ProtoMember(1, IsRequired = true, Name=@"PartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long PartnerGuid
		{
			get { return _PartnerGuid; }
			set { _PartnerGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeCallBackPartner1")]
	public class S2C_SocietyNoticeCallBackPartner1 : IExtensible
	{
		
		/// <summary>
		/// Same layout as the member of the class above it: field 1, long, TwosComplement, always
		/// written.
		/// </summary>
		private long _PartnerGuid;
		[ProtoMember(1, IsRequired = true, Name=@"PartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long PartnerGuid
		{
			get { return _PartnerGuid; }
			set { _PartnerGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeUpdate")]
	public class S2C_SocietyNoticeUpdate : IExtensible
	{
		
		/// <summary>
		/// Carries a full Society_BaseInfo as one nested message. The receiver gets the whole
		/// object, not individual changed fields.
		/// </summary>
		private Society_BaseInfo _mSocietyInfo;
		[ProtoMember(1, IsRequired = true, Name=@"mSocietyInfo", DataFormat = DataFormat.Default)]
		public Society_BaseInfo mSocietyInfo
		{
			get { return _mSocietyInfo; }
			set { _mSocietyInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeRequest")]
	public class S2C_SocietyNoticeRequest : IExtensible
	{
		
		/// <summary>
		/// Nested Society_Request sent length-delimited as field 1.
		/// </summary>
		private Society_Request _SocietyRequest;
		[ProtoMember(1, IsRequired = true, Name=@"SocietyRequest", DataFormat = DataFormat.Default)]
		public Society_Request SocietyRequest
		{
			get { return _SocietyRequest; }
			set { _SocietyRequest = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticeHaveRequest")]
	public class S2C_SocietyNoticeHaveRequest : IExtensible
	{
		
		/// <summary>
		/// A single bool. Because it is always written, a false value still produces a two-byte
		/// payload and not an empty one.
		/// </summary>
		private bool _mRequest;
		[ProtoMember(1, IsRequired = true, Name=@"mRequest", DataFormat = DataFormat.Default)]
		public bool mRequest
		{
			get { return _mRequest; }
			set { _mRequest = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"C2S_SocietyGetSocietyPartner")]
	public class C2S_SocietyGetSocietyPartner : IExtensible
	{
		
		/// <summary>
		/// No ProtoMember fields. An instance encodes to zero bytes unless it carries kept
		/// extension data, and the message type alone identifies the request.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyGetSocietyPartner")]
	public class S2C_SocietyGetSocietyPartner : IExtensible
	{
		
		/// <summary>
		/// number is a separate int from the data list. Nothing here makes it equal data.Count.
		/// </summary>
		private int _number;
		[ProtoMember(1, IsRequired = true, Name=@"number", DataFormat = DataFormat.TwosComplement)]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}
		/// <summary>
		/// Like the other repeated members, this list is created with the object, is read-only, and
		/// is appended to on decode.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Society_Partner> _data = new global::System.Collections.Generic.List<Society_Partner>();
		[ProtoMember(2, Name=@"data", DataFormat = DataFormat.Default)]
		public global::System.Collections.Generic.List<Society_Partner> data => _data;
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"C2S_SocietyPublishPartner")]
	public class C2S_SocietyPublishPartner : IExtensible
	{
		
		/// <summary>
		/// Single guid request with the same layout as C2S_SocietyReceivePartner,
		/// C2S_SocietyPowerBackPartner and C2S_SocietyPublishPartnerBackOld.
		/// </summary>
		private long _mPartnerGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mPartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long mPartnerGuid
		{
			get { return _mPartnerGuid; }
			set { _mPartnerGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyPublishPartner")]
	public class S2C_SocietyPublishPartner : IExtensible
	{
		
		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}
		private long _mPartnerGuid;
		[ProtoMember(2, IsRequired = true, Name=@"mPartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long mPartnerGuid
		{
			get { return _mPartnerGuid; }
			set { _mPartnerGuid = value; }
		}
		private long _mOldPartnerGuid;
		/// <summary>
		/// Optional and tagged DefaultValue(0L), so protobuf-net leaves the field out when it is 0.
		/// When it is absent, decoding leaves it at 0. A receiver therefore cannot tell a sent 0
		/// from an omitted field; for example, mOldPartnerGuid = 0 and an older sender lacking
		/// field 3 decode to the same object.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"mOldPartnerGuid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long mOldPartnerGuid
		{
			get { return _mOldPartnerGuid; }
			set { _mOldPartnerGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"C2S_SocietyPowerBackPartner")]
	public class C2S_SocietyPowerBackPartner : IExtensible
	{
		
		/// <summary>
		/// Same shape as C2S_SocietyPublishPartner, so only the chosen message type separates the
		/// two requests.
		/// </summary>
		private long _mPartnerGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mPartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long mPartnerGuid
		{
			get { return _mPartnerGuid; }
			set { _mPartnerGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyPowerBackPartner")]
	public class S2C_SocietyPowerBackPartner : IExtensible
	{
		
		/// <summary>
		/// The reply carries only mRst and does not echo mPartnerGuid, unlike
		/// S2C_SocietyPublishPartner. A caller that needs the guid must keep it from its own
		/// request.
		/// </summary>
		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"C2S_SocietyPublishPartnerBackOld")]
	public class C2S_SocietyPublishPartnerBackOld : IExtensible
	{
		
		/// <summary>
		/// Field 1 guid, always written, with the same encoding as the other partner requests.
		/// </summary>
		private long _mPartnerGuid;
		[ProtoMember(1, IsRequired = true, Name=@"mPartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long mPartnerGuid
		{
			get { return _mPartnerGuid; }
			set { _mPartnerGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyPublishPartnerBackOld")]
	public class S2C_SocietyPublishPartnerBackOld : IExtensible
	{
		
		/// <summary>
		/// Same three fields, numbers and options as S2C_SocietyPublishPartner, so their payloads
		/// cannot be told apart without knowing the message type.
		/// </summary>
		private int _mRst;
		[ProtoMember(1, IsRequired = true, Name=@"mRst", DataFormat = DataFormat.TwosComplement)]
		public int mRst
		{
			get { return _mRst; }
			set { _mRst = value; }
		}
		private long _mPartnerGuid;
		[ProtoMember(2, IsRequired = true, Name=@"mPartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long mPartnerGuid
		{
			get { return _mPartnerGuid; }
			set { _mPartnerGuid = value; }
		}
		private long _mOldPartnerGuid;
		/// <summary>
		/// Like the publish reply, 0 is both the default and the value meaning absent, so the field
		/// is omitted on the wire whenever it is 0.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"mOldPartnerGuid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long mOldPartnerGuid
		{
			get { return _mOldPartnerGuid; }
			set { _mOldPartnerGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"S2C_SocietyNoticePartnerSocietyChange")]
	public class S2C_SocietyNoticePartnerSocietyChange : IExtensible
	{
		
		/// <summary>
		/// Both guids are required longs. A payload with PartnerGuid = 5 and SocietyGuid = 0 still
		/// writes field 2 as a zero varint.
		/// </summary>
		private long _PartnerGuid;
		[ProtoMember(1, IsRequired = true, Name=@"PartnerGuid", DataFormat = DataFormat.TwosComplement)]
		public long PartnerGuid
		{
			get { return _PartnerGuid; }
			set { _PartnerGuid = value; }
		}
		private long _SocietyGuid;
		[ProtoMember(2, IsRequired = true, Name=@"SocietyGuid", DataFormat = DataFormat.TwosComplement)]
		public long SocietyGuid
		{
			get { return _SocietyGuid; }
			set { _SocietyGuid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
