/*
 * Batches FrameMsg entries into one message as repeated field 1. Each entry is written as its own
 * nested, length-prefixed record, in list order, and read back in the same order.
 */
using System;
using System.Collections.Generic;
using usercmd;

namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FrameMsgSync")]
public class FrameMsgSync : global::ProtoBuf.IExtensible
{
    /// <summary>
    /// The list is created once and has no setter. The serializer fills it by adding items, so
    /// deserializing into an instance that already holds entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FrameMsg> _List = new global::System.Collections.Generic.List<FrameMsg>();
    [global::ProtoBuf.ProtoMember(1, Name = @"List", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FrameMsg> List
    {
        get { return _List; }
    }
   private global::ProtoBuf.IExtension extensionObject;
   global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
     { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
