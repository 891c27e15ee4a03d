/*
 * Carries only a required 64-bit Id as field 1. It is always written as a varint, even when zero;
 * for example, an Id of 300 takes two bytes.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgDeath")]
public class MsgDeath : global::ProtoBuf.IExtensible
{
  
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong Id
  {
    get { return _Id; }
    set { _Id = value; }
  }
  private ulong _Id;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
