/*
 * One command entry: a required unsigned cmd number and an optional payload of raw bytes that this
 * class never interprets. FrameMsgSync gathers these entries into a list.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FrameMsg")]
public class FrameMsg : global::ProtoBuf.IExtensible
{
  
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint cmd
  {
    get { return _cmd; }
    set { _cmd = value; }
  }
  private uint _cmd;

  /// <summary>
  /// A null payload matches the declared default and is not written. Otherwise the bytes go out as
  /// a single length-prefixed field.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="Data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
  public byte[] Data
  {
    get { return _Data; }
    set { _Data = value; }
  }
  private byte[] _Data;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
