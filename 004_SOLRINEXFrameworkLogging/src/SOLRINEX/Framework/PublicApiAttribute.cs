/*
 * JetBrains marker that treats the target and its members as used. The comment argument is
 * ignored.
 */
using System;
using JetBrains.Annotations;

namespace SOLRINEX.Framework
{
    [MeansImplicitUse(ImplicitUseTargetFlags.WithMembers)]
    public sealed class PublicAPIAttribute : Attribute
    {
        public PublicAPIAttribute()
        {
        }

        public PublicAPIAttribute(string comment)
        {
        }
    }
}
