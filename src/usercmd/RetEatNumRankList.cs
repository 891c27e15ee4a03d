/*
 * Protobuf-net reply holding a list of EatUser records, sent as repeated field 1 in list order.
 * Each record carries an Id, an Account string, Icon, Sex, the IncEatNum and AllEatNum counters,
 * and an optional PassIcon string. Fields 1 to 6 are always written and PassIcon only when it
 * differs from its default. Unrecognised fields at either level go into that level's extension
 * object and are written back out on serialization.
 */
using System;
using System.Collections.Generic;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetEatNumRankList")]
    public class RetEatNumRankList : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Readonly and pre-created, so Players is never null. Merging into an existing instance
        /// appends the new records after any that are already present instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::usercmd.RetEatNumRankList.EatUser> _Players = new global::System.Collections.Generic.List<global::usercmd.RetEatNumRankList.EatUser>();
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::usercmd.RetEatNumRankList.EatUser> Players
        {
            get { return _Players; }
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EatUser")]
        public class EatUser : global::ProtoBuf.IExtensible
        {
            private ulong _Id;
            /// <summary>
            /// Has no initializer, so Account is null until it is assigned or read from the wire.
            /// </summary>
            private string _Account;
            private uint _Icon;
            private uint _Sex;
            private uint _IncEatNum;
            private uint _AllEatNum;
            private global::ProtoBuf.IExtension extensionObject;

            /// <summary>
            /// Fields 1 to 6 are required and written even when zero. The unsigned values use plain
            /// varints: for example, 300 encodes as the two bytes 0xAC 0x02, and any value up to
            /// 127 takes a single byte.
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

            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IncEatNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint IncEatNum
            {
                get { return _IncEatNum; }
                set { _IncEatNum = value; }
            }

            [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"AllEatNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint AllEatNum
            {
                get { return _AllEatNum; }
                set { _AllEatNum = value; }
            }

            /// <summary>
            /// Optional. A value equal to the DefaultValue attribute is skipped on write. When
            /// field 7 is absent on read, the property keeps whatever its backing field's
            /// initializer set.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }

            /// <summary>
            /// This initializer must match the DefaultValue attribute on PassIcon. If they
            /// differed, a record sent without field 7 would decode to a value other than the
            /// declared default.
            /// </summary>
            private string _PassIcon = "";

            /// <summary>
            /// Holds unrecognised fields for this single record, separate from the outer list's own
            /// store.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }
}
