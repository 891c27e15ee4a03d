/*
 * Protobuf reply with two required strings: Address as field 1 and Key as field 2. Address must be
 * "host:port", because RobotSocket.Connect splits it on ':' and parses the second part as the
 * port.
 */
using System;

namespace usercmd
{
    /// <summary>
    /// Match found: the game server address ("host:port") and the key to log in there with.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetStartGame")]
    public class RetStartGame : global::ProtoBuf.IExtensible
    {
        private string _Address;
        private string _Key;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// Unknown fields from the wire are stored in extensionObject, which is created only when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
