/*
 * Central message contract exposing its IFileImportData payload through a read-only Data property.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages
{
    public interface IFileImportMessage : ICentralMessage
    {
        IFileImportData Data { get; }
    }
}
