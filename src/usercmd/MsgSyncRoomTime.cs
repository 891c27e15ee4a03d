/*
 * Protobuf message holding the room's remaining seconds as required field 1. It is encoded as a
 * plain varint (TwosComplement) and is written even when it is zero.
 */
using System;

namespace usercmd
{
    /// <summary>
    /// Seconds left in the room.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgSyncRoomTime")]
    public class MsgSyncRoomTime : global::ProtoBuf.IExtensible
    {
        private uint _Lefttime;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Lefttime
        {
            get { return _Lefttime; }
            set { _Lefttime = value; }
        }

        /// <summary>
        /// Fields the contract does not declare are kept in extensionObject, which is created only
        /// when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
