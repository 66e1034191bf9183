/*
 * Byte-sized enum that names the source of a driver key, with zero meaning unknown.
 */
namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    public enum DriverKeySource : byte
    {
        Unknown = 0,
        DAI = 1,
        PeopleNet = 2,
        Sadran = 3,
        QHOS = 4,
        Ticketer = 5,
        IntegrationApi = 6
    }
}
