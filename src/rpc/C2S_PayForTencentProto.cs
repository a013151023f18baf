/*
 * Two protobuf-net message contracts for a payment exchange. C2S_PayForTencent wraps a nested
 * payrpc payload in field 1. S2C_PayForTencent answers with an order serial string in field 2 and
 * an enum result in field 3. Each class keeps any field tags it does not declare in a lazily
 * created extension object, so those bytes are written back out when the object is re-serialized.
 */
namespace rpc
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2S_PayForTencent")]
  public partial class C2S_PayForTencent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this parameterless constructor to create an instance before it fills the
    /// fields from the wire.
    /// </summary>
    public C2S_PayForTencent() {}
    
    private payrpc.PayForTencent _sdk_data;
    /// <summary>
    /// Field numbers, not property names, identify values on the wire, so tags 1, 2 and 3 in this
    /// file must match the peer's schema. Renaming a property is harmless; renumbering a tag is
    /// not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sdk_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public payrpc.PayForTencent sdk_data
    {
      get { return _sdk_data; }
      set { _sdk_data = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="S2C_PayForTencent")]
  public partial class S2C_PayForTencent : global::ProtoBuf.IExtensible
  {
    public S2C_PayForTencent() {}
    
    private string _order_serial;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="order_serial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string order_serial
    {
      get { return _order_serial; }
      set { _order_serial = value; }
    }
    private payrpc.EPayErrorTencent _ret;
    /// <summary>
    /// The enum travels as a varint of its numeric value, so renumbering enum members changes what
    /// the peer decodes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public payrpc.EPayErrorTencent ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
