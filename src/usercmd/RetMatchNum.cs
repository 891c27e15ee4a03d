/*
 * Protobuf reply holding the count of waiting players as required field 1. It is encoded as a
 * plain varint (TwosComplement) and is written even when it is zero.
 */
using System;

namespace usercmd
{
    /// <summary>
    /// Number of players waiting in the match.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetMatchNum")]
    public class RetMatchNum : global::ProtoBuf.IExtensible
    {
        private uint _Num;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Num
        {
            get { return _Num; }
            set { _Num = value; }
        }

        /// <summary>
        /// Fields the contract lacks are kept in extensionObject, which is created only on request.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
