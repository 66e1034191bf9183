namespace SOLRINEX.Framework.Protocol.Unit.Message.Field
{
    /// <summary>
    /// The trailing byte of a unit message that its data length counts besides the data fields
    /// (the checksum), as the "+ 1" in the message sizes of the other messages.
    /// </summary>
    public static class AdditionalInfoField
    {
        public const int FieldSize = 1;
    }
}
