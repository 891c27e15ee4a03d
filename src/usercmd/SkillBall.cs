/*
 * One skill-ball message with a required uint Id and three optional uints: Destid, TagCellId and
 * Type. Only Id is always written; each optional field is dropped at zero. A zero Destid or Type
 * therefore reads back the same as one never sent.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SkillBall")]
public class SkillBall : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// Required, so it is written even when zero.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint Id
  {
    get { return _Id; }
    set { _Id = value; }
  }
  private uint _Id;

  /// <summary>
  /// Destid, TagCellId and Type each default to 0; for example, Type = 2 costs two bytes, while
  /// Type = 0 costs none.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="Destid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint Destid
  {
    get { return _Destid; }
    set { _Destid = value; }
  }
  private uint _Destid;

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="TagCellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint TagCellId
  {
    get { return _TagCellId; }
    set { _TagCellId = value; }
  }
  private uint _TagCellId;

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint Type
  {
    get { return _Type; }
    set { _Type = value; }
  }
  private uint _Type;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
