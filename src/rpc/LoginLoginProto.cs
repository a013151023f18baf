/*
 * Contracts for the login reply. S2C_Login carries a required result, several optional account
 * figures, a repeated list of LoginRetRoleInfo entries and a required AccountProtoDB payload. The
 * optional fields carry DefaultValue attributes, so protobuf-net omits any that equal their
 * initializer. A reader that finds one absent keeps that same initializer, so an explicit zero and
 * a missing field read back the same. LoginRetRoleInfo numbers name, job, level and c_info 1 to 4
 * and puts guid in optional field 5.
 */
namespace rpc
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LoginRetRoleInfo")]
  public partial class LoginRetRoleInfo : global::ProtoBuf.IExtensible
  {
    public LoginRetRoleInfo() {}
    
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private rpc.ERoleJob _job;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.ERoleJob job
    {
      get { return _job; }
      set { _job = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private rpc.ClothingInfo _c_info;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="c_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public rpc.ClothingInfo c_info
    {
      get { return _c_info; }
      set { _c_info = value; }
    }
    /// <summary>
    /// A guid of 0 matches the default and is not written. A reader that sees no field 5 leaves 0,
    /// the same as if 0 had been sent.
    /// </summary>
    private long _guid = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_Login")]
  public partial class S2C_Login : global::ProtoBuf.IExtensible
  {
    public S2C_Login() {}
    
    private rpc.LoginResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public rpc.LoginResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null. An empty userID is skipped on write and reads
    /// back as empty, never null.
    /// </summary>
    private string _userID = "";
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="userID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    /// <summary>
    /// Example: money = 0 is skipped entirely, while money = 150 is written as key 0x18 followed by
    /// 0x96 0x01.
    /// </summary>
    private int _money = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private int _goldmoney = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="goldmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldmoney
    {
      get { return _goldmoney; }
      set { _goldmoney = value; }
    }
    private int _createrolenum = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="createrolenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int createrolenum
    {
      get { return _createrolenum; }
      set { _createrolenum = value; }
    }
    private int _buyneedgoldmoney = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="buyneedgoldmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyneedgoldmoney
    {
      get { return _buyneedgoldmoney; }
      set { _buyneedgoldmoney = value; }
    }
    /// <summary>
    /// Only true goes on the wire (key 0x38, then 0x01). false equals the default and is omitted.
    /// </summary>
    private bool _guideover = default(bool);
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="guideover", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool guideover
    {
      get { return _guideover; }
      set { _guideover = value; }
    }
    private int _openfourthpetlevel = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="openfourthpetlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openfourthpetlevel
    {
      get { return _openfourthpetlevel; }
      set { _openfourthpetlevel = value; }
    }
    /// <summary>
    /// Read-only list with no setter: protobuf-net adds each decoded entry to this existing
    /// instance. Deserializing into an object that already holds entries therefore appends to them
    /// rather than replacing them. Each element is its own length-prefixed field-9 record, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<rpc.LoginRetRoleInfo> _loginroleinfo = new global::System.Collections.Generic.List<rpc.LoginRetRoleInfo>();
    [global::ProtoBuf.ProtoMember(9, Name="loginroleinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<rpc.LoginRetRoleInfo> loginroleinfo
    {
      get { return _loginroleinfo; }
    }
  
    private rpc.AccountProtoDB _protoData;
    /// <summary>
    /// Required nested message under field 10. It is written on every serialize whenever the
    /// reference is set, unlike the optional account figures above.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="protoData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public rpc.AccountProtoDB protoData
    {
      get { return _protoData; }
      set { _protoData = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
