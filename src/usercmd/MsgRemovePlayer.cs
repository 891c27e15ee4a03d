/*
 * Carries one required 64-bit id as field 1, always written even when zero.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgRemovePlayer")]
public class MsgRemovePlayer : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// Lowercase id, unlike the Id used by MsgDeath and DeathBox; property names differ across these
  /// contracts.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong id
  {
    get { return _id; }
    set { _id = value; }
  }
  private ulong _id;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
