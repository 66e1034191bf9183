/*
 * Write-only counterpart to IU2HDallasMessage: a setter for DallasData, with no base interface.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HDallasMessageModifier
    {
        byte[] DallasData { set; }
    }
}
