/*
 * An error reply holding a required RetCode and an optional Params value. RetCode is always
 * written, even when 0. Params is omitted at 0, so a reader sees 0 whether it was sent as 0 or not
 * sent.
 */
using System;

namespace usercmd
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetErrorMsg")]
    public class RetErrorMsg : global::ProtoBuf.IExtensible
    {

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RetCode
        {
            get { return _RetCode; }
            set { _RetCode = value; }
        }
        private uint _RetCode;

        /// <summary>
        /// Optional with default 0; for example, Params = 7 adds a tag byte and one varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "Params", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint Params
        {
            get { return _Params; }
            set { _Params = value; }
        }
        private uint _Params;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
