/*
 * A move request with required X and Z and optional Realposx and Realposz. X and Z use ZigZag
 * encoding, so small negatives stay short: -1 encodes as 1 and fits in one byte. The optional pair
 * uses plain two's-complement varints and is skipped at zero.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgMove")]
public class MsgMove : global::ProtoBuf.IExtensible
{
  
  /// <summary>
  /// ZigZag maps -1, 1 and -2 to 1, 2 and 3, so values near zero in either sign cost one byte.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="X", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
  public int X
  {
    get { return _X; }
    set { _X = value; }
  }
  private int _X;

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
  public int Z
  {
    get { return _Z; }
    set { _Z = value; }
  }
  private int _Z;

  /// <summary>
  /// Under TwosComplement a negative int is sign-extended to 64 bits, taking a ten-byte varint,
  /// while 0 is not written at all.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="Realposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
  public int Realposx
  {
    get { return _Realposx; }
    set { _Realposx = value; }
  }
  private int _Realposx;

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="Realposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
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
