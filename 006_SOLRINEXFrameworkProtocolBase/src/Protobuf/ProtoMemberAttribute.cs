using System;

namespace SOLRINEX.Framework.Protocol.Base.Protobuf
{
    /// <summary>
    /// Marks a property or field of a contract with its protobuf field number.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class ProtoMemberAttribute : Attribute
    {
        public ProtoMemberAttribute(int tag)
        {
            Tag = tag;
        }

        public int Tag { get; private set; }
    }
}
