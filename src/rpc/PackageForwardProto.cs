/*
 * Message contracts for the CompoundPet and CompoundPlayer exchanges. Requests carry a repeated
 * list of long material GUIDs and an int material id. Replies return a plain int result, and the
 * pet reply may also carry the new pet's GUID. The pet request adds a required sourceGuid in field
 * 1 and shifts the list and id to tags 2 and 3, while the player request uses tags 1 and 2. The
 * two request shapes are therefore not interchangeable on the wire even though their property
 * names match.
 */
namespace rpc
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_CompoundPet")]
  public partial class C2S_CompoundPet : global::ProtoBuf.IExtensible
  {
    public C2S_CompoundPet() {}
    
    private long _sourceGuid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sourceGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sourceGuid
    {
      get { return _sourceGuid; }
      set { _sourceGuid = value; }
    }
    /// <summary>
    /// The list is not packed, so each GUID carries its own field-2 key. Three materials cost three
    /// key bytes plus three varints. On read, entries are appended to this read-only list in wire
    /// order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _meterialPet = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(2, Name="meterialPet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> meterialPet
    {
      get { return _meterialPet; }
    }
  
    private int _memterialId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="memterialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memterialId
    {
      get { return _memterialId; }
      set { _memterialId = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_CompoundPet")]
  public partial class S2C_CompoundPet : global::ProtoBuf.IExtensible
  {
    public S2C_CompoundPet() {}
    
    /// <summary>
    /// The result is a raw int, not an enum, so any value decodes without mapping. It is required
    /// and always written, even when 0.
    /// </summary>
    private int _mRst;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mRst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mRst
    {
      get { return _mRst; }
      set { _mRst = value; }
    }
    /// <summary>
    /// Omitted when 0. A reply without field 2 and one that explicitly carries 0 therefore read
    /// back the same.
    /// </summary>
    private long _newPetGuid = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="newPetGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long newPetGuid
    {
      get { return _newPetGuid; }
      set { _newPetGuid = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_CompoundPlayer")]
  public partial class C2S_CompoundPlayer : global::ProtoBuf.IExtensible
  {
    public C2S_CompoundPlayer() {}
    
    /// <summary>
    /// Same property name as in C2S_CompoundPet, but here it is tag 1. Code that reuses one
    /// request's bytes for the other would misread every field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _meterialPet = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name="meterialPet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> meterialPet
    {
      get { return _meterialPet; }
    }
  
    private int _memterialId;
    /// <summary>
    /// Required, so 0 is still written: key 0x10, value 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="memterialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memterialId
    {
      get { return _memterialId; }
      set { _memterialId = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_CompoundPlayer")]
  public partial class S2C_CompoundPlayer : global::ProtoBuf.IExtensible
  {
    public S2C_CompoundPlayer() {}
    
    private int _mRst;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mRst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mRst
    {
      get { return _mRst; }
      set { _mRst = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
