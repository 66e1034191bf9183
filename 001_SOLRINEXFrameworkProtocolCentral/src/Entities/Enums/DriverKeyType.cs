/*
 * Byte-sized enum of driver key kinds; DALLAS is the zero value.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    public enum DriverKeyType : byte
    {
        DALLAS,
        RFID,
        PersonalId,
        DriverId
    }
}
