/*
 * Extends IU2HMessage with a raw DallasData byte array exposed for reading only.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HDallasMessage : IU2HMessage
    {
        byte[] DallasData { get; }
    }
}
