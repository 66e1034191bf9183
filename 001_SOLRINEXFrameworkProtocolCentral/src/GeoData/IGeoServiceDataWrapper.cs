/*
 * Holder that exposes one settable geo service payload as Data.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.GeoData
{
    public interface IGeoServiceDataWrapper
    {
        IGeoServiceData Data { get; set; }
    }
}
