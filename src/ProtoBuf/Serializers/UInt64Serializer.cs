using System;
using ProtoBuf.Compiler;
using ProtoBuf.Meta;
#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
#else

#endif

namespace ProtoBuf.Serializers
{
    internal sealed class UInt64Serializer : IProtoSerializer
    {
        private static readonly System.Type expectedType = typeof(UInt64);

        public UInt64Serializer(ProtoBuf.Meta.TypeModel model)
        {
        }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }

        public System.Type ExpectedType { get { return expectedType; } }

        public object Read(object value, ProtoReader source)
        {
            return source.ReadUInt64();
        }
        public void Write(object value, ProtoWriter dest)
        {
            ProtoWriter.WriteUInt64((ulong)value, dest);
        }
    }
}
