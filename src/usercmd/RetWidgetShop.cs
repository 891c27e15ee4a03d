/*
 * Protobuf-net reply with four required unsigned balances, Money, EMoney, HEMoney and DEMoney, at
 * fields 1 to 4, and a list of WidNode entries at field 5. Each WidNode carries Id, Num, Cd and
 * State as required fields 1 to 4, plus an optional RNum at field 5 that is omitted when it is 0.
 * Both levels keep unrecognised fields in their own extension object and write them back out on
 * serialization.
 */
using System;
using System.Collections.Generic;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetWidgetShop")]
    public class RetWidgetShop : global::ProtoBuf.IExtensible
    {
        
        private uint _Money;
        private uint _EMoney;
        private uint _HEMoney;
        private uint _DEMoney;
        /// <summary>
        /// Readonly and pre-created, so Objects is never null. Decoding appends one WidNode per
        /// field-5 entry, in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::usercmd.RetWidgetShop.WidNode> _Objects = new global::System.Collections.Generic.List<global::usercmd.RetWidgetShop.WidNode>();
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The four balances are required, so each is written even when 0. Their key bytes are
        /// 0x08, 0x10, 0x18 and 0x20, each followed by the value's varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Money
        {
            get { return _Money; }
            set { _Money = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint EMoney
        {
            get { return _EMoney; }
            set { _EMoney = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"HEMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint HEMoney
        {
            get { return _HEMoney; }
            set { _HEMoney = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DEMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint DEMoney
        {
            get { return _DEMoney; }
            set { _DEMoney = value; }
        }

        /// <summary>
        /// Each WidNode is written as its own field-5 entry: key byte 0x2A, then the length, then
        /// the node's bytes. An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::usercmd.RetWidgetShop.WidNode> Objects
        {
            get { return _Objects; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WidNode")]
        public class WidNode : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Id here is a 32-bit value, unlike the 64-bit Id in the other reply records.
            /// </summary>
            private uint _Id;
            private uint _Num;
            private uint _Cd;
            private uint _State;

            private uint _RNum;

            private global::ProtoBuf.IExtension extensionObject;

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            /// <summary>
            /// Num, Cd and State are required, so each node always carries these fields, even when
            /// a value is 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Num
            {
                get { return _Num; }
                set { _Num = value; }
            }

            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Cd
            {
                get { return _Cd; }
                set { _Cd = value; }
            }

            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint State
            {
                get { return _State; }
                set { _State = value; }
            }

            /// <summary>
            /// Optional with a default of 0, so it is left out when it is 0. The key byte 0x28
            /// therefore appears only for a nonzero RNum; for example, 3 encodes as 0x28 0x03.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(uint))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"RNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint RNum
            {
                get { return _RNum; }
                set { _RNum = value; }
            }

            /// <summary>
            /// Gives each node its own store for unknown fields, apart from the outer message's
            /// store.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }
}
