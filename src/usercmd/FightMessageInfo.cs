/*
 * Declares protobuf-net message contracts for hero groups, hero levels and boxes, as plain data
 * holders with no behaviour beyond property access. Each ProtoMember gives a property its field
 * tag and wire encoding, and the contract name appears only in the schema, not in the serialized
 * bytes. The nesting is shown in the code: StAckCarryHeroList carries lists of HeroPosInfo and
 * HeroInfo, StAckLevelUpHero wraps one HeroInfo, and MsgBoxInfo holds BoxInfo slots and a
 * GridBoxInfo list. Each class implements IExtensible, so fields it does not declare are kept on
 * read and written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace usercmd
{
    /// <summary>
    /// Its single field is marked IsRequired, so protobuf-net writes Group even when it is 0 (two
    /// bytes: 0x08 0x00) and the receiver always gets an explicit value.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StReqCarryHero")]
    public class StReqCarryHero : IExtensible
    {
        private uint _Group;
        /// <summary>
        /// Starts null and is only assigned through Extensible.GetExtensionObject; it holds the raw
        /// data of unknown fields, so those fields survive a deserialize-then-serialize cycle. The
        /// same field in every class below works the same way.
        /// </summary>
        private IExtension extensionObject;

        public StReqCarryHero()
        {
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference and not
        /// from the class's public members.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The field is passed by ref so the helper can store a newly created extension object
            // in it when createIfMissing is true; with false, an untouched instance gets null
            // back.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// TwosComplement on a uint is a plain varint. For example, Group = 3 is written as tag
        /// byte 0x08 (field 1, wire type 0) followed by 0x03, while uint.MaxValue needs five value
        /// bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Group", DataFormat = DataFormat.TwosComplement)]
        public uint Group
        {
            get { return this._Group; }
            set { this._Group = value; }
        }
    }

    /// <summary>
    /// Both fields are optional with default 0. protobuf-net skips a field equal to its
    /// DefaultValue, so an instance with both at 0 serializes to zero bytes, and on read an absent
    /// field keeps its 0 initializer.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MsgSyncFightHero")]
    public class MsgSyncFightHero : IExtensible
    {
        private uint _TypeID = 0;
        private uint _NextID = 0;
        private IExtension extensionObject;

        public MsgSyncFightHero()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = @"TypeID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint TypeID
        {
            get { return this._TypeID; }
            set { this._TypeID = value; }
        }

        /// <summary>
        /// Because the initializer matches the DefaultValue, an explicit 0 sent for NextID cannot
        /// be told apart from NextID being absent.
        /// </summary>
        [DefaultValue(0L), ProtoMember(2, IsRequired = false, Name = @"NextID", DataFormat = DataFormat.TwosComplement)]
        public uint NextID
        {
            get { return this._NextID; }
            set { this._NextID = value; }
        }
    }

    /// <summary>
    /// All three fields are required and always written. For example, TypeID 1001, Level 5 and Num
    /// 2 encode as 08 E9 07 10 05 18 02, which is seven bytes, because 1001 needs two varint bytes
    /// (105 with the continuation bit set, then 7).
    /// </summary>
    [Serializable, ProtoContract(Name = @"HeroInfo")]
    public class HeroInfo : IExtensible
    {
        private uint _TypeID;
        private uint _Level;
        private uint _Num;
        private IExtension extensionObject;

        public HeroInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"TypeID", DataFormat = DataFormat.TwosComplement)]
        public uint TypeID
        {
            get { return this._TypeID; }
            set { this._TypeID = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
        public uint Level
        {
            get { return this._Level; }
            set { this._Level = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
        public uint Num
        {
            get { return this._Num; }
            set { this._Num = value; }
        }
    }

    /// <summary>
    /// This has the same layout as StReqChangeGroupIndex (one required uint at tag 1). Since no
    /// type name is on the wire, the bytes of either one parse cleanly as the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StAckChangeGroupIndex")]
    public class StAckChangeGroupIndex : IExtensible
    {
        private uint _Group;
        private IExtension extensionObject;

        public StAckChangeGroupIndex()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"Group", DataFormat = DataFormat.TwosComplement)]
        public uint Group
        {
            get { return this._Group; }
            set { this._Group = value; }
        }
    }

    [Serializable, ProtoContract(Name = @"StReqChangeGroupIndex")]
    public class StReqChangeGroupIndex : IExtensible
    {
        private uint _Group;
        private IExtension extensionObject;

        public StReqChangeGroupIndex()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"Group", DataFormat = DataFormat.TwosComplement)]
        public uint Group
        {
            get { return this._Group; }
            set { this._Group = value; }
        }
    }

    /// <summary>
    /// Pairs a TypeID with a Grid, and both are required. It appears only as an element of the
    /// three group lists in StAckCarryHeroList.
    /// </summary>
    [Serializable, ProtoContract(Name = @"HeroPosInfo")]
    public class HeroPosInfo : IExtensible
    {
        private uint _TypeID;
        private uint _Grid;
        private IExtension extensionObject;

        public HeroPosInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"TypeID", DataFormat = DataFormat.TwosComplement)]
        public uint TypeID
        {
            get { return this._TypeID; }
            set { this._TypeID = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"Grid", DataFormat = DataFormat.TwosComplement)]
        public uint Grid
        {
            get { return this._Grid; }
            set { this._Grid = value; }
        }
    }

    /// <summary>
    /// The list properties are get-only over readonly lists created at construction. protobuf-net
    /// fills them by appending to the existing instance, which therefore must never be null.
    /// Reading into an instance that already holds items adds to them rather than replacing them.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StAckCarryHeroList")]
    public class StAckCarryHeroList : IExtensible
    {
        private uint _GroupIndex;
        /// <summary>
        /// All three lists share one element type, so which list a HeroPosInfo lands in depends
        /// only on its field tag (2, 3 or 4). Reordering or renumbering these tags would silently
        /// move heroes between groups.
        /// </summary>
        private readonly List<HeroPosInfo> _Group1 = new List<HeroPosInfo>();
        private readonly List<HeroPosInfo> _Group2 = new List<HeroPosInfo>();
        private readonly List<HeroPosInfo> _Group3 = new List<HeroPosInfo>();
        private readonly List<HeroInfo> _HeroList = new List<HeroInfo>();
        private IExtension extensionObject;

        public StAckCarryHeroList()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Required, so it is always written. Nothing in this class ties its value to which of
        /// Group1 to Group3 holds entries.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"GroupIndex", DataFormat = DataFormat.TwosComplement)]
        public uint GroupIndex
        {
            get { return this._GroupIndex; }
            set { this._GroupIndex = value; }
        }

        /// <summary>
        /// Each element is written as its own length-prefixed field carrying the list's tag, with
        /// no packing. For example, a HeroPosInfo with TypeID 7 and Grid 1 becomes 12 04 08 07 10
        /// 01. An empty list writes nothing and reads back as empty, not null.
        /// </summary>
        [ProtoMember(2, Name = @"Group1", DataFormat = DataFormat.Default)]
        public List<HeroPosInfo> Group1
        {
            get { return this._Group1; }
        }

        [ProtoMember(3, Name = @"Group2", DataFormat = DataFormat.Default)]
        public List<HeroPosInfo> Group2
        {
            get { return this._Group2; }
        }

        [ProtoMember(4, Name = @"Group3", DataFormat = DataFormat.Default)]
        public List<HeroPosInfo> Group3
        {
            get { return this._Group3; }
        }

        /// <summary>
        /// Same repeated encoding with tag 5 (prefix byte 0x2A). Element order is kept as written.
        /// </summary>
        [ProtoMember(5, Name = @"HeroList", DataFormat = DataFormat.Default)]
        public List<HeroInfo> HeroList
        {
            get { return this._HeroList; }
        }
    }

    /// <summary>
    /// Every field is optional with default 0, so any of them that is 0 is omitted. A Ret of 0 is
    /// therefore indistinguishable from a missing Ret.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StAckAddHeroToGroup")]
    public class StAckAddHeroToGroup : IExtensible
    {
        private uint _Ret;
        private uint _Group;
        private uint _TypeID;
        private uint _Grid;
        private IExtension extensionObject;

        public StAckAddHeroToGroup()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = @"Ret", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint Ret
        {
            get { return this._Ret; }
            set { this._Ret = value; }
        }

        [DefaultValue(0L), ProtoMember(2, IsRequired = false, Name = @"Group", DataFormat = DataFormat.TwosComplement)]
        public uint Group
        {
            get { return this._Group; }
            set { this._Group = value; }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired = false, Name = @"TypeID", DataFormat = DataFormat.TwosComplement)]
        public uint TypeID
        {
            get { return this._TypeID; }
            set { this._TypeID = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"Grid", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint Grid
        {
            get { return this._Grid; }
            set { this._Grid = value; }
        }
    }

    /// <summary>
    /// All three fields are required, so even an all-zero request costs six bytes: a tag byte plus
    /// 0x00 for each field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StReqAddHeroToGroup")]
    public class StReqAddHeroToGroup : IExtensible
    {
        private uint _Group;
        private uint _SrcTypeID;
        private uint _DstTypeID;
        private IExtension extensionObject;

        public StReqAddHeroToGroup()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"Group", DataFormat = DataFormat.TwosComplement)]
        public uint Group
        {
            get { return this._Group; }
            set { this._Group = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"SrcTypeID", DataFormat = DataFormat.TwosComplement)]
        public uint SrcTypeID
        {
            get { return this._SrcTypeID; }
            set { this._SrcTypeID = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"DstTypeID", DataFormat = DataFormat.TwosComplement)]
        public uint DstTypeID
        {
            get { return this._DstTypeID; }
            set { this._DstTypeID = value; }
        }
    }

    /// <summary>
    /// Info defaults to null and is omitted when null. After reading a message without field 1 it
    /// stays null, so check it before reading its members.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StAckLevelUpHero")]
    public class StAckLevelUpHero : IExtensible
    {
        private HeroInfo _Info = null;
        private IExtension extensionObject;

        public StAckLevelUpHero()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// DataFormat.Default on a message type writes it as a length-prefixed nested message under
        /// tag 1 (prefix byte 0x0A).
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired = false, Name = @"Info", DataFormat = DataFormat.Default)]
        public HeroInfo Info
        {
            get { return this._Info; }
            set { this._Info = value; }
        }
    }

    /// <summary>
    /// Its one required field is always written, even when TypeID is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"StReqLevelUpHero")]
    public class StReqLevelUpHero : IExtensible
    {
        private uint _TypeID;
        private IExtension extensionObject;

        public StReqLevelUpHero()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"TypeID", DataFormat = DataFormat.TwosComplement)]
        public uint TypeID
        {
            get { return this._TypeID; }
            set { this._TypeID = value; }
        }
    }

    /// <summary>
    /// BoxType starts at BoxType_Free in both its initializer and its DefaultValue, so that value
    /// is omitted on write and restored on read. Num and LeftTime rely on uint's implicit 0, which
    /// matches their DefaultValue.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BoxInfo")]
    public class BoxInfo : IExtensible
    {
        private enumBoxType _BoxType = enumBoxType.BoxType_Free;
        private uint _Num;
        private uint _LeftTime;
        private IExtension extensionObject;

        public BoxInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The enum is written as a varint of its underlying numeric value, not its name, so
        /// changing the numbers in enumBoxType changes what is sent on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"BoxType", DataFormat = DataFormat.TwosComplement), DefaultValue(enumBoxType.BoxType_Free)]
        public enumBoxType BoxType
        {
            get { return this._BoxType; }
            set { this._BoxType = value; }
        }

        [DefaultValue(0L), ProtoMember(2, IsRequired = false, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
        public uint Num
        {
            get { return this._Num; }
            set { this._Num = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"LeftTime", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint LeftTime
        {
            get { return this._LeftTime; }
            set { this._LeftTime = value; }
        }
    }

    /// <summary>
    /// All five fields are optional with defaults, so a GridBoxInfo left at every default has an
    /// empty body. Inside MsgBoxInfo.GridBox it still takes two bytes, 0x1A then a length of 0, and
    /// so still counts as a list element.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GridBoxInfo")]
    public class GridBoxInfo : IExtensible
    {
        private enumBoxType _BoxType = enumBoxType.BoxType_Free;
        private uint _Grid = 0;
        private bool _IsLock = false;
        private uint _LeftTime = 0;
        private uint _NeedMoney = 0;
        private IExtension extensionObject;

        public GridBoxInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = @"BoxType", DataFormat = DataFormat.TwosComplement), DefaultValue(enumBoxType.BoxType_Free)]
        public enumBoxType BoxType
        {
            get { return this._BoxType; }
            set { this._BoxType = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"Grid", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint Grid
        {
            get { return this._Grid; }
            set { this._Grid = value; }
        }

        /// <summary>
        /// A bool with DataFormat.Default is a varint of 0 or 1. False is omitted, and true is
        /// written as 0x18 0x01.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"IsLock", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool IsLock
        {
            get { return this._IsLock; }
            set { this._IsLock = value; }
        }

        [DefaultValue(0L), ProtoMember(4, IsRequired = false, Name = @"LeftTime", DataFormat = DataFormat.TwosComplement)]
        public uint LeftTime
        {
            get { return this._LeftTime; }
            set { this._LeftTime = value; }
        }

        [DefaultValue(0L), ProtoMember(5, IsRequired = false, Name = @"NeedMoney", DataFormat = DataFormat.TwosComplement)]
        public uint NeedMoney
        {
            get { return this._NeedMoney; }
            set { this._NeedMoney = value; }
        }
    }

    /// <summary>
    /// Holds two single BoxInfo slots that default to null and a GridBoxInfo list. A slot missing
    /// from the input stays null after reading, while the list is never null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MsgBoxInfo")]
    public class MsgBoxInfo : IExtensible
    {
        private BoxInfo _FreeBox = null;
        private BoxInfo _EmpireBox = null;
        private readonly List<GridBoxInfo> _GridBox = new List<GridBoxInfo>();
        private IExtension extensionObject;

        public MsgBoxInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(null), ProtoMember(1, IsRequired = false, Name = @"FreeBox", DataFormat = DataFormat.Default)]
        public BoxInfo FreeBox
        {
            get { return this._FreeBox; }
            set { this._FreeBox = value; }
        }

        /// <summary>
        /// This slot has the same type as FreeBox but uses tag 2, so the tag alone decides which
        /// slot a BoxInfo is read into.
        /// </summary>
        [DefaultValue(null), ProtoMember(2, IsRequired = false, Name = @"EmpireBox", DataFormat = DataFormat.Default)]
        public BoxInfo EmpireBox
        {
            get { return this._EmpireBox; }
            set { this._EmpireBox = value; }
        }

        /// <summary>
        /// Like the lists in StAckCarryHeroList, it is get-only, filled by appending and written as
        /// one length-prefixed field per element under tag 3, in list order.
        /// </summary>
        [ProtoMember(3, Name = @"GridBox", DataFormat = DataFormat.Default)]
        public List<GridBoxInfo> GridBox
        {
            get { return this._GridBox; }
        }
    }
}
