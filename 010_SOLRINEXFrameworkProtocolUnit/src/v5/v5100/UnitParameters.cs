/*
 * Defines the v5100 parameter table: the constructor hands the read address range to
 * BaseUnitParameters and then registers one typed entry per field through AddParameter. Each entry
 * carries a name, a byte offset counted from the base class's ParamsAddressStart, a boolean flag
 * and a ParameterSecurityLevel, and string entries also carry a length. Offsets run back to back,
 * so each entry's width can be read from the gap to the next: a short takes 2 bytes, an int 4, a
 * byte 1 and a string its given length.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5100
{
    using SOLRINEX.Framework.Protocol.Unit.Interface;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
    using SOLRINEX.Framework.Protocol.Unit.Messages;
    using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

    public class UnitParameters : BaseUnitParameters
    {
        /// <summary>
        /// The table is filled completely during construction, in ascending offset order, so every
        /// entry exists once the object does. The two addresses go only to the base constructor and
        /// are not used again here.
        /// </summary>
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // Offsets 0, 2, 4 and 6 hold four 2-byte shorts back to back, so the next field starts
            // at 8.
            AddParameter(new UnitParameterShort("FirstPowerUp", ParamsAddressStart, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("CalibX", ParamsAddressStart + 2, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("CalibY", ParamsAddressStart + 4, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("CalibZ", ParamsAddressStart + 6, false, ParameterSecurityLevel.Superuser));
            // This is the only entry given an explicit range, 0 to uint.MaxValue. It spans offsets
            // 8 to 11, which is why the next byte entry starts at 12.
            AddParameter(new UnitParameterInt("UnitId", ParamsAddressStart + 8, true, 0u, uint.MaxValue, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("SessionTimeout", ParamsAddressStart + 12, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("SystemMode", ParamsAddressStart + 13, true, ParameterSecurityLevel.Administrator));
            AddParameter(new UnitParameterByte("DallasBuzzerTimer", ParamsAddressStart + 14, true, ParameterSecurityLevel.Superuser));
            // Three 1-byte entries at 12, 13 and 14 leave this short on an odd offset, 15 to 16,
            // because the layout is packed with no alignment padding.
            AddParameter(new UnitParameterShort("SoftwareVersion", ParamsAddressStart + 15, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("BuzzerFlag", ParamsAddressStart + 17, true, ParameterSecurityLevel.Administrator));
            AddParameter(new UnitParameterByte("Sensitivity", ParamsAddressStart + 18, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("SpeedAlert", ParamsAddressStart + 19, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("SpeedBuzzer", ParamsAddressStart + 20, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("GPSTrackingInterval", ParamsAddressStart + 21, true, ParameterSecurityLevel.Superuser));
            // The host, network and login entries from here through Password are the only ones at
            // Developer level, and every other entry uses Superuser or Administrator.
            AddParameter(new UnitParameterShort("HostPort", ParamsAddressStart + 23, true, ParameterSecurityLevel.Developer));
            // For strings the third argument is the byte length, and the next offset is this
            // offset plus that length: 25 + 40 = 65 for APN, 65 + 64 = 129, 129 + 31 = 160, and
            // 160 + 8 = 168 for SvrDriverStatus.
            AddParameter(new UnitParameterString("HostIP", ParamsAddressStart + 25, 40, true, ParameterSecurityLevel.Developer));
            AddParameter(new UnitParameterString("APN", ParamsAddressStart + 65, 64, true, ParameterSecurityLevel.Developer));
            AddParameter(new UnitParameterString("UserName", ParamsAddressStart + 129, 31, true, ParameterSecurityLevel.Developer));
            AddParameter(new UnitParameterString("Password", ParamsAddressStart + 160, 8, true, ParameterSecurityLevel.Developer));
            AddParameter(new UnitParameterByte("SvrDriverStatus", ParamsAddressStart + 168, false, ParameterSecurityLevel.Superuser));
            // Nine shorts, A11 through A33 in row order, fill offsets 169 to 186 in 2-byte steps
            // and end just before SessionNumber at 187.
            AddParameter(new UnitParameterShort("SvdMatrixA11", ParamsAddressStart + 169, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SvdMatrixA12", ParamsAddressStart + 171, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SvdMatrixA13", ParamsAddressStart + 173, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SvdMatrixA21", ParamsAddressStart + 175, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SvdMatrixA22", ParamsAddressStart + 177, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SvdMatrixA23", ParamsAddressStart + 179, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SvdMatrixA31", ParamsAddressStart + 181, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SvdMatrixA32", ParamsAddressStart + 183, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SvdMatrixA33", ParamsAddressStart + 185, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("SessionNumber", ParamsAddressStart + 187, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("TreeVersion", ParamsAddressStart + 189, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("TreeCS", ParamsAddressStart + 190, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("FilterAvgInterval", ParamsAddressStart + 191, true, ParameterSecurityLevel.Superuser));
            // Unlike UnitId, this int is given no range. Its 4 bytes, 193 to 196, put WorkingMode
            // at 197.
            AddParameter(new UnitParameterInt("AggregatesOdometer", ParamsAddressStart + 193, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("WorkingMode", ParamsAddressStart + 197, true, ParameterSecurityLevel.Administrator));
            // 198 + 15 = 213 is where SimId starts, and 213 + 20 = 233 is where
            // PowerDownPollingPeriod starts.
            AddParameter(new UnitParameterString("ModemId", ParamsAddressStart + 198, 15, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterString("SimId", ParamsAddressStart + 213, 20, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("PowerDownPollingPeriod", ParamsAddressStart + 233, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("MnvBlinkingDuration", ParamsAddressStart + 234, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("InstallationTimeout", ParamsAddressStart + 235, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("BiasX", ParamsAddressStart + 236, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("BiasY", ParamsAddressStart + 238, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterShort("TempratureCompensationEnable", ParamsAddressStart + 240, false, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("AbnormalSpeedLimit", ParamsAddressStart + 242, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("SpeedGap", ParamsAddressStart + 243, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("YellowScore", ParamsAddressStart + 244, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("RedScore", ParamsAddressStart + 245, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("ScoreReduceTime", ParamsAddressStart + 246, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("ScoreReduceValue", ParamsAddressStart + 247, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("CalibProcessOnOff", ParamsAddressStart + 248, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("CalibDataOnOff", ParamsAddressStart + 249, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("MatrixDataOnOff", ParamsAddressStart + 250, true, ParameterSecurityLevel.Superuser));
            AddParameter(new UnitParameterByte("AdUdFlag", ParamsAddressStart + 251, true, ParameterSecurityLevel.Administrator));
            // This short covers 252 and 253. Offsets 254 to 259 belong to no entry, so the final
            // byte at 260 does not follow on directly from it.
            AddParameter(new UnitParameterShort("NoComResetTimer", ParamsAddressStart + 252, true, ParameterSecurityLevel.Superuser));
            // This is the last and highest entry, so the mapped block reaches offset 260, which is
            // 261 bytes counted from ParamsAddressStart.
            AddParameter(new UnitParameterByte("GreenEventsEnable", ParamsAddressStart + 260, true, ParameterSecurityLevel.Superuser));
        }
    }
}
