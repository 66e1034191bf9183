/*
 * Fleet speed violation data tied to a landmark: the base carries the event, time span and speeds,
 * and this class adds the landmark id as protobuf member 9.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Protobuf;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
    /// <summary>
    /// speed violation data event class, comparing by value.
    /// </summary>
    [ProtoContract(50)]
    public class LandmarkFleetSpeedData : FleetSpeedData
    {
        [ProtoMember(9)]
        public int LandmarkId { get; set; }

        /// <summary>
        /// Marked obsolete as an error, so any source code that calls it fails to compile.
        /// </summary>
        [Obsolete("Use the other CTOR", true)]
        public LandmarkFleetSpeedData() {}

        public LandmarkFleetSpeedData(IDrivingEvent drivingEvent, DateTime startTime, DateTime endTime,
                                      double maxSpeed, double speedLimit, int landmarkId)
            :base(drivingEvent, startTime, endTime, maxSpeed, speedLimit)
        {
            LandmarkId = landmarkId;
        }

        /// <summary>
        /// Copy constructor used by Clone to carry the landmark id across.
        /// </summary>
        protected LandmarkFleetSpeedData(LandmarkFleetSpeedData data) : base(data)
        {
            LandmarkId = data.LandmarkId;
        }

        public override object Clone()
        {
            return new LandmarkFleetSpeedData(this);
        }        
    }
}
