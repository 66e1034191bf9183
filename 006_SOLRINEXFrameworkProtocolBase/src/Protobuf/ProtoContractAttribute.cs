using System;

namespace SOLRINEX.Framework.Protocol.Base.Protobuf
{
    /// <summary>
    /// Marks a class as a protobuf contract. On a derived contract, tag is its sub-type number
    /// within its base contract; SerializerCache registers it there.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ProtoContractAttribute : Attribute
    {
        public ProtoContractAttribute(int tag = 0)
        {
            Tag = tag;
        }

        public int Tag { get; private set; }
    }
}
