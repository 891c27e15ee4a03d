/*
 * A ranking snapshot: a repeated list of MsgPlayer entries plus two optional uint counters,
 * WatchNum and EndTime. The counters are omitted when zero. The player list is written as one
 * nested message per entry, in list order.
 */
using System;

namespace usercmd
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgTop")]
  public class MsgTop : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The list is created once and has no setter; deserialization appends entries to it. An empty
    /// list writes nothing for field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MsgPlayer> _players = new global::System.Collections.Generic.List<MsgPlayer>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MsgPlayer> players
    {
      get { return _players; }
    }

    /// <summary>
    /// WatchNum and EndTime default to 0 and are skipped at 0, so a reader sees 0 for both when
    /// they are absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="WatchNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
    public uint WatchNum
    {
      get { return _WatchNum; }
      set { _WatchNum = value; }
    }
    private uint _WatchNum;

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
    public uint EndTime
    {
      get { return _EndTime; }
      set { _EndTime = value; }
    }
    private uint _EndTime;
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
