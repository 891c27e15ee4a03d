/*
 * A protobuf record of one death: a required 64-bit Id plus optional counters and a kill name.
 * Optional fields equal to their declared default are not written. A reader that finds a field
 * absent keeps the field's initial value, so omitted and default mean the same thing here.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DeathBox")]
public class DeathBox : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// Required, so it is written even when zero.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong Id
  {
    get { return _Id; }
    set { _Id = value; }
  }
  private ulong _Id;

  /// <summary>
  /// Zero is not written. For example, KillNum = 0 adds no bytes, while KillNum = 3 adds one tag
  /// byte and one varint byte.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint KillNum
  {
    get { return _KillNum; }
    set { _KillNum = value; }
  }
  private uint _KillNum;

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="DeadNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint DeadNum
  {
    get { return _DeadNum; }
    set { _DeadNum = value; }
  }
  private uint _DeadNum;

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="LiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint LiveTime
  {
    get { return _LiveTime; }
    set { _LiveTime = value; }
  }
  private uint _LiveTime;

  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="killName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
  public string killName
  {
    get { return _killName; }
    set { _killName = value; }
  }
  /// <summary>
  /// Starts as empty rather than null, which matches the declared default. An empty name is
  /// therefore skipped when writing and reads back as empty, not null.
  /// </summary>
  private string _killName = string.Empty;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
