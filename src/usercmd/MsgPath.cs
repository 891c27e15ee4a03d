/*
 * A path message: a required uint Id, an optional Speed, and a list of uint cell values. Members
 * are declared out of field-number order, but the field number, not the source order, identifies
 * each value on the wire.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgPath")]
public class MsgPath : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// Repeated field 2 without IsPacked, so each cell is written with its own tag. For example,
  /// three cells cost three tag bytes plus their varints.
  /// </summary>
  private readonly global::System.Collections.Generic.List<uint> _Cells = new global::System.Collections.Generic.List<uint>();
  [global::ProtoBuf.ProtoMember(2, Name=@"Cells", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public global::System.Collections.Generic.List<uint> Cells
  {
    get { return _Cells; }
  }

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="Speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int Speed
  {
    get { return _Speed; }
    set { _Speed = value; }
  }
  private int _Speed;

  /// <summary>
  /// Declared last but numbered 1, and required, so it is always written.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint Id
  {
    get { return _Id; }
    set { _Id = value; }
  }
  private uint _Id;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
