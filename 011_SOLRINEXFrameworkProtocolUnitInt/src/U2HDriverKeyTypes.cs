/*
 * Driver key kinds as bytes; iButton1 shares Dallas's value 0, so the two compare equal.
 */
namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public enum U2HDriverKeyTypes : byte
    {
        Dallas = 0,
        RFID = 1,
        iButton1 = Dallas,
        iButton2 = 2
    }
}
