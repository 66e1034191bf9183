/*
 * Threshold block with signed enter and exit speeds, a 32-bit duration and its raw bytes;
 * implementers also provide its XML serialization.
 */
using System;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    public interface IMnvThreshold: IXmlSerializable
    {
        Int16 ThresholdEnterSpeed { get; }
        Int16 ThresholdExitSpeed { get; }
        Int32 ThresholdDuration { get; }
        Byte[] Buffer { get;}
    }
}
