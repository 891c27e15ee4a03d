/*
 * Defines the protobuf-net contracts for the user service's replies: a login result, one player's
 * full profile, three lists of player entries (followed, fans, blocked), and a request and reply
 * about speaking, plus a speaker's state. Each class only holds data. protobuf-net reads the
 * ProtoContract and ProtoMember attributes to map each property to a numbered field, so the tag
 * numbers and formats must match the peer's schema; the C# property names do not. Every class
 * keeps an IExtension slot, so fields it does not declare survive a read followed by a later
 * write. The list replies hold nested entry classes, and each entry is sent as a length-prefixed
 * sub-message inside repeated field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace usercmd
{

/// <summary>
/// Login reply whose four fields are all marked required. protobuf-net writes each one even when it
/// holds its default, so an Id of 0 still goes out as key 0x10 followed by a one-byte varint 0.
/// </summary>
[Serializable, ProtoContract(Name = @"RetLoginMsg")]
public class RetLoginMsg : IExtensible
{
    private string _Account;
    /// <summary>
    /// DataFormat.Default on a string means a length-delimited field: a length prefix followed by
    /// the UTF-8 bytes of the text.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
    public string Account
    {
        get { return this._Account; }
        set { this._Account = value; }
    }
    private ulong _Id;
    /// <summary>
    /// TwosComplement stores the ulong as a plain base-128 varint, so small ids stay short. For
    /// example, 300 becomes the two bytes 0xAC 0x02, while any value at or above 2^63 takes the
    /// full ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
    public ulong Id
    {
        get { return this._Id; }
        set { this._Id = value; }
    }
    private string _Password;
    [ProtoMember(3, IsRequired = true, Name = @"Password", DataFormat = DataFormat.Default)]
    public string Password
    {
        get { return this._Password; }
        set { this._Password = value; }
    }
    private string _NickName;
    [ProtoMember(4, IsRequired = true, Name = @"NickName", DataFormat = DataFormat.Default)]
    public string NickName
    {
        get { return this._NickName; }
        set { this._NickName = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// protobuf-net calls this with true while reading, so an unknown field has somewhere to be
    /// stored. While writing it passes false, and a null result means there is nothing extra to
    /// append.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
/// <summary>
/// Full profile of one player. Tags 1 to 14 are required and always written. Tags 15 to 36 are
/// optional, and protobuf-net leaves each one out whenever it equals its DefaultValue, so a reader
/// cannot tell a zero count or empty string from an absent field.
/// </summary>
[Serializable, ProtoContract(Name = @"RetDetailInfo")]
public class RetDetailInfo : IExtensible
{
    private ulong _Id;
    [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
    public ulong Id
    {
        get { return this._Id; }
        set { this._Id = value; }
    }
    private string _Account;
    [ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
    public string Account
    {
        get { return this._Account; }
        set { this._Account = value; }
    }
    private string _Password;
    [ProtoMember(3, IsRequired = true, Name = @"Password", DataFormat = DataFormat.Default)]
    public string Password
    {
        get { return this._Password; }
        set { this._Password = value; }
    }
    private uint _Icon;
    [ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
    public uint Icon
    {
        get { return this._Icon; }
        set { this._Icon = value; }
    }
    private uint _Location;
    [ProtoMember(5, IsRequired = true, Name = @"Location", DataFormat = DataFormat.TwosComplement)]
    public uint Location
    {
        get { return this._Location; }
        set { this._Location = value; }
    }
    private uint _Money;
    [ProtoMember(6, IsRequired = true, Name = @"Money", DataFormat = DataFormat.TwosComplement)]
    public uint Money
    {
        get { return this._Money; }
        set { this._Money = value; }
    }
    private string _Sign;
    [ProtoMember(7, IsRequired = true, Name = @"Sign", DataFormat = DataFormat.Default)]
    public string Sign
    {
        get { return this._Sign; }
        set { this._Sign = value; }
    }
    private uint _Sex;
    [ProtoMember(8, IsRequired = true, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
    public uint Sex
    {
        get { return this._Sex; }
        set { this._Sex = value; }
    }
    private uint _PlayNum;
    [ProtoMember(9, IsRequired = true, Name = @"PlayNum", DataFormat = DataFormat.TwosComplement)]
    public uint PlayNum
    {
        get { return this._PlayNum; }
        set { this._PlayNum = value; }
    }
    private uint _FirstNum;
    [ProtoMember(10, IsRequired = true, Name = @"FirstNum", DataFormat = DataFormat.TwosComplement)]
    public uint FirstNum
    {
        get { return this._FirstNum; }
        set { this._FirstNum = value; }
    }
    private uint _KillNum;
    [ProtoMember(11, IsRequired = true, Name = @"KillNum", DataFormat = DataFormat.TwosComplement)]
    public uint KillNum
    {
        get { return this._KillNum; }
        set { this._KillNum = value; }
    }
    private uint _DeadNum;
    [ProtoMember(12, IsRequired = true, Name = @"DeadNum", DataFormat = DataFormat.TwosComplement)]
    public uint DeadNum
    {
        get { return this._DeadNum; }
        set { this._DeadNum = value; }
    }
    /// <summary>
    /// A bool goes on the wire as a varint 0 or 1. Because this field is required, it is written
    /// even when false.
    /// </summary>
    private bool _IsFollow;
    [ProtoMember(13, IsRequired = true, Name = @"IsFollow", DataFormat = DataFormat.Default)]
    public bool IsFollow
    {
        get { return this._IsFollow; }
        set { this._IsFollow = value; }
    }
    private bool _CanModify;
    [ProtoMember(14, IsRequired = true, Name = @"CanModify", DataFormat = DataFormat.Default)]
    public bool CanModify
    {
        get { return this._CanModify; }
        set { this._CanModify = value; }
    }
    private uint _FollowNum;
    /// <summary>
    /// DefaultValue((uint)0) matches the field's implicit starting value. An omitted field leaves
    /// the backing field untouched on read, so the two must agree; otherwise a sender's 0 would
    /// reappear at the receiver as the initializer's value.
    /// </summary>
    [ProtoMember(15, IsRequired = false, Name = @"FollowNum", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint FollowNum
    {
        get { return this._FollowNum; }
        set { this._FollowNum = value; }
    }
    private uint _FansNum;
    /// <summary>
    /// From tag 16 on, the field key (tag &lt;&lt; 3 | wire type) is at least 128 and needs two
    /// varint bytes. For example, this field's key is 16 &lt;&lt; 3 = 128, sent as 0x80 0x01.
    /// </summary>
    [ProtoMember(16, IsRequired = false, Name = @"FansNum", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint FansNum
    {
        get { return this._FansNum; }
        set { this._FansNum = value; }
    }
    private uint _StarNum;
    [ProtoMember(17, IsRequired = false, Name = @"StarNum", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint StarNum
    {
        get { return this._StarNum; }
        set { this._StarNum = value; }
    }
    private bool _ShowPos;
    [ProtoMember(18, IsRequired = false, Name = @"ShowPos", DataFormat = DataFormat.Default), DefaultValue(false)]
    public bool ShowPos
    {
        get { return this._ShowPos; }
        set { this._ShowPos = value; }
    }
    /// <summary>
    /// The empty-string initializer mirrors DefaultValue(""), so an Email left unset is never
    /// written and never reads back as null. A sender that assigns null also writes nothing, and
    /// the receiver sees "".
    /// </summary>
    private string _Email = "";
    [ProtoMember(19, IsRequired = false, Name = @"Email", DataFormat = DataFormat.Default), DefaultValue("")]
    public string Email
    {
        get { return this._Email; }
        set { this._Email = value; }
    }
    private uint _Age;
    [ProtoMember(20, IsRequired = false, Name = @"Age", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint Age
    {
        get { return this._Age; }
        set { this._Age = value; }
    }
    private uint _Level;
    [ProtoMember(21, IsRequired = false, Name = @"Level", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint Level
    {
        get { return this._Level; }
        set { this._Level = value; }
    }
    private uint _Scores;
    [ProtoMember(22, IsRequired = false, Name = @"Scores", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint Scores
    {
        get { return this._Scores; }
        set { this._Scores = value; }
    }
    private bool _IsBind;
    [ProtoMember(23, IsRequired = false, Name = @"IsBind", DataFormat = DataFormat.Default), DefaultValue(false)]
    public bool IsBind
    {
        get { return this._IsBind; }
        set { this._IsBind = value; }
    }
    private uint _MaxLevel;
    [ProtoMember(24, IsRequired = false, Name = @"MaxLevel", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint MaxLevel
    {
        get { return this._MaxLevel; }
        set { this._MaxLevel = value; }
    }
    private uint _MaxScores;
    [ProtoMember(25, IsRequired = false, Name = @"MaxScores", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint MaxScores
    {
        get { return this._MaxScores; }
        set { this._MaxScores = value; }
    }
    private uint _IconBox;
    [ProtoMember(26, IsRequired = false, Name = @"IconBox", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint IconBox
    {
        get { return this._IconBox; }
        set { this._IconBox = value; }
    }
    /// <summary>
    /// Repeated field 27 has no setter; protobuf-net fills the list created here by adding to it.
    /// Deserializing into an instance that already holds items therefore appends rather than
    /// replaces. Without IsPacked each element carries its own key, and 27 &lt;&lt; 3 is 216, so
    /// three items cost three two-byte keys plus their varints.
    /// </summary>
    private readonly List<uint> _IBoxList = new List<uint>();
    [ProtoMember(27, Name = @"IBoxList", DataFormat = DataFormat.TwosComplement)]
    public List<uint> IBoxList
    {
        get { return this._IBoxList; }
    }
    /// <summary>
    /// Like Email, this string defaults to "" on both the field and the attribute, so an empty
    /// NewIcon adds no bytes to the message.
    /// </summary>
    private string _NewIcon = "";
    [ProtoMember(28, IsRequired = false, Name = @"NewIcon", DataFormat = DataFormat.Default), DefaultValue("")]
    public string NewIcon
    {
        get { return this._NewIcon; }
        set { this._NewIcon = value; }
    }
    private string _PassIcon = "";
    [ProtoMember(29, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default), DefaultValue("")]
    public string PassIcon
    {
        get { return this._PassIcon; }
        set { this._PassIcon = value; }
    }
    private uint _AudienceNum;
    [ProtoMember(30, IsRequired = false, Name = @"AudienceNum", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint AudienceNum
    {
        get { return this._AudienceNum; }
        set { this._AudienceNum = value; }
    }
    private string _AudienceUrl = "";
    [ProtoMember(31, IsRequired = false, Name = @"AudienceUrl", DataFormat = DataFormat.Default), DefaultValue("")]
    public string AudienceUrl
    {
        get { return this._AudienceUrl; }
        set { this._AudienceUrl = value; }
    }
    private uint _LoveUseNum;
    [ProtoMember(32, IsRequired = false, Name = @"LoveUseNum", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint LoveUseNum
    {
        get { return this._LoveUseNum; }
        set { this._LoveUseNum = value; }
    }
    private uint _LoveNum;
    [ProtoMember(33, IsRequired = false, Name = @"LoveNum", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint LoveNum
    {
        get { return this._LoveNum; }
        set { this._LoveNum = value; }
    }
    private uint _OLState;
    [ProtoMember(34, IsRequired = false, Name = @"OLState", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint OLState
    {
        get { return this._OLState; }
        set { this._OLState = value; }
    }
    private uint _AudienceTime;
    [ProtoMember(35, IsRequired = false, Name = @"AudienceTime", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint AudienceTime
    {
        get { return this._AudienceTime; }
        set { this._AudienceTime = value; }
    }
    /// <summary>
    /// The tag number 36 and wire type are what the peer matches on. The property can only be
    /// renamed freely if the Name attribute and tag stay as they are.
    /// </summary>
    private uint _Carrer;
    [ProtoMember(36, IsRequired = false, Name = @"Carrer", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint Carrer
    {
        get { return this._Carrer; }
        set { this._Carrer = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}




/// <summary>
/// Reply listing the players being followed. An empty list writes no bytes for field 1, so the
/// whole message can have zero length and still read back with an empty, non-null players list.
/// </summary>
[Serializable, ProtoContract(Name = @"RetFollowList")]
public class RetFollowList : IExtensible
{
    /// <summary>
    /// Each entry is written as its own length-prefixed sub-message under tag 1, in list order, and
    /// read back in that same order.
    /// </summary>
    private readonly List<FollowUser> _players = new List<FollowUser>();
    [ProtoMember(1, Name = @"players", DataFormat = DataFormat.Default)]
    public List<FollowUser> players
    {
        get { return this._players; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// One entry of the follow list. It is identified by its contract name FollowUser rather than
    /// by its nesting inside RetFollowList.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FollowUser")]
    public class FollowUser : IExtensible
    {
        private ulong _Id;
        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
        private string _Account;
        [ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
        public string Account
        {
            get { return this._Account; }
            set { this._Account = value; }
        }
        private uint _Icon;
        [ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return this._Icon; }
            set { this._Icon = value; }
        }
        private uint _Sex;
        [ProtoMember(4, IsRequired = true, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return this._Sex; }
            set { this._Sex = value; }
        }
        /// <summary>
        /// Msg is a required text field that only this entry type carries. Because FanUser has no
        /// such field, its State sits at tag 5 rather than 6.
        /// </summary>
        private string _Msg;
        [ProtoMember(5, IsRequired = true, Name = @"Msg", DataFormat = DataFormat.Default)]
        public string Msg
        {
            get { return this._Msg; }
            set { this._Msg = value; }
        }
        private uint _State;
        [ProtoMember(6, IsRequired = true, Name = @"State", DataFormat = DataFormat.TwosComplement)]
        public uint State
        {
            get { return this._State; }
            set { this._State = value; }
        }
        /// <summary>
        /// PassIcon is the entry's only optional field, so an empty value is left out of the
        /// entry's bytes entirely.
        /// </summary>
        private string _PassIcon = "";
        [ProtoMember(7, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default), DefaultValue("")]
        public string PassIcon
        {
            get { return this._PassIcon; }
            set { this._PassIcon = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}

/// <summary>
/// Reply listing the player's fans, with the same shape as the follow list; only the entry type
/// differs.
/// </summary>
[Serializable, ProtoContract(Name = @"RetFansList")]
public class RetFansList : IExtensible
{
    private readonly List<FanUser> _players = new List<FanUser>();
    [ProtoMember(1, Name = @"players", DataFormat = DataFormat.Default)]
    public List<FanUser> players
    {
        get { return this._players; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"FanUser")]
    public class FanUser : IExtensible
    {
        private ulong _Id;
        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
        private string _Account;
        [ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
        public string Account
        {
            get { return this._Account; }
            set { this._Account = value; }
        }
        private uint _Icon;
        [ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return this._Icon; }
            set { this._Icon = value; }
        }
        private uint _Sex;
        [ProtoMember(4, IsRequired = true, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return this._Sex; }
            set { this._Sex = value; }
        }
        /// <summary>
        /// The same State value is tag 6 in FollowUser and BlackUser, so the three entry contracts
        /// are not interchangeable on the wire even though they share most property names.
        /// </summary>
        private uint _State;
        [ProtoMember(5, IsRequired = true, Name = @"State", DataFormat = DataFormat.TwosComplement)]
        public uint State
        {
            get { return this._State; }
            set { this._State = value; }
        }
        private string _PassIcon = "";
        [ProtoMember(6, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default), DefaultValue("")]
        public string PassIcon
        {
            get { return this._PassIcon; }
            set { this._PassIcon = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}

/// <summary>
/// Reply listing blocked players. Its entries add BeEatNum at tag 5, which pushes State to tag 6.
/// </summary>
[Serializable, ProtoContract(Name = @"RetBlackList")]
public class RetBlackList : IExtensible
{
    private readonly List<BlackUser> _players = new List<BlackUser>();
    [ProtoMember(1, Name = @"players", DataFormat = DataFormat.Default)]
    public List<BlackUser> players
    {
        get { return this._players; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"BlackUser")]
    public class BlackUser : IExtensible
    {
        private ulong _Id;
        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
        private string _Account;
        [ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
        public string Account
        {
            get { return this._Account; }
            set { this._Account = value; }
        }
        private uint _Icon;
        [ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return this._Icon; }
            set { this._Icon = value; }
        }
        private uint _Sex;
        [ProtoMember(4, IsRequired = true, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return this._Sex; }
            set { this._Sex = value; }
        }
        /// <summary>
        /// BeEatNum is required, so every blocked entry carries it even when it is 0.
        /// </summary>
        private uint _BeEatNum;
        [ProtoMember(5, IsRequired = true, Name = @"BeEatNum", DataFormat = DataFormat.TwosComplement)]
        public uint BeEatNum
        {
            get { return this._BeEatNum; }
            set { this._BeEatNum = value; }
        }
        private uint _State;
        [ProtoMember(6, IsRequired = true, Name = @"State", DataFormat = DataFormat.TwosComplement)]
        public uint State
        {
            get { return this._State; }
            set { this._State = value; }
        }
        private string _PassIcon = "";
        [ProtoMember(7, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default), DefaultValue("")]
        public string PassIcon
        {
            get { return this._PassIcon; }
            set { this._PassIcon = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}



/// <summary>
/// Reply to ReqToSpeak. RetCode is always written, while Money and Time are written only when
/// non-zero, so a reply carrying just a RetCode of 0 encodes to the two bytes 0x08 0x00.
/// </summary>
[Serializable, ProtoContract(Name = @"RetToSpeak")]
public class RetToSpeak : IExtensible
{
    private uint _RetCode;
    [ProtoMember(1, IsRequired = true, Name = @"RetCode", DataFormat = DataFormat.TwosComplement)]
    public uint RetCode
    {
        get { return this._RetCode; }
        set { this._RetCode = value; }
    }
    /// <summary>
    /// default(uint) is 0 and equals the DefaultValue attribute, so an absent Money reads back as
    /// 0, the same as one sent as 0.
    /// </summary>
    private uint _Money = default(uint);
    [ProtoMember(2, IsRequired = false, Name = @"Money", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint Money
    {
        get { return this._Money; }
        set { this._Money = value; }
    }
    private uint _Time = default(uint);
    [ProtoMember(3, IsRequired = false, Name = @"Time", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
    public uint Time
    {
        get { return this._Time; }
        set { this._Time = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// Request with no fields: the message type alone signals the request, and an instance serializes
/// to zero bytes. Any fields a peer adds are kept in the extension object instead of being dropped.
/// </summary>
[Serializable, ProtoContract(Name = @"ReqToSpeak")]
public class ReqToSpeak : IExtensible
{
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

/// <summary>
/// Speaker state in which all five fields are required, so every one of them is written on every
/// message, zeros included.
/// </summary>
[Serializable, ProtoContract(Name = @"RetSpeakUser")]
public class RetSpeakUser : IExtensible
{
    private ulong _ID;
    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
    public ulong ID
    {
        get { return this._ID; }
        set { this._ID = value; }
    }
    private string _Name;
    [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
        get { return this._Name; }
        set { this._Name = value; }
    }
    /// <summary>
    /// NeedTm and TotalTm are independent unsigned values. Any subtraction between them wraps
    /// around if the first is larger; for example, 5u - 7u gives 4294967294.
    /// </summary>
    private uint _NeedTm;
    [ProtoMember(3, IsRequired = true, Name = @"NeedTm", DataFormat = DataFormat.TwosComplement)]
    public uint NeedTm
    {
        get { return this._NeedTm; }
        set { this._NeedTm = value; }
    }
    private uint _TotalTm;
    [ProtoMember(4, IsRequired = true, Name = @"TotalTm", DataFormat = DataFormat.TwosComplement)]
    public uint TotalTm
    {
        get { return this._TotalTm; }
        set { this._TotalTm = value; }
    }
    /// <summary>
    /// This flag-like value is a uint, not a bool. The varint wire form is the same, but any
    /// non-zero number arrives intact, so a test against 1 and a test against 0 disagree for a
    /// value such as 2.
    /// </summary>
    private uint _IsBaned;
    [ProtoMember(5, IsRequired = true, Name = @"IsBaned", DataFormat = DataFormat.TwosComplement)]
    public uint IsBaned
    {
        get { return this._IsBaned; }
        set { this._IsBaned = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}

}
