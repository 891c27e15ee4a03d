using System;
using ProtoBuf.Compiler;
using ProtoBuf.Meta;
#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
#else
#endif


namespace ProtoBuf.Serializers
{
    internal class UInt16Serializer : IProtoSerializer
    {
        private static readonly Type expectedType = typeof(UInt16);

        public UInt16Serializer(ProtoBuf.Meta.TypeModel model)
        {
        }

        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }

        public virtual Type ExpectedType { get { return expectedType; } }

        public virtual object Read(object value, ProtoReader source) {
            return source.ReadUInt16();
        }
        public virtual void Write(object value, ProtoWriter dest) {
            ProtoWriter.WriteUInt16((UInt16)value, dest);
        }
    }
}
