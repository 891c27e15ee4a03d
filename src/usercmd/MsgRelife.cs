/*
 * A respawn-style message whose three fields are all optional, unlike MsgMove, where X and Z are
 * required. The position pair has the same field names as MsgMove's optional pair but different
 * field numbers (2 and 3 here, 3 and 4 there). Values must therefore be copied by property, not by
 * raw field number.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgRelife")]
public class MsgRelife : global::ProtoBuf.IExtensible
{
  
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(float))]
  public ulong Id
  {
    get { return _Id; }
    set { _Id = value; }
  }
  private ulong _Id;

  /// <summary>
  /// Realposx and Realposz are TwosComplement varints skipped at zero; a negative value such as -5
  /// becomes a ten-byte varint.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="Realposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int Realposx
  {
    get { return _Realposx; }
    set { _Realposx = value; }
  }
  private int _Realposx;

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="Realposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int Realposz
  {
    get { return _Realposz; }
    set { _Realposz = value; }
  }
  private int _Realposz;
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
