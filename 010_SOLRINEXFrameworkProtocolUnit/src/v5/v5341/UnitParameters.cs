/*
 * Extends the inherited parameter table. Four names are retired, and new entries are registered at
 * fixed offsets from ParamsAddressStart, each with a width type and the DistributorCanView level.
 * The base constructor runs first, so these changes apply on top of everything the ancestors
 * registered.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Param;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5341
{
    public class UnitParameters : v5340.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // Entries are retired by name alone, so no offset or width is given.
            AddObsoleteParameter("BiasX");
            AddObsoleteParameter("BiasY");
            AddObsoleteParameter("TempratureCompensationEnable");
            AddObsoleteParameter("TreeVersion");
            // SpeakerGainLevel sits at offset 189, apart from the block below, which starts at
            // 236.
            AddParameter(new UnitParameterByte("SpeakerGainLevel", ParamsAddressStart + 189, true, ParameterSecurityLevel.DistributorCanView));
            // Offsets 236 to 241 are consecutive single-byte entries.
            AddParameter(new UnitParameterByte("AccXDeltaBetweenSamples", ParamsAddressStart + 236, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("XSlopBiasRange", ParamsAddressStart + 237, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("AccDeltaFromMedian", ParamsAddressStart + 238, true, ParameterSecurityLevel.DistributorCanView));
            // This is the only entry here that passes false as the third argument; every other
            // entry passes true.
            AddParameter(new UnitParameterByte("AccCountBetweenTwoSamples", ParamsAddressStart + 239, false, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("GPSMultFactor", ParamsAddressStart + 240, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("AccVarShape", ParamsAddressStart + 241, true, ParameterSecurityLevel.DistributorCanView));
            // Bytes at 261 to 266 follow, which leaves offsets 242 to 260 unassigned in this file.
            AddParameter(new UnitParameterByte("DriverIdInBP", ParamsAddressStart + 261, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("IgnitionMode", ParamsAddressStart + 262, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("IgnitionOffVoltageLevel", ParamsAddressStart + 263, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("IgnitionOnVoltageLevel", ParamsAddressStart + 264, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("GpsMinSatNum", ParamsAddressStart + 265, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("MaxTimeBetweenEvToGPS", ParamsAddressStart + 266, true, ParameterSecurityLevel.DistributorCanView));
            // Each Int entry advances the offset by four, from 267 to 271 and then to 275, where
            // the next byte sits.
            AddParameter(new UnitParameterInt("TypicalSensitivityFactor", ParamsAddressStart + 267, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterInt("AccSampleCount", ParamsAddressStart + 271, true, ParameterSecurityLevel.DistributorCanView));
            AddParameter(new UnitParameterByte("SensitivityFactorEn", ParamsAddressStart + 275, true, ParameterSecurityLevel.DistributorCanView));
        }
    }
}
