namespace SOLRINEX.Framework.Protocol.App.Message
{
    /// <summary>
    /// Unit firmware versions the application messages refer to.
    /// </summary>
    public static class MessageUnitFWVersions
    {
        /// <summary>
        /// The first firmware version; messages built without a known version use it.
        /// </summary>
        public const int FirstVersion = 1;
    }
}
