/*
 * Extends the 5729 parameter table for firmware 5732. It keeps everything the base constructor
 * registers, sets the current firmware version to 5732 and adds speed-validator and trip-health
 * parameters from the shared factory.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v5.v5729;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5732
{
    public class UnitParameters : SOLRINEX.Framework.Protocol.Unit.v5.v5729.UnitParameters
    {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd)
            : base(iReadAddrStart, iReadAddrEnd)
        {
            // The base constructor has already run at this point, so this assignment replaces any
            // version the base set.
            CurrentFirmwareVersion = 5732;
            // These additions come after the base parameters, so the 5732 table is the 5729 set
            // plus these entries.
            AddParameter(UnitParameterFactory.Factory.SpeedValidatorEnable);
            AddParameter(UnitParameterFactory.Factory.SpeedValidatorMinimumSpeed);
            AddParameter(UnitParameterFactory.Factory.SpeedValidatorSpeedCalcGap);
            AddParameter(UnitParameterFactory.Factory.SpeedValidatorMaxGRPOintsForHeading);
            AddParameter(UnitParameterFactory.Factory.SpeedValidatorHeadingChangeFactor);
            AddParameter(UnitParameterFactory.Factory.SpeedValidatorTimeInterval);
            AddParameter(UnitParameterFactory.Factory.TripHealthMessageEnable);
        }
    }
}
