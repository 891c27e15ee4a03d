/*
 * Protobuf-net message of nine unsigned counters, sent as tags 1 to 9. These are total and add
 * counts for Follow, Fans, Black and Star, plus MsgAddNum. The first eight are required and always
 * written. MsgAddNum is optional and is left out when it is 0. Unrecognised fields are kept in the
 * extension object and written back out on serialization.
 */
using System;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRelationStat")]
    public class RetRelationStat : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// All nine counters default to 0 until they are set or decoded.
        /// </summary>
        private uint _FollowNum;
        private uint _FollowAddNum;
        private uint _FansNum;
        private uint _FansAddNum;
        private uint _BlackNum;
        private uint _BlackAddNum;
        private uint _StarNum;
        private uint _StarAddNum;
        private uint _MsgAddNum;
        private global::ProtoBuf.IExtension extensionObject;
		
        /// <summary>
        /// Required, so even a 0 is written. Because tags 1 to 9 each fit in one key byte, a
        /// message with all eight required counters at 0 takes sixteen bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"FollowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FollowNum
        {
            get { return _FollowNum; }
            set { _FollowNum = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FollowAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FollowAddNum
        {
            get { return _FollowAddNum; }
            set { _FollowAddNum = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FansNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FansNum
        {
            get { return _FansNum; }
            set { _FansNum = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FansAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FansAddNum
        {
            get { return _FansAddNum; }
            set { _FansAddNum = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"BlackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint BlackNum
        {
            get { return _BlackNum; }
            set { _BlackNum = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"BlackAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint BlackAddNum
        {
            get { return _BlackAddNum; }
            set { _BlackAddNum = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"StarNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint StarNum
        {
            get { return _StarNum; }
            set { _StarNum = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"StarAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint StarAddNum
        {
            get { return _StarAddNum; }
            set { _StarAddNum = value; }
        }

        /// <summary>
        /// The only optional field. With a default of 0, it is left out when it is 0 and reads back
        /// as 0 when absent. A reader therefore cannot tell an unset MsgAddNum from one explicitly
        /// set to 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"MsgAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MsgAddNum
        {
            get { return _MsgAddNum; }
            set { _MsgAddNum = value; }
        }

        /// <summary>
        /// Creates the extension store lazily, only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
