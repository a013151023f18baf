/*
 * Contracts for a remote script call: a required function-name string and an ordered, repeated
 * list of RemoteCallParam entries. Each parameter has a required type_name string and four
 * optional value fields of type int, float, bool and string. Because the value fields carry
 * DefaultValue attributes, a value of 0, 0.0f, false or "" is not written. The receiver still sees
 * that same default, since it is the field's initializer.
 */
namespace rpc
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_RemoteScriptCall")]
  public partial class C2S_RemoteScriptCall : global::ProtoBuf.IExtensible
  {
    public C2S_RemoteScriptCall() {}
    
    private string _func;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="func", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string func
    {
      get { return _func; }
      set { _func = value; }
    }
    /// <summary>
    /// Repeated field 2: entries are written in list order and appended on read in that order, so
    /// position in the list is preserved across the wire. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<rpc.RemoteCallParam> _param = new global::System.Collections.Generic.List<rpc.RemoteCallParam>();
    [global::ProtoBuf.ProtoMember(2, Name="param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<rpc.RemoteCallParam> param
    {
      get { return _param; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RemoteCallParam")]
  public partial class RemoteCallParam : global::ProtoBuf.IExtensible
  {
    public RemoteCallParam() {}
    
    private string _type_name;
    /// <summary>
    /// Required, so it is written on each serialize, unlike the four value fields that follow.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type_name
    {
      get { return _type_name; }
      set { _type_name = value; }
    }
    private int _int_value = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="int_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int int_value
    {
      get { return _int_value; }
      set { _int_value = value; }
    }
    private float _float_value = default(float);
    /// <summary>
    /// FixedSize writes the float as 4 little-endian bytes rather than a varint. Example: 1.5f
    /// becomes key 0x1D followed by 00 00 C0 3F. Only values other than 0.0f are emitted.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="float_value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float float_value
    {
      get { return _float_value; }
      set { _float_value = value; }
    }
    private bool _bool_value = default(bool);
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bool_value
    {
      get { return _bool_value; }
      set { _bool_value = value; }
    }
    /// <summary>
    /// Defaults to an empty string rather than null, so a reader that sees no field 5 gets "" back.
    /// </summary>
    private string _str_value = "";
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="str_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string str_value
    {
      get { return _str_value; }
      set { _str_value = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
