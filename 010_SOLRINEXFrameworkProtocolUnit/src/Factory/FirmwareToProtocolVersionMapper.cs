using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using System;
using System.Collections.Generic;

namespace SOLRINEX.Framework.Protocol.Unit.Factory
{
    /// <summary>
    /// Maps between firmware revision and supported protocols.
    /// </summary>
    public class FirmwareToProtocolVersionMapper
    {
        #region Fields

        //Hold the list of firmware version numbers
        private enum FirmwareVersions { V4472 = 4472, V5100 = 5100, V5331 = 5331, V5332 = 5332, V5340 = 5340, V5341 = 5341, V5342 = 5342, V5344 = 5344, V5345 = 5345, V5346 = 5346, V5347 = 5347, V5348 = 5348, V5349 = 5349, V5359 = 5359, V5364 = 5364, V5417 = 5417, V5900 = 5900 };
        //Hold the full list of firmware versions
        private static readonly List<FirmwareVersions> protocolVersions;

        #endregion

        #region Constructors

        static FirmwareToProtocolVersionMapper()
        {
            // Keep this list in ascending order, because the lookup depends on it.
            protocolVersions = new List<FirmwareVersions> { FirmwareVersions.V4472
                                                          , FirmwareVersions.V5100
                                                          , FirmwareVersions.V5331
                                                          , FirmwareVersions.V5332
                                                          , FirmwareVersions.V5340
                                                          , FirmwareVersions.V5341
                                                          , FirmwareVersions.V5342
                                                          , FirmwareVersions.V5344
                                                          , FirmwareVersions.V5345
                                                          , FirmwareVersions.V5346
                                                          , FirmwareVersions.V5347
                                                          , FirmwareVersions.V5348 
                                                          , FirmwareVersions.V5349
                                                          , FirmwareVersions.V5359
                                                          , FirmwareVersions.V5364
                                                          , FirmwareVersions.V5417 
                                                          , FirmwareVersions.V5900
                                                          };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determine the supported protocol version for the given firmware version
        /// </summary>
        /// <param name="firmwareFormattedVersion">The dotted firmware version to determine the protocol version of</param>
        /// <returns>The protocol version supported by the given firmware version</returns>
        public static int GetProtocolVersionFromFirmwareVersion(string firmwareFormattedVersion)
        {
            int firmwareVersion = int.Parse(firmwareFormattedVersion.Replace(".", string.Empty));

            return GetProtocolVersionFromFirmwareVersion(firmwareVersion);
        }
        /// <summary>
        /// Determine the supported protocol version for the given firmware version
        /// </summary>
        /// <param name="firmwareVersion">The firmware version to determine the protocol version of</param>
        /// <returns>The protocol version supported by the given firmware version</returns>
        public static int GetProtocolVersionFromFirmwareVersion(int firmwareVersion)
        {
            // Zero means no lower version has been found yet. This works only because every known
            // version is above zero.
            int selectedProtocol = 0;
            // The loop relies on the list being in ascending order, so the last lower entry seen
            // is the closest one. For example, 5343 gives 5342, 5350 gives 5349 and 6000 gives
            // 5900.
            foreach (FirmwareVersions protocol in protocolVersions)
            {
                // An exact match returns at once, so a later entry never replaces it.
                if ((int)protocol == firmwareVersion)
                {
                    return (int)protocol;
                }
                else if ((int)protocol < firmwareVersion)
                {
                    selectedProtocol = (int)protocol;
                }
            }
            // The input is below 4472, the lowest known version, so the firmware has no supported
            // protocol. For example, 4000 throws here.
            if (selectedProtocol == 0)
            {
                throw new UnsupportedFirmwareException(string.Format("Firmware Version {0} has no supported protocol version", firmwareVersion));
            }
            return selectedProtocol;
        }

        #endregion
    }
}
