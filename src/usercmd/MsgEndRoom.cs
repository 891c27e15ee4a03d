/*
 * End-of-room results as two protobuf contracts: EndPlayer holds one player's final row, and
 * MsgEndRoom carries a list of those rows plus an optional separate row under UserSelf.
 * EndPlayer's first five fields are required and always written. Its remaining six counters are
 * optional and dropped when zero, so a row where only the required fields are set costs only those
 * five fields on the wire. Rows are nested messages, so each one is length-prefixed inside
 * MsgEndRoom.
 */
using System;

namespace usercmd
{

	/// <summary>
	/// One player's end-of-room row, used both as a list item and as the UserSelf field of
	/// MsgEndRoom.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="EndPlayer")]
public class EndPlayer : global::ProtoBuf.IExtensible
{
  
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public ulong Id
  {
    get { return _Id; }
    set { _Id = value; }
  }
  private ulong _Id;

  /// <summary>
  /// UName and Name have no initializer, so they stay null until set, unlike the string.Empty
  /// default used for killName in DeathBox.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="UName", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string UName
  {
    get { return _UName; }
    set { _UName = value; }
  }
  private string _UName;

  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string Name
  {
    get { return _Name; }
    set { _Name = value; }
  }
  private string _Name;

  /// <summary>
  /// KillNum and DeadNum are required here, so a zero count is still written. In DeathBox the same
  /// names are optional and skipped at zero.
  /// </summary>
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint KillNum
  {
    get { return _KillNum; }
    set { _KillNum = value; }
  }
  private uint _KillNum;

  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="DeadNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public uint DeadNum
  {
    get { return _DeadNum; }
    set { _DeadNum = value; }
  }
  private uint _DeadNum;

  /// <summary>
  /// Fields 6 through 11 are optional with a zero default: any of them left at 0 adds no bytes, and
  /// reads back as 0 when absent.
  /// </summary>
  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint Sex
  {
    get { return _Sex; }
    set { _Sex = value; }
  }
  private uint _Sex;

  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint Icon
  {
    get { return _Icon; }
    set { _Icon = value; }
  }
  private uint _Icon;

  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="Location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint Location
  {
    get { return _Location; }
    set { _Location = value; }
  }
  private uint _Location;

  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint Money
  {
    get { return _Money; }
    set { _Money = value; }
  }
  private uint _Money;

  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="TName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint TName
  {
    get { return _TName; }
    set { _TName = value; }
  }
  private uint _TName;

  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
  public uint Rank
  {
    get { return _Rank; }
    set { _Rank = value; }
  }
  private uint _Rank;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

	/// <summary>
	/// Wraps the full list of rows and, separately, an optional row under UserSelf.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgEndRoom")]
public class MsgEndRoom : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// The list has no setter and is filled by the serializer adding rows in wire order;
    /// deserializing into a reused instance appends to the rows already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EndPlayer> _players = new global::System.Collections.Generic.List<EndPlayer>();
    [global::ProtoBuf.ProtoMember(1, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EndPlayer> players
    {
        get { return _players; }
    }

    /// <summary>
    /// Null is the declared default, so when no row is assigned, field 2 is omitted entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "UserSelf", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public EndPlayer UserSelf
    {
        get { return _UserSelf; }
        set { _UserSelf = value; }
    }
    private EndPlayer _UserSelf;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
