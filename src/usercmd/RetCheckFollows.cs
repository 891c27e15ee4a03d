/*
 * Protobuf-net reply holding a list of FollowFlag entries, each pairing a 64-bit Id with an
 * IsFollow flag. The outer message writes each entry as its own length-delimited field 1, keeping
 * list order. Each entry writes Id as field 1 and IsFollow as field 2. Both levels keep fields
 * they do not recognise in their own extension object, so these survive a round trip.
 */
using System;
using System.Collections.Generic;

namespace usercmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetCheckFollows")]
    public class RetCheckFollows : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Created once and never replaced, so Follows is never null. Decoding adds entries to this
        /// same list, which means a reply with no entries leaves it empty rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::usercmd.RetCheckFollows.FollowFlag> _Follows = new global::System.Collections.Generic.List<global::usercmd.RetCheckFollows.FollowFlag>();
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Creates the extension store only when createIfMissing is true; otherwise it returns the
        /// current value, which stays null until something has been stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, Name=@"Follows", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::usercmd.RetCheckFollows.FollowFlag> Follows
        {
            get { return _Follows; }
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FollowFlag")]
        public class FollowFlag : global::ProtoBuf.IExtensible
        {
            private ulong _Id;
            private bool _IsFollow;
            private global::ProtoBuf.IExtension extensionObject;

            /// <summary>
            /// Id is written as a plain varint, so large 64-bit values take up to ten bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            /// <summary>
            /// Required, so a false flag is still sent as varint 0 instead of being left out.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool IsFollow
            {
                get { return _IsFollow; }
                set { _IsFollow = value; }
            }

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
    }
}
