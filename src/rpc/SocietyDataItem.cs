/*
 * Defines the protobuf-net contracts for society persistence messages, each a plain data holder
 * whose numbered members set the wire layout. S2D_SocietySaveData carries full records per
 * category along with a SocietyDelData of id lists. D2S_SocietySaveData reuses field numbers 2–10
 * but with id lists instead of records. The smaller S2D_ types carry either a ServerId and Guid
 * pair or one list of records at field 1. Society_BaseInfo and SocietyMemberMsg are standalone
 * summaries. No type holds logic beyond field storage and the shared IExtensible hook.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.ComponentModel;

namespace rpc
{
    
  
  /// <summary>
  /// Groups seven independent long lists, one per society category, at field numbers 1–7. It has no
  /// ServerId of its own; it travels as the delData member of S2D_SocietySaveData. An object whose
  /// lists are all empty serializes to zero bytes, because empty repeated fields write nothing.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SocietyDelData")]
  public class SocietyDelData : IExtensible
  {
    /// <summary>
    /// Holds any fields the reader did not recognise, so re-serializing keeps them instead of
    /// dropping them. It stays null until Extensible.GetExtensionObject is called with
    /// createIfMissing true, which is why it is passed by ref. Every class below repeats this
    /// member for the same reason.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    public SocietyDelData() {}
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through IExtensible, which is how
    /// protobuf-net reaches it. Code holding the concrete type does not see it.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
      
    /// <summary>
    /// Lists are readonly and exposed through getters only, so they are never null. On
    /// deserialization protobuf-net adds decoded elements to the existing instance. Merging into an
    /// object that already holds ids therefore appends rather than replaces, and a reused instance
    /// must be cleared first.
    /// </summary>
    private readonly System.Collections.Generic.List<long> _SocietDataGuid = new System.Collections.Generic.List<long>();
    /// <summary>
    /// TwosComplement on a long is the plain varint encoding. A non-negative id such as 300 costs
    /// two bytes, but any negative id costs ten. No IsPacked is set, so each element is written
    /// with its own tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"SocietDataGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietDataGuid
    {
      get { return _SocietDataGuid; }
    }
  
      
    /// <summary>
    /// Field 2 matches by category the SocietyMember records at field 3 of S2D_SocietySaveData. The
    /// two numberings differ, because there field 1 is ServerId.
    /// </summary>
    private readonly System.Collections.Generic.List<long> _SocietyMemberGuid = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name=@"SocietyMemberGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyMemberGuid
    {
      get { return _SocietyMemberGuid; }
    }
  
      
    private readonly System.Collections.Generic.List<long> _SocietyMsgBoardGuid = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"SocietyMsgBoardGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyMsgBoardGuid
    {
      get { return _SocietyMsgBoardGuid; }
    }
  
      
    /// <summary>
    /// Each list is read and written on its own; nothing here checks that an id appears in only one
    /// list or only once within a list.
    /// </summary>
    private readonly System.Collections.Generic.List<long> _SocietyRequestGuid = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(4, Name=@"SocietyRequestGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyRequestGuid
    {
      get { return _SocietyRequestGuid; }
    }
  
      
    private readonly System.Collections.Generic.List<long> _SocietyPartnerGuid = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(5, Name=@"SocietyPartnerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyPartnerGuid
    {
      get { return _SocietyPartnerGuid; }
    }
  
      
    private readonly System.Collections.Generic.List<long> _SocietyPartnerRoomGuid = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(6, Name=@"SocietyPartnerRoomGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyPartnerRoomGuid
    {
      get { return _SocietyPartnerRoomGuid; }
    }
  
      
    /// <summary>
    /// Field 7 is the highest number used in this contract. A new category must take an unused
    /// number so older readers keep it in the extension object rather than misreading it.
    /// </summary>
    private readonly System.Collections.Generic.List<long> _SocietyPartnerReceiveGuid = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(7, Name=@"SocietyPartnerReceiveGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyPartnerReceiveGuid
    {
      get { return _SocietyPartnerReceiveGuid; }
    }
  
  }

  
  /// <summary>
  /// Bundles a full save: ServerId, nine record lists at fields 2–10, and the deletion lists at
  /// field 11. Each record list holds nested messages, so the element types' own contracts decide
  /// what is written.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietySaveData")]
  public class S2D_SocietySaveData : IExtensible
  {
    public S2D_SocietySaveData() {}
    /// <summary>
    /// IsRequired = true makes protobuf-net write this field even when it is 0. The reader
    /// therefore always receives an explicit value. A fresh instance holds 0 until set.
    /// </summary>
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    /// <summary>
    /// DataFormat.Default on a list of message types writes each element as a separate
    /// length-delimited nested message under tag 2. An empty list adds no bytes.
    /// </summary>
    private readonly System.Collections.Generic.List<SocietyDataItem> _SocietyData = new System.Collections.Generic.List<SocietyDataItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"SocietyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyDataItem> SocietyData
    {
      get { return _SocietyData; }
    }
  
    private readonly System.Collections.Generic.List<SocietyMemberItem> _SocietyMember = new System.Collections.Generic.List<SocietyMemberItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"SocietyMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyMemberItem> SocietyMember
    {
      get { return _SocietyMember; }
    }
  
    private readonly System.Collections.Generic.List<SocietyMsgBoardItem> _SocietyMsgBoard = new System.Collections.Generic.List<SocietyMsgBoardItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"SocietyMsgBoard", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyMsgBoardItem> SocietyMsgBoard
    {
      get { return _SocietyMsgBoard; }
    }
  
    private readonly System.Collections.Generic.List<SocietyRequestItem> _SocietyRequest = new System.Collections.Generic.List<SocietyRequestItem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"SocietyRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyRequestItem> SocietyRequest
    {
      get { return _SocietyRequest; }
    }
  
    /// <summary>
    /// Fields 6 and 7 carry RoleData and ItemData, the same element types that
    /// S2D_SocietySavePartner carries at its fields 2 and 3. Code copying between the two must map
    /// the numbers, not assume they match.
    /// </summary>
    private readonly System.Collections.Generic.List<RoleData> _petData = new System.Collections.Generic.List<RoleData>();
    [global::ProtoBuf.ProtoMember(6, Name=@"petData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<RoleData> petData
    {
      get { return _petData; }
    }
  
    private readonly System.Collections.Generic.List<ItemData> _petItem = new System.Collections.Generic.List<ItemData>();
    [global::ProtoBuf.ProtoMember(7, Name=@"petItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ItemData> petItem
    {
      get { return _petItem; }
    }
  
    /// <summary>
    /// Fields 8–10 follow the same pattern. Each has a matching id list at the same number in
    /// D2S_SocietySaveData and at fields 5–7 of SocietyDelData.
    /// </summary>
    private readonly System.Collections.Generic.List<SocietyPartnerItem> _SocietyPartner = new System.Collections.Generic.List<SocietyPartnerItem>();
    [global::ProtoBuf.ProtoMember(8, Name=@"SocietyPartner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyPartnerItem> SocietyPartner
    {
      get { return _SocietyPartner; }
    }
  
    private readonly System.Collections.Generic.List<SocietyPartnerRoomItem> _SocietyPartnerRoom = new System.Collections.Generic.List<SocietyPartnerRoomItem>();
    [global::ProtoBuf.ProtoMember(9, Name=@"SocietyPartnerRoom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyPartnerRoomItem> SocietyPartnerRoom
    {
      get { return _SocietyPartnerRoom; }
    }
  
    private readonly System.Collections.Generic.List<SocietyPartnerReceiveItem> _SocietyPartnerReceive = new System.Collections.Generic.List<SocietyPartnerReceiveItem>();
    [global::ProtoBuf.ProtoMember(10, Name=@"SocietyPartnerReceive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyPartnerReceiveItem> SocietyPartnerReceive
    {
      get { return _SocietyPartnerReceive; }
    }
  
    /// <summary>
    /// Unlike the lists, this member is not initialised, so it is null on a new or freshly
    /// constructed instance. It is marked required, so callers should assign a SocietyDelData, even
    /// an empty one, before serializing.
    /// </summary>
    private SocietyDelData _delData;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"delData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SocietyDelData delData
    {
      get { return _delData; }
      set { _delData = value; }
    }
    /// <summary>
    /// Declared after the members here rather than first. Its position has no effect on the wire
    /// layout, which comes only from the ProtoMember numbers.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Carries ServerId plus one list per category at the same numbers 2–10 as S2D_SocietySaveData.
  /// Here, though, most entries are long ids written as varints rather than nested records. Because
  /// the wire types at those numbers differ, bytes from one of these two contracts cannot be read
  /// as the other. There is no field 11.
  /// </summary>
  [Serializable, ProtoContract(Name=@"D2S_SocietySaveData")]
  public class D2S_SocietySaveData : IExtensible
  {
    public D2S_SocietySaveData() {}
    /// <summary>
    /// Required, so it is always written, including the value 0.
    /// </summary>
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    private readonly System.Collections.Generic.List<long> _SocietyData = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name=@"SocietyData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyData
    {
      get { return _SocietyData; }
    }
  
    private readonly System.Collections.Generic.List<long> _SocietyMember = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"SocietyMember", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyMember
    {
      get { return _SocietyMember; }
    }
  
    private readonly System.Collections.Generic.List<long> _SocietyMsgBoard = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(4, Name=@"SocietyMsgBoard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyMsgBoard
    {
      get { return _SocietyMsgBoard; }
    }
  
    private readonly System.Collections.Generic.List<long> _SocietyRequest = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(5, Name=@"SocietyRequest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyRequest
    {
      get { return _SocietyRequest; }
    }
  
    /// <summary>
    /// The only list in this contract whose elements are nested messages. Field 6 is
    /// length-delimited while every other list here holds varints. IdPair's layout is set by its
    /// own contract.
    /// </summary>
    private readonly System.Collections.Generic.List<IdPair> _petData = new System.Collections.Generic.List<IdPair>();
    [global::ProtoBuf.ProtoMember(6, Name=@"petData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<IdPair> petData
    {
      get { return _petData; }
    }
  
    /// <summary>
    /// Holds plain longs, where field 7 of S2D_SocietySaveData holds ItemData records.
    /// </summary>
    private readonly System.Collections.Generic.List<long> _petItem = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(7, Name=@"petItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> petItem
    {
      get { return _petItem; }
    }
  
    private readonly System.Collections.Generic.List<long> _SocietyPartner = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(8, Name=@"SocietyPartner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyPartner
    {
      get { return _SocietyPartner; }
    }
  
    private readonly System.Collections.Generic.List<long> _SocietyPartnerRoom = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(9, Name=@"SocietyPartnerRoom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyPartnerRoom
    {
      get { return _SocietyPartnerRoom; }
    }
  
    /// <summary>
    /// Field 10 is the last member. Adding a field after it needs a number above 10 to avoid
    /// colliding with the existing layout.
    /// </summary>
    private readonly System.Collections.Generic.List<long> _SocietyPartnerReceive = new System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(10, Name=@"SocietyPartnerReceive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<long> SocietyPartnerReceive
    {
      get { return _SocietyPartnerReceive; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Carries only the pet-related records with their ServerId. These are the same element types as
  /// fields 6 and 7 of S2D_SocietySaveData, but at numbers 2 and 3.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietySavePartner")]
  public class S2D_SocietySavePartner : IExtensible
  {
    public S2D_SocietySavePartner() {}
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    /// <summary>
    /// Appends on deserialization like every getter-only list here. Two empty lists yield a message
    /// containing only ServerId.
    /// </summary>
    private readonly System.Collections.Generic.List<RoleData> _petData = new System.Collections.Generic.List<RoleData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"petData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<RoleData> petData
    {
      get { return _petData; }
    }
  
    private readonly System.Collections.Generic.List<ItemData> _petItem = new System.Collections.Generic.List<ItemData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"petItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ItemData> petItem
    {
      get { return _petItem; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Pairs one SocietyDataItem with one SocietyMemberItem under a ServerId. Both object members are
  /// required yet start null, so each must be assigned before the message is serialized.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyCreate")]
  public class S2D_SocietyCreate : IExtensible
  {
    public S2D_SocietyCreate() {}
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    private SocietyDataItem _SocietyData;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SocietyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SocietyDataItem SocietyData
    {
      get { return _SocietyData; }
      set { _SocietyData = value; }
    }
    /// <summary>
    /// A single member record, not a list, so this message carries exactly one member alongside the
    /// society record.
    /// </summary>
    private SocietyMemberItem _SocietyMember;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SocietyMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SocietyMemberItem SocietyMember
    {
      get { return _SocietyMember; }
      set { _SocietyMember = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// ServerId and Guid only. S2D_SocietyDeleteMember, S2D_SocietyDeleteRequest,
  /// S2D_SocietyDelePartnerRoom and S2D_SocietyDelePartner share this exact shape.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyRelease")]
  public class S2D_SocietyRelease : IExtensible
  {
    public S2D_SocietyRelease() {}
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    /// <summary>
    /// Required, so a Guid of 0 is still written explicitly, not left absent.
    /// </summary>
    private long _Guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Wire-identical to S2D_SocietyRelease. protobuf-net does not write the contract name, so the
  /// receiver must learn which type it got from how the message is routed, not from its bytes.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyDeleteMember")]
  public class S2D_SocietyDeleteMember : IExtensible
  {
    public S2D_SocietyDeleteMember() {}
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    private long _Guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Same two-field layout again. Only the chosen class, not the payload, tells a deletion request
  /// apart from a member deletion.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyDeleteRequest")]
  public class S2D_SocietyDeleteRequest : IExtensible
  {
    public S2D_SocietyDeleteRequest() {}
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    private long _Guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Holds only a record list at field 1 and has no ServerId, unlike the single-guid messages. An
  /// empty list serializes to an empty message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyInsertMember")]
  public class S2D_SocietyInsertMember : IExtensible
  {
    public S2D_SocietyInsertMember() {}
    
    private readonly System.Collections.Generic.List<SocietyMemberItem> _data = new System.Collections.Generic.List<SocietyMemberItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyMemberItem> data
    {
      get { return _data; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Same single-list layout as S2D_SocietyInsertMember, with SocietyPartnerItem elements. Empty
  /// input again produces zero bytes.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyInsertPartner")]
  public class S2D_SocietyInsertPartner : IExtensible
  {
    public S2D_SocietyInsertPartner() {}
    
    private readonly System.Collections.Generic.List<SocietyPartnerItem> _data = new System.Collections.Generic.List<SocietyPartnerItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyPartnerItem> data
    {
      get { return _data; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Shares its ServerId and Guid layout with the release and delete messages above.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyDelePartnerRoom")]
  public class S2D_SocietyDelePartnerRoom : IExtensible
  {
    public S2D_SocietyDelePartnerRoom() {}
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    private long _Guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Same shape as S2D_SocietyDelePartnerRoom. The two are told apart only by the type the receiver
  /// deserializes into.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyDelePartner")]
  public class S2D_SocietyDelePartner : IExtensible
  {
    public S2D_SocietyDelePartner() {}
    private int _ServerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ServerId
    {
      get { return _ServerId; }
      set { _ServerId = value; }
    }
  
    private long _Guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// List-only insert message for partner room records, with no ServerId.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyInsertPartnerRoom")]
  public class S2D_SocietyInsertPartnerRoom : IExtensible
  {
    public S2D_SocietyInsertPartnerRoom() {}
    
    private readonly System.Collections.Generic.List<SocietyPartnerRoomItem> _data = new System.Collections.Generic.List<SocietyPartnerRoomItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyPartnerRoomItem> data
    {
      get { return _data; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// List-only insert for message-board records. All insert messages use field 1 for their single
  /// list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyInsertMsgBoard")]
  public class S2D_SocietyInsertMsgBoard : IExtensible
  {
    public S2D_SocietyInsertMsgBoard() {}
    
    private readonly System.Collections.Generic.List<SocietyMsgBoardItem> _data = new System.Collections.Generic.List<SocietyMsgBoardItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyMsgBoardItem> data
    {
      get { return _data; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// List-only insert for request records. Its wire bytes match the other insert messages whenever
  /// the element contracts happen to match.
  /// </summary>
  [Serializable, ProtoContract(Name=@"S2D_SocietyInsertRequest")]
  public class S2D_SocietyInsertRequest : IExtensible
  {
    public S2D_SocietyInsertRequest() {}
    
    private readonly System.Collections.Generic.List<SocietyRequestItem> _data = new System.Collections.Generic.List<SocietyRequestItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<SocietyRequestItem> data
    {
      get { return _data; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// A summary record with eight required fields and one optional flag. The string members Name,
  /// ChairManName and Board start null. The int members start at 0.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Society_BaseInfo")]
  public class Society_BaseInfo : IExtensible
  {
    public Society_BaseInfo() {}
    private long _Guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Guid
    {
      get { return _Guid; }
      set { _Guid = value; }
    }
  
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
  
    /// <summary>
    /// Stored as a 32-bit int written with TwosComplement. Its unit is not fixed by this contract.
    /// </summary>
    private int _CreateTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CreateTime
    {
      get { return _CreateTime; }
      set { _CreateTime = value; }
    }
  
    private long _ChairManGuid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ChairManGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long ChairManGuid
    {
      get { return _ChairManGuid; }
      set { _ChairManGuid = value; }
    }
  
    private string _ChairManName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ChairManName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ChairManName
    {
      get { return _ChairManName; }
      set { _ChairManName = value; }
    }
  
    /// <summary>
    /// CurNum and MaxNum are set independently. Nothing here keeps CurNum at or below MaxNum.
    /// </summary>
    private int _CurNum;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"CurNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CurNum
    {
      get { return _CurNum; }
      set { _CurNum = value; }
    }
  
    private int _MaxNum;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"MaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxNum
    {
      get { return _MaxNum; }
      set { _MaxNum = value; }
    }
  
    private string _Board;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Board", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Board
    {
      get { return _Board; }
      set { _Board = value; }
    }

    /// <summary>
    /// Optional, with DefaultValue(false): protobuf-net skips writing it when false. A reader that
    /// finds no field 9 leaves it false, so an absent flag and an explicit false cannot be told
    /// apart.
    /// </summary>
    private bool _IsRequest = default(bool);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"IsRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsRequest
    {
      get { return _IsRequest; }
      set { _IsRequest = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// A text entry plus a time value, both required. msg is null on a new instance until assigned.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SocietyMemberMsg")]
  public class SocietyMemberMsg : IExtensible
  {
    public SocietyMemberMsg() {}
    private string _msg;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
  
    /// <summary>
    /// An int time stamp written as a varint. Its unit and epoch are not fixed by this contract.
    /// </summary>
    private int _msgTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"msgTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int msgTime
    {
      get { return _msgTime; }
      set { _msgTime = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
