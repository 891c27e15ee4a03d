/*
 * Protobuf-net reply carrying two strings: Address as field 1 and Key as field 2. Each is written
 * as a length-prefixed UTF-8 value, and any unknown fields are kept in the extension object.
 */
using System;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetTeamAddr")]
    public class RetTeamAddr : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Both strings start null and hold only what is assigned or decoded.
        /// </summary>
        private string _Address;
        private string _Key;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        /// <summary>
        /// Required like Address, so it is written even when empty. It goes out as key byte 0x12,
        /// then the byte length, then the UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
