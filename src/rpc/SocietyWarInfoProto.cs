/*
 * Contracts for society war exchanges: three requests with no declared fields (info, register,
 * enter), a one-field state message, result replies, and the SocietyWarInfo record. Every field of
 * SocietyWarInfo is required, so all twelve are written on each serialize even when they hold 0,
 * false or a default enum. S2C_SocietyWarInfo pairs a required result with an optional CountDown
 * and an optional nested SocietyWarInfo. That nested record defaults to null and is simply left
 * out when unset.
 */
namespace rpc
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_SocietyWarInfo")]
  public partial class C2S_SocietyWarInfo : global::ProtoBuf.IExtensible
  {
    public C2S_SocietyWarInfo() {}
    
    /// <summary>
    /// No fields are declared, so a fresh instance serializes to an empty buffer. Only unknown
    /// fields kept in the extension object would add bytes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SocietyWarInfo")]
  public partial class SocietyWarInfo : global::ProtoBuf.IExtensible
  {
    public SocietyWarInfo() {}
    
    private int _Score;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Score
    {
      get { return _Score; }
      set { _Score = value; }
    }
    /// <summary>
    /// MaxTimes and UsedTimes are independent ints. Nothing in this contract bounds one by the
    /// other, so any check between them belongs to the code that reads them.
    /// </summary>
    private int _MaxTimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="MaxTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MaxTimes
    {
      get { return _MaxTimes; }
      set { _MaxTimes = value; }
    }
    private int _UsedTimes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="UsedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UsedTimes
    {
      get { return _UsedTimes; }
      set { _UsedTimes = value; }
    }
    private long _MasterSocietyGUID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="MasterSocietyGUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long MasterSocietyGUID
    {
      get { return _MasterSocietyGUID; }
      set { _MasterSocietyGUID = value; }
    }
    /// <summary>
    /// No initializer, so the name starts as null until it is set or read from the wire.
    /// </summary>
    private string _MasterSocietyName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="MasterSocietyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MasterSocietyName
    {
      get { return _MasterSocietyName; }
      set { _MasterSocietyName = value; }
    }
    /// <summary>
    /// A 32-bit int varint under field 6 (key 0x30). Values beyond the int range cannot be
    /// represented in this field.
    /// </summary>
    private int _MasterSocietyTime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="MasterSocietyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MasterSocietyTime
    {
      get { return _MasterSocietyTime; }
      set { _MasterSocietyTime = value; }
    }
    /// <summary>
    /// Same enum type as S2C_SocietyWarState.state, so both fields decode status numbers
    /// identically.
    /// </summary>
    private rpc.ESocietyWarStatus _status;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ESocietyWarStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Written even when false, because the field is required: key 0x40, value 0x00.
    /// </summary>
    private bool _registered;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="registered", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool registered
    {
      get { return _registered; }
      set { _registered = value; }
    }
    private int _StartFightTime;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="StartFightTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int StartFightTime
    {
      get { return _StartFightTime; }
      set { _StartFightTime = value; }
    }
    private double _DamageAdditionFactor;
    /// <summary>
    /// A required double. It goes out on every serialize, including 0.0, so both factors should be
    /// set deliberately before sending.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="DamageAdditionFactor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double DamageAdditionFactor
    {
      get { return _DamageAdditionFactor; }
      set { _DamageAdditionFactor = value; }
    }
    private double _LifeAdditionFactor;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="LifeAdditionFactor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double LifeAdditionFactor
    {
      get { return _LifeAdditionFactor; }
      set { _LifeAdditionFactor = value; }
    }
    /// <summary>
    /// Highest tag in the record. Its key byte is 0x60 (field 12, wire type 0), still a single byte
    /// because tags up to 15 fit in one.
    /// </summary>
    private int _MasterSocietyRound;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="MasterSocietyRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MasterSocietyRound
    {
      get { return _MasterSocietyRound; }
      set { _MasterSocietyRound = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_SocietyWarState")]
  public partial class S2C_SocietyWarState : global::ProtoBuf.IExtensible
  {
    public S2C_SocietyWarState() {}
    
    /// <summary>
    /// The only field of this message, a varint of the enum's numeric value.
    /// </summary>
    private rpc.ESocietyWarStatus _state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ESocietyWarStatus state
    {
      get { return _state; }
      set { _state = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_SocietyWarInfo")]
  public partial class S2C_SocietyWarInfo : global::ProtoBuf.IExtensible
  {
    public S2C_SocietyWarInfo() {}
    
    private rpc.ESocietyWarInfoResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ESocietyWarInfoResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _CountDown = default(int);
    /// <summary>
    /// Omitted when 0. A reader therefore cannot tell a countdown of 0 from one that was never
    /// sent.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="CountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CountDown
    {
      get { return _CountDown; }
      set { _CountDown = value; }
    }
    private rpc.SocietyWarInfo _info = null;
    /// <summary>
    /// Defaults to null and is only written when set. Readers must check for null, because a
    /// message without field 3 leaves info null after deserializing.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public rpc.SocietyWarInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_RegisterSocietyWar")]
  public partial class C2S_RegisterSocietyWar : global::ProtoBuf.IExtensible
  {
    public C2S_RegisterSocietyWar() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_RegisterSocietyWar")]
  public partial class S2C_RegisterSocietyWar : global::ProtoBuf.IExtensible
  {
    public S2C_RegisterSocietyWar() {}
    
    /// <summary>
    /// The result enum is required and is the reply's only declared field.
    /// </summary>
    private rpc.ERegisterSocietyWarResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ERegisterSocietyWarResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_EnterSocietyWar")]
  public partial class C2S_EnterSocietyWar : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No declared fields. Like the other empty requests here, it carries only what its extension
    /// object holds.
    /// </summary>
    public C2S_EnterSocietyWar() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
