/*
 * A skill-lead message with three required uint fields: Id, Skill and Tarid. Every field is
 * written on each serialization, even when zero, so the smallest message is six bytes: one tag
 * byte and one varint byte per field.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SkillLead")]
public class SkillLead : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// Required, as are Skill and Tarid, so none of the three is ever omitted.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint Id
  {
    get { return _Id; }
    set { _Id = value; }
  }
  private uint _Id;

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint Skill
  {
    get { return _Skill; }
    set { _Skill = value; }
  }
  private uint _Skill;

  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Tarid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint Tarid
  {
    get { return _Tarid; }
    set { _Tarid = value; }
  }
  private uint _Tarid;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
