/*
 * Protobuf-net message that holds one unsigned value, OpenTime, as wire field 1. Fields it does
 * not recognise are kept in the extension object and written back out on serialization.
 */
using System;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqCheckTeam")]
    public class ReqCheckTeam : global::ProtoBuf.IExtensible
    {
        
        private uint _OpenTime;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Required, so OpenTime is written even when it is 0: first the key byte 0x08, then the
        /// value as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
