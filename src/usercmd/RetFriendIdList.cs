/*
 * Protobuf-net reply carrying a plain list of 64-bit ids as repeated field 1, plus an extension
 * object that holds any unrecognised fields.
 */
using System;
using System.Collections.Generic;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetFriendIdList")]
    public class RetFriendIdList : global::ProtoBuf.IExtensible
    {
        
        private readonly global::System.Collections.Generic.List<ulong> _Players = new global::System.Collections.Generic.List<ulong>();

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// The list is not marked as packed, so each id is written with its own key byte 0x08
        /// followed by its varint. An empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> Players
        {
            get { return _Players; }
        }
    }
}
