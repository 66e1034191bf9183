/*
 * Adds a short FirmwareVersion and an int FirmwareStartAddress to the generic command message
 * fields.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HFirmwareParamsMessage : IU2HGenericCommandMessage
    {
        short FirmwareVersion { get; }
        int FirmwareStartAddress { get; }
    }
}
