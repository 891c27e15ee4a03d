/*
 * Protobuf-net reply holding a list of HonorUser records as repeated field 1. Each record carries
 * five required unsigned values, Season, Medal, Level, Scores and Rank, at tags 1 to 5, with no id
 * or account string. Both the outer message and each record keep unrecognised fields in an
 * extension object so they survive a round trip.
 */
using System;
using System.Collections.Generic;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetHonorList")]
    public class RetHonorList : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Never null. Decoding appends one HonorUser per field-1 entry, in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::usercmd.RetHonorList.HonorUser> _Honors = new global::System.Collections.Generic.List<global::usercmd.RetHonorList.HonorUser>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, Name=@"Honors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::usercmd.RetHonorList.HonorUser> Honors
        {
            get { return _Honors; }
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HonorUser")]
        public class HonorUser : global::ProtoBuf.IExtensible
        {
        
            private uint _Season;
            private uint _Medal;
            private uint _Level;
            private uint _Scores;
            private uint _Rank;
            private global::ProtoBuf.IExtension extensionObject;

            /// <summary>
            /// All five fields are required, so every record carries five keys. For example, a
            /// record of all zeros encodes as ten bytes, one key byte and one value byte per field.
            /// Inside the outer list it becomes twelve bytes, after adding the key byte 0x0A and
            /// the length byte 0x0A.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Season", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Season
            {
                get { return _Season; }
                set { _Season = value; }
            }

            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Medal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Medal
            {
                get { return _Medal; }
                set { _Medal = value; }
            }

            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Level
            {
                get { return _Level; }
                set { _Level = value; }
            }

            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Scores
            {
                get { return _Scores; }
                set { _Scores = value; }
            }

            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Rank
            {
                get { return _Rank; }
                set { _Rank = value; }
            }

            /// <summary>
            /// Gives this record its own store for unknown fields, apart from the outer message's
            /// store.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }
}
