/*
 * An empty protobuf message with no declared fields, so it serializes to zero bytes. Any fields it
 * receives that it does not declare are kept in its extension store.
 */
using System;
using ProtoBuf;

namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ClientHeartBeat")]
public class ClientHeartBeat : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true. It holds fields
  /// read from the wire that have no matching member, so they can be written back out.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
