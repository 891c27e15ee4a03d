/*
 * Protobuf message with two required strings: Name as field 1 and Key as field 2. The field
 * numbers, not the property names, identify the values on the wire, so they must match the other
 * side's definition.
 */
using System;

namespace usercmd
{
    /// <summary>
    /// Team server login: the account name and the key that came with the team server address.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqTeamLogin")]
    public class ReqTeamLogin : global::ProtoBuf.IExtensible
    {
        private string _Name;
        private string _Key;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// Holds fields this contract does not declare, so they survive a read and a later write.
        /// The holder is made only on request.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
