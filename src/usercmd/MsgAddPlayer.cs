/*
 * Wraps a single MsgPlayer as required field 1. The player is sent as a nested, length-prefixed
 * message inside this one.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgAddPlayer")]
public class MsgAddPlayer : global::ProtoBuf.IExtensible
{
  
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="player", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public MsgPlayer player
  {
    get { return _player; }
    set { _player = value; }
  }
  /// <summary>
  /// Stays null until it is assigned; this wrapper never creates a player itself.
  /// </summary>
  private MsgPlayer _player;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
