/*
 * Unit parameter set for firmware 5930. It is built on the v5928 set with the same read address
 * window. The constructor then sets CurrentFirmwareVersion to 5930, overwriting any value the base
 * constructors assigned, and adds three live idling parameters from the shared factory.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5930
{
    internal class UnitParameters:v5928.UnitParameters
    {
        #region Constructors

        internal UnitParameters(int iReadAddrStart, int iReadAddrEnd): 
            base (iReadAddrStart, iReadAddrEnd)
        {
            CurrentFirmwareVersion = v5930.MinorVersion.FW_VERSION;

            // Live IDling Enable Param
            AddParameter(UnitParameterFactory.Factory.LiveIdlingEnable);

            // Live IDling Start Event Param
            AddParameter(UnitParameterFactory.Factory.LiveIdlingStartEvent);

            // Live IDling Periodic Notification Interval Param
            AddParameter(UnitParameterFactory.Factory.LiveIdlingPeriodicNotificationInterval);
        }
       
        #endregion Constructors
    }
}
