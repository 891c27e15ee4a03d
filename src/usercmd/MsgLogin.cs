/*
 * Login request holding two required strings and a required unsigned number. All three fields are
 * always written. The strings start as null because they have no initializer, so callers set them
 * before serializing.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgLogin")]
public class MsgLogin : global::ProtoBuf.IExtensible
{
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  
  public string name
  {
    get { return _name; }
    set { _name = value; }
  }
  /// <summary>
  /// No initializer, so the value is null until assigned; the same applies to key below.
  /// </summary>
  private string _name;

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="key", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string key
  {
    get { return _key; }
    set { _key = value; }
  }
  private string _key;

  /// <summary>
  /// A required varint, written even when zero.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint carrer
  {
    get { return _carrer; }
    set { _carrer = value; }
  }
  private uint _carrer;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
