/*
 * Describes a message with an Id, two untyped object slots and a read-only InitTime.
 */
using System;

namespace SOLRINEX.Framework.Threads
{
    internal interface IQThreadMessage
    {
        int Id { get; set; }
        object ObjA { get; set; }
        object ObjB { get; set; }
        DateTime InitTime { get; }
    }

}
