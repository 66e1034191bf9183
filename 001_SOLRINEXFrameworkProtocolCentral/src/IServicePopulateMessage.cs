/*
 * Central message contract exposing its IServicePopulateData payload, such as ServicePopulateData,
 * through read-only Data.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Message;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Proto;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages
{
    public interface IServicePopulateMessage : ICentralMessage
    {
        IServicePopulateData Data { get; }
    }
}
