using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5960
{
    /// <summary>
    /// The 5960 unit parameters are the 5936 set plus the five collision detection parameters.
    /// </summary>
    internal class UnitParameters:v5936.UnitParameters
    {
        #region Constructors

        /// <summary>
        /// The version number is set after the base constructors run, so 5960 replaces 5936. The
        /// collision parameters are then added to everything inherited from earlier versions.
        /// </summary>
        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd): 
            base (iReadAddrStart, iReadAddrEnd)
            {

                // Supported FW version
                CurrentFirmwareVersion = v5960.MinorVersion.FW_VERSION;

                // Enable Collision Detection Param
                AddParameter(UnitParameterFactory.Factory.CollisionDetectionEnable);
                // Sampling Rate Collision Detection Param
                AddParameter(UnitParameterFactory.Factory.CollisionDetectionSamplingRate);
                // Trigger Location Collision Detection Param
                AddParameter(UnitParameterFactory.Factory.CollisionDetectionTriggerLocation);
                // Trigger Threshold Collision Detection Param
                AddParameter(UnitParameterFactory.Factory.CollisionDetectionTriggerThreshold);
                // Send U2H Message Collision Detection Param
                AddParameter(UnitParameterFactory.Factory.CollisionDetectionSendU2HMessage);
            }

        #endregion Constructors
    }
}
