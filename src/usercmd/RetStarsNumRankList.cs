/*
 * Protobuf-net reply holding a list of StarsUser records as repeated field 1. Each record carries
 * Id, Account, Icon and Sex, then the IncStarNum and AllStarNum counters at tags 5 and 6, and an
 * optional PassIcon at tag 7. Fields 1 to 6 are always written, while PassIcon is skipped when it
 * equals its default. Unrecognised fields at either level are stored in that level's extension
 * object.
 */
using System;
using System.Collections.Generic;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetStarsNumRankList")]
    public class RetStarsNumRankList : global::ProtoBuf.IExtensible
    {
        
		/// <summary>
		/// Readonly and initialised here, so Players is never null. Merging into an existing
		/// instance appends to its records instead of replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::usercmd.RetStarsNumRankList.StarsUser> _Players = new global::System.Collections.Generic.List<global::usercmd.RetStarsNumRankList.StarsUser>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::usercmd.RetStarsNumRankList.StarsUser> Players
        {
            get { return _Players; }
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"StarsUser")]
        public class StarsUser : global::ProtoBuf.IExtensible
        {
        
            private ulong _Id;
            /// <summary>
            /// Account has no initializer, so it is null until it is assigned or decoded.
            /// </summary>
            private string _Account;
            private uint _Icon;
            private uint _Sex;
            private uint _IncStarNum;
            private uint _AllStarNum;
            /// <summary>
            /// Its initializer has to match the DefaultValue attribute on PassIcon. Otherwise a
            /// record without field 7 would decode to something other than the declared default.
            /// </summary>
            private string _PassIcon = "";
            private global::ProtoBuf.IExtension extensionObject;

            /// <summary>
            /// A 64-bit varint under key byte 0x08. Because the field is required, it is written
            /// even when 0.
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
            /// Both counters are required unsigned varints. For example, a value of 300 takes the
            /// two bytes 0xAC 0x02 after its key byte.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IncStarNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint IncStarNum
            {
                get { return _IncStarNum; }
                set { _IncStarNum = value; }
            }

            [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"AllStarNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint AllStarNum
            {
                get { return _AllStarNum; }
                set { _AllStarNum = value; }
            }

            /// <summary>
            /// Optional at tag 7. It is not written when it equals the attribute default, and on
            /// read an absent field 7 leaves the initializer's value in place.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
