/*
 * One scene item: a required uint id and templateid, plus optional signed cell coordinates cellx
 * and cellz. The two ids are always written. A coordinate of zero is omitted and reads back as
 * zero, so a missing coordinate cannot be told apart from one sent as 0.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgSceneItem")]
public class MsgSceneItem : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// Required, along with templateid below, so both go out even when zero.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint id
  {
    get { return _id; }
    set { _id = value; }
  }
  private uint _id;

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="templateid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint templateid
  {
    get { return _templateid; }
    set { _templateid = value; }
  }
  private uint _templateid;

  /// <summary>
  /// Signed but encoded as TwosComplement, so a negative cell index such as -1 is written as ten
  /// bytes, while positive small values take one.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="cellx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int cellx
  {
    get { return _cellx; }
    set { _cellx = value; }
  }
  private int _cellx;

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="cellz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int cellz
  {
    get { return _cellz; }
    set { _cellz = value; }
  }
  private int _cellz;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
