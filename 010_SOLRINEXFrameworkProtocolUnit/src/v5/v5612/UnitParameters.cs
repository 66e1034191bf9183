/*
 * Firmware 5612 set: after the parameters inherited through v5607 it appends fifteen more in two
 * blocks, six with an Rf prefix and nine with a Ps prefix, in the order listed.
 */
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5612 {
    public class UnitParameters : v5.v5607.UnitParameters {
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd) : base(iReadAddrStart, iReadAddrEnd) {
            CurrentFirmwareVersion = 5612;
            // The Rf block holds the node count, network learning, audio, health frequency and two
            // enable flags.
            AddParameter(UnitParameterFactory.Factory.RfNodesNumber);
            AddParameter(UnitParameterFactory.Factory.RfLearnNet);
            AddParameter(UnitParameterFactory.Factory.RfEnableAudio);
            AddParameter(UnitParameterFactory.Factory.RfHealthFrequency);
            AddParameter(UnitParameterFactory.Factory.RfAlmexEnabled);
            AddParameter(UnitParameterFactory.Factory.RfNetworkEnabled);
            // The Ps block holds an enable flag, approach and violation thresholds, repetition,
            // grace and query timing, then an IP address and a port number.
            AddParameter(UnitParameterFactory.Factory.PsEnablePostedSpeed);
            AddParameter(UnitParameterFactory.Factory.PsApproachingAfterDeceleration);
            AddParameter(UnitParameterFactory.Factory.PsApproachingSpeedLimitThreshold);
            AddParameter(UnitParameterFactory.Factory.PsSpeedLimitViolationTolerance);
            AddParameter(UnitParameterFactory.Factory.PsMessgaeRepetitionFrequency);
            AddParameter(UnitParameterFactory.Factory.PsEventRegistrationGracePeriod);
            AddParameter(UnitParameterFactory.Factory.PsQueryFrequency);
            AddParameter(UnitParameterFactory.Factory.PsIpAddress);
            AddParameter(UnitParameterFactory.Factory.PsPortNumber);
        }
    }
}
