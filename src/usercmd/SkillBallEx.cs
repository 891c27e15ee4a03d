/*
 * Two optional uint cell ids, SrcCellId and TarCellId, with no required field. When both are zero,
 * the message serializes to zero bytes.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SkillBallEx")]
public class SkillBallEx : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// SrcCellId and TarCellId are skipped at 0, so 0 cannot be told apart from absent on the reading
  /// side.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="SrcCellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint SrcCellId
  {
    get { return _SrcCellId; }
    set { _SrcCellId = value; }
  }
  private uint _SrcCellId;

  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="TarCellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint TarCellId
  {
    get { return _TarCellId; }
    set { _TarCellId = value; }
  }
  private uint _TarCellId;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
