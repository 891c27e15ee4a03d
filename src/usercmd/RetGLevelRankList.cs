/*
 * Protobuf-net reply holding a list of LevelUser records as repeated field 1. Each record carries
 * Id, Account, Icon and Sex at tags 1 to 4, then Level and Stars at tags 6 and 7, and an optional
 * PassIcon at tag 8. Unknown fields are kept in each level's extension object and written back
 * when the message is serialized again.
 */
using System;
using System.Collections.Generic;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetGLevelRankList")]
    public class RetGLevelRankList : global::ProtoBuf.IExtensible
    {
        
		/// <summary>
		/// Readonly and pre-created, so callers can add records directly. Decoding appends to this
		/// list instead of swapping in a new one.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::usercmd.RetGLevelRankList.LevelUser> _Players = new global::System.Collections.Generic.List<global::usercmd.RetGLevelRankList.LevelUser>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::usercmd.RetGLevelRankList.LevelUser> Players
        {
            get { return _Players; }
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LevelUser")]
        public class LevelUser : global::ProtoBuf.IExtensible
        {
            private ulong _Id;
            /// <summary>
            /// Unlike the other string fields, Account starts null.
            /// </summary>
            private string _Account;
            private uint _Icon;
            private uint _Sex;
            private uint _Level;
            private uint _Stars;
            /// <summary>
            /// The initializer matches the DefaultValue on PassIcon, so a record without field 8
            /// decodes to the declared default.
            /// </summary>
            private string _PassIcon = "";

            private global::ProtoBuf.IExtension extensionObject;

            /// <summary>
            /// Fields 1, 2, 3, 4, 6 and 7 are required and always written. The unsigned values go
            /// out as plain varints.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }

            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }

            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }

            /// <summary>
            /// Tag 5 is not used in this record: Level is field 6 and Stars is field 7. An incoming
            /// field 5 would therefore not map to a property and would land in the extension
            /// object.
            /// </summary>
            [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Level
            {
                get { return _Level; }
                set { _Level = value; }
            }

            [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Stars
            {
                get { return _Stars; }
                set { _Stars = value; }
            }

            /// <summary>
            /// Optional at tag 8. A value equal to the attribute default is not written; any other
            /// value is written with key byte 0x42 and a length prefix.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }
}
