namespace SOLRINEX.Framework.Protocol.Unit.Interface.Parameters
{
    /// <summary>
    /// Values are spaced apart and ordered, so a larger value always means a stricter level.
    /// </summary>
    public enum ParameterSecurityLevel : byte
    {
        /// <summary>
        /// No security level required
        /// </summary>
        NONE = 0,

        /// <summary>
        /// Lowest security level required. e.g. Writing VehicleType
        /// </summary>
        Lowest = 5,

        /// <summary>
        /// Low security level required. e.g. Fleet management available
        /// </summary>
        Low = 10,

        /// <summary>
        /// Below Normal security level required. e.g. Section includes some thing normaly not to be changed.
        /// </summary>
        BelowNormal = 30,

        /// <summary>
        /// Normal security level required. e.g. GPRS parameters
        /// </summary>
        Normal = 50,

        /// <summary>
        /// Above normal security level required. e.g. High security communication parameters. Hidden
        /// </summary>
        AboveNormal = 70,

        /// <summary>
        /// Highest security level required. Not available for firmware update. Only for reset factory 
        /// </summary>
        High = 90,

        /// <summary>
        /// Highest security level required. Restricted to advanced or SW developmend.
        /// </summary>
        Highest = 95,

        /// <summary>
        /// Critical security level required. NEVER to be changed...Ever!
        /// </summary>
        Critical = 250,

        /// <summary>
        /// 255 is the byte maximum and is reserved for an unknown level.
        /// </summary>
        UNKNOWN = 255,

        // Access levels named in the releases' parameter tables, by the role allowed to change
        // the parameter; a larger value is still a stricter level.
        Default = NONE,
        Viewer = 1,
        DistributorCanView = 2,
        Compatability = 3,
        Install = 12,
        Technician = 14,
        Service = 16,
        Dallas = 20,
        Backend = 25,
        Svr = 26,
        Supervisor = 35,
        PASSWORD_LEVEL_2 = 40,
        Level50 = Normal,
        Level_50 = Normal,
        Daf = 55,
        Administrator = 60,
        Superuser = 75,
        HighPrivilege = 80,
        Manufacturer = 85,
        SwLdr = 88,
        SwLdrAssy = 89,
        SpecialReadWriteAccess = 92,
        Developer = 93,
        System = 94,
        NoAccess = 251
    }
}
