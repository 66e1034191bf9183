using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events
{
    /// <summary>
    /// Reports an engine on or off change together with the position at that moment.
    /// </summary>
    public interface IEngineStatusMessage : IUnitMessage
    {
        /// <summary>
        /// Indicates whether Engine is on or off
        /// </summary>
        bool IsEngineON { get; }

        /// <summary>
        /// Battery Status
        /// </summary>
        UInt32 BatteryVoltage { get; }
       
        /// <summary>
        /// Unit Session Number
        /// </summary>
        UInt16 SessionNumber { get; }

        /// <summary>
        /// Unit Timestamp of Ignition
        /// </summary>
        DateTime IgnitionTimeStamp { get; }

        /// <summary>
        /// GPS Information
        /// </summary>
        IGPSInfo GPS { get; }

        /// <summary>
        /// Indicates If the Position is GPS or Gsm Cell Id 
        /// </summary>
        Boolean IsEstimated { get; }
    }
}
