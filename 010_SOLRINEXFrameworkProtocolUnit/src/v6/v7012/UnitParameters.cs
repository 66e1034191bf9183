/*
 * Extends the v7011 parameter set for firmware 7012 with four more parameters. It also records an
 * address window that starts at isMotorcycle.
 */
#region Using Directives

using SOLRINEX.Framework.Protocol.Unit.v6.Parameters;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7012 {

    public class UnitParameters : v7011.UnitParameters {

        /// <summary>
        /// Bounds of that window, both inclusive, set once in the constructor.
        /// </summary>
        internal int MotorCyclesStartAddress;
        internal int MotorCyclesEndAddress;

        #region Ctor

        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = MinorVersion.FW_VERSION;

            MotorCyclesStartAddress = UnitParameterFactory.Factory.isMotorcycle.StartAddress;
            
            AddParameter(UnitParameterFactory.Factory.isMotorcycle);
            AddParameter(UnitParameterFactory.Factory.coreParamsID);
            AddParameter(UnitParameterFactory.Factory.useSensorsProcessorGravity);
            AddParameter(UnitParameterFactory.Factory.gravityCorrectorV2Enabled);

            // The end is the last byte of gravityCorrectorV2Enabled, inclusive: a start of 0x200
            // with MaxByteCount 4 gives 0x203.
            MotorCyclesEndAddress = UnitParameterFactory.Factory.gravityCorrectorV2Enabled.StartAddress + UnitParameterFactory.Factory.gravityCorrectorV2Enabled.MaxByteCount - 1;
        }
        
        #endregion
    }
}
