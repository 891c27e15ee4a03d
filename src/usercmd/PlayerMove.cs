/*
 * A move update for one entity: a required 64-bit Id, an optional next position as two signed
 * ints, and an optional isStop flag. Only Id is always written. A position of zero and a flag of
 * false are omitted, so a message with Id only reads back as position zero, not stopped.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PlayerMove")]
public class PlayerMove : global::ProtoBuf.IExtensible
{
  
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong Id
  {
    get { return _Id; }
    set { _Id = value; }
  }
  private ulong _Id;

  /// <summary>
  /// TwosComplement, so a negative nextposx or nextposz takes ten bytes. A zero value is skipped,
  /// the same as in MsgMove's Realpos pair.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="nextposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int nextposx
  {
    get { return _nextposx; }
    set { _nextposx = value; }
  }
  private int _nextposx;

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="nextposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int nextposz
  {
    get { return _nextposz; }
    set { _nextposz = value; }
  }
  private int _nextposz;

  /// <summary>
  /// Written as a one-byte varint only when true; false matches the default and is left off.
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="isStop", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
  public bool isStop
  {
    get { return _isStop; }
    set { _isStop = value; }
  }
  private bool _isStop;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
