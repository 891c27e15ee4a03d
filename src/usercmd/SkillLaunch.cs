/*
 * A skill-cast message made entirely of optional fields: a uint SkillID, signed start and end cell
 * coordinates, and a uint SelfBattlePos. Any field at zero is omitted, so a launch from cell (0,0)
 * to cell (0,0) carries only SkillID and SelfBattlePos, if those are nonzero. A reader gets 0 for
 * anything absent.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SkillLaunch")]
public class SkillLaunch : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// The ProtoMember and DefaultValue attributes sit on separate lines here but act the same as the
  /// combined form used on the other fields.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(uint))]
  public uint SkillID
  {
    get { return _SkillID; }
    set { _SkillID = value; }
  }
  private uint _SkillID;

  /// <summary>
  /// The four coordinates are TwosComplement ints. A negative coordinate such as -3 becomes a
  /// ten-byte varint, and zero is not written.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="Start_cellx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int Start_cellx
  {
    get { return _Start_cellx; }
    set { _Start_cellx = value; }
  }
  private int _Start_cellx;

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="Start_cellz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int Start_cellz
  {
    get { return _Start_cellz; }
    set { _Start_cellz = value; }
  }
  private int _Start_cellz;

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="End_cellx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int End_cellx
  {
    get { return _End_cellx; }
    set { _End_cellx = value; }
  }
  private int _End_cellx;

  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="End_cellz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int End_cellz
  {
    get { return _End_cellz; }
    set { _End_cellz = value; }
  }
  private int _End_cellz;

  /// <summary>
  /// A uint skipped at 0, encoded the same way as SkillID.
  /// </summary>
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="SelfBattlePos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint SelfBattlePos
  {
    get { return _SelfBattlePos; }
    set { _SelfBattlePos = value; }
  }
  private uint _SelfBattlePos;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
