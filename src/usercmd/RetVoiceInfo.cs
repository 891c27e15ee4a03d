/*
 * A reply with two required fields: a string Address and a uint RoomId. Both are always written.
 * Address has no initializer and stays null until assigned.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetVoiceInfo")]
public class RetVoiceInfo : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// Sent as a length-prefixed string; it is not parsed or checked here.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string Address
  {
    get { return _Address; }
    set { _Address = value; }
  }
  private string _Address;

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint RoomId
  {
    get { return _RoomId; }
    set { _RoomId = value; }
  }
  private uint _RoomId;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
