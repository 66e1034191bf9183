/*
 * Holds the byte command codes of two end-unit protocols, DS and DU, each split into H2U and U2H
 * sets. Codes are only unique within one set: 3 is CMD_WRITE in DS.H2U but CMD_CALIB_ACK in
 * DS.U2H. A byte must therefore be matched against the set for its protocol and direction. All
 * values fit in an unsigned byte (0–255).
 */
namespace SOLRINEX.Framework.CONSTANTS
{
    public static class ENDUNIT
    {
        public static class PROTOCOL
        {
            /// <summary>
            /// The DS codes are separate from the DU codes even where the names match.
            /// </summary>
            public static class DS
            {
                /// <summary>
                /// Values here are not in numeric order: 10–13 come after 21, and 9, 14–16 and
                /// 22–127 have no name.
                /// </summary>
                public static class H2U
                {
                    public const byte CMD_ACK = 1;
                    public const byte CMD_NAK = 2;
                    public const byte CMD_WRITE = 3;
                    public const byte CMD_READ = 4;
                    public const byte CMD_SETRTC = 5;
                    public const byte CMD_WTDRESET = 6;
                    public const byte CMD_RESETBUFFER = 7;
                    public const byte CMD_3DCALIBSTART = 8;
                    public const byte CMD_SVRSTATUS = 17;
                    public const byte CMD_STARTFACTORY = 18;
                    public const byte CMD_ENDFACTORY = 19;
                    public const byte CMD_PREPARE2RUP = 20;
                    public const byte CMD_BURNIMAGE = 21;
                    public const byte CMD_CALIBUNIT = 10;
                    public const byte CMD_ERASEFLASH = 11;
                    public const byte CMD_TREECS = 12;
                    public const byte CMD_FLASHUNIT = 13;
                    /// <summary>
                    /// 128 and 129 set the top bit of the byte. Casting them to sbyte would turn
                    /// them negative.
                    /// </summary>
                    public const byte CMD_INITDOWNLOAD = 128;
                    public const byte CMD_VSP = 129;
                }

                /// <summary>
                /// In DS, CMD_ACK and CMD_NAK use 1 and 2 in both sets, but 3 and above name
                /// different commands.
                /// </summary>
                public static class U2H
                {
                    public const byte CMD_ACK = 1;
                    public const byte CMD_NAK = 2;
                    public const byte CMD_CALIB_ACK = 3;
                    public const byte CMD_RD_LST = 4;
                    public const byte CMD_GRAPH_DATA = 5;
                    public const byte CMD_DALLAS = 6;
                    public const byte CMD_RECONNECT = 7;
                    public const byte CMD_RESET = 8;
                    public const byte CMD_MNV_CMD = 9;
                    public const byte CMD_GPS = 12;
                    public const byte CMD_START_INSTALLATION = 13;
                    public const byte CMD_END_INSTALLATION = 14;
                    public const byte CMD_UNIT_STATE = 15;
                    public const byte CMD_SSN_BIAS = 16;
                    public const byte CMD_FACTORY_STATUS = 18;
                    public const byte CMD_CALIB_POINTS = 19;
                    public const byte CMD_GET_RTC = 20;
                    public const byte CMD_READY_TO_FLASH = 22;
                    public const byte CMD_DISCONNECT_PWR = 23;
                    public const byte CMD_RECONNECT_PWR = 24;
                    public const byte CMD_TAMPERING_UNIT = 25;
                    public const byte CMD_POST_PROBLEM = 32;
                    public const byte CMD_BATTERY_STATUS = 33;
                    /// <summary>
                    /// This shares 33 with CMD_BATTERY_STATUS, so a switch cannot list both as case
                    /// labels, and a received 33 matches both names.
                    /// </summary>
                    public const byte CMD_BATTERY_UNDER_25 = 33;
                    public const byte CMD_BATTERY_UNDER_4 = 34;
                    public const byte CMD_CHRG_OVER_TMP = 36;
                    public const byte CMD_CHRG_TMP_OK = 37;
                    public const byte CMD_MODEM_OVER_TMP = 38;
                    public const byte CMD_MODEM_TMP_OK = 39;
                    public const byte CMD_UNIT_OVER_TMP = 40;
                    public const byte CMD_UNIT_TMP_OK = 41;
                    public const byte CMD_SESSION_STATISTICS = 48;
                    public const byte CMD_MATRIX_POINTS = 52;
                    public const byte CMD_WRITE_ACK = 53;
                    /// <summary>
                    /// 102 is the highest DS.U2H code. Codes 41–47 and 49–51 have no name in this
                    /// set.
                    /// </summary>
                    public const byte CMD_GENERIC_COMMAND = 102;
                }
            }

            /// <summary>
            /// DU reuses many DS names at different numbers. CMD_TREECS is 12 in DS.H2U but 19
            /// here.
            /// </summary>
            public static class DU
            {
                public static class H2U
                {
                    /// <summary>
                    /// There is no CMD_NAK here: 2 is CMD_BIAS, unlike DS.H2U, where 2 is CMD_NAK.
                    /// </summary>
                    public const byte CMD_ACK = 1;
                    public const byte CMD_BIAS = 2;
                    public const byte CMD_WRITE = 3;
                    public const byte CMD_READ = 4;
                    public const byte CMD_SETRTC = 5;
                    public const byte CMD_WTDRESET = 6;
                    public const byte CMD_RESETBUFFER = 7;
                    public const byte CMD_SVRSTATUS = 17;
                    /// <summary>
                    /// 18 is CMD_STARTFACTORY in DS.H2U but CMD_AUTOCALIBRATION here.
                    /// </summary>
                    public const byte CMD_AUTOCALIBRATION = 18;
                    public const byte CMD_TREECS = 19;
                    /// <summary>
                    /// 254 is one below the largest byte value, 255.
                    /// </summary>
                    public const byte CMD_HWTEST = 254;
                }

                public static class U2H
                {
                    public const byte CMD_ACK = 1;
                    public const byte CMD_NAK = 2;
                    public const byte CMD_CALIB_ACK = 3;
                    public const byte CMD_RD_LST = 4;
                    public const byte CMD_KEEP_ALIVE = 5;
                    public const byte CMD_DALLAS = 6;
                    public const byte CMD_RECONNECT = 7;
                    public const byte CMD_RESET = 8;
                    public const byte CMD_MNV_CMD = 9;
                    public const byte CMD_GPS = 12;
                    public const byte CMD_MDM_SW_RESET = 13;
                    public const byte CMD_MDM_RELAY_RESET = 14;
                    public const byte CMD_TREE_CS = 15;
                    public const byte CMD_SESSION_CALIB = 16;
                    /// <summary>
                    /// This shares 16 with CMD_SESSION_CALIB, so code that switches on the byte
                    /// cannot tell the two apart.
                    /// </summary>
                    public const byte CMD_SSN_BIAS = 16;
                    /// <summary>
                    /// Codes 150–152 and 237–239 form two blocks well above the low-numbered codes
                    /// 1–16.
                    /// </summary>
                    public const byte CMD_CALIB_DATA_READY = 150;
                    public const byte CMD_CIMI_ID = 151;
                    public const byte CMD_STATISTICS = 152;
                    public const byte CMD_START_INSTALLATION = 237;
                    public const byte CMD_END_INSTALLATION = 238;
                    public const byte CMD_SPEED_PROBLEM = 239;
                }
            }
        }
    }
}
