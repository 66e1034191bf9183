using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Proto;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto.Interface;
using SOLRINEX.Framework.Utils;


namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Events.Proto
{
    #region METamperingData
    [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoContractAttribute(21)]
    public class METamperingData : UnitSessionData, IMETamperingData
    {
        private byte _MEStatus;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(1)]
        public  byte MEStatus
        {
            get { return _MEStatus; }
            set { _MEStatus = value; }
        }

        private byte _MEDeviceNumber;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(2)]
        public  byte MEDeviceNumber
        {
            get { return _MEDeviceNumber; }
            set { _MEDeviceNumber = value; }
        }
        
        private byte _MELowVisibility;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(3)]
        public  byte MELowVisibility
        {
            get { return _MELowVisibility; }
            set { _MELowVisibility = value; }
        }

        public METamperingData() { }

        public METamperingData(IMETamperingData data) : base(data)
        {
            MEStatus = data.MEStatus;
            MEDeviceNumber = data.MEDeviceNumber;
            MELowVisibility = data.MELowVisibility;
        }

        public override string ToString()
        {
            string result = string.Format("{0}, DeviceNum: {1}, Status: {2}, LowVisibility {3}", base.ToString(),
                MEDeviceNumber, MEStatus, MELowVisibility);
            Contract.Ensures(Contract.Result<string>() != null);
            return result;
        }

        public bool Equals(IMETamperingData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && other.MEStatus == MEStatus && other.MEDeviceNumber == MEDeviceNumber && other.MELowVisibility == MELowVisibility;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as METamperingData);
        }

        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            result = (result*397) ^ MEStatus.GetHashCode();
            result = (result*397) ^ MEDeviceNumber.GetHashCode();
            result = (result*397) ^ MELowVisibility.GetHashCode();
            return result;
        }
    }
    #endregion

    #region PostedSpeedData
    [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoContractAttribute(14)]
    public class PostedSpeedData : UnitSessionData, IPostedSpeedData
    {
        private LocationInfo _StartLocation;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(1)]
        public LocationInfo StartLocation
        {
            get { return _StartLocation; }
            set { _StartLocation = value; }
        }

        private LocationInfo _MaxLocation;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(2)]
        public LocationInfo MaxLocation
        {
            get { return _MaxLocation; }
            set { _MaxLocation = value; }
        }

        private LocationInfo _EndLocation;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(3)]
        public LocationInfo EndLocation
        {
            get { return _EndLocation; }
            set { _EndLocation = value; }
        }

        private double _SpeedLimitKmh;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(4)]
        public double SpeedLimitKmh
        {
            get { return _SpeedLimitKmh; }
            set { _SpeedLimitKmh = value; }
        }

        private SpeedLimitType _LimitType;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(5)]
        public SpeedLimitType LimitType
        {
            get { return _LimitType; }
            set { _LimitType = value; }
        }

        public PostedSpeedData() { }

        public PostedSpeedData(IPostedSpeedData data) : base(data)
        {
            StartLocation = data.StartLocation;
            MaxLocation = data.MaxLocation;
            EndLocation = data.EndLocation;
            SpeedLimitKmh = data.SpeedLimitKmh;
            LimitType = data.LimitType;
        }

        public TimeSpan Duration
        {
          get
          {
            if (StartLocation == null || EndLocation == null)
              return TimeSpan.Zero;

            if (StartLocation.Timestamp == DateTime.MinValue || EndLocation.Timestamp == DateTime.MinValue)
              return TimeSpan.Zero;

            return EndLocation.Timestamp - StartLocation.Timestamp;
          }
        }

        public override string ToString()
        {
          string result = string.Format("{0}, StartLocation: {1}, MaxLocation: {2}, EndLocation: {3}, SpeedLimitKmh: {4}, LimitType: {5}",
              base.ToString(), StartLocation, MaxLocation, EndLocation, SpeedLimitKmh, LimitType);
          Contract.Ensures(Contract.Result<string>() != null);
          return result;
        }

      public bool Equals(PostedSpeedData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && Equals(other.StartLocation, StartLocation) && Equals(other.MaxLocation, MaxLocation) && Equals(other.EndLocation, EndLocation) && other.SpeedLimitKmh.Equals(SpeedLimitKmh) && other.LimitType.Equals(LimitType);
        }

      public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as PostedSpeedData);
        }
        
        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            result = (result*397) ^ (StartLocation != null ? StartLocation.GetHashCode() : 0);
            result = (result*397) ^ (MaxLocation != null ? MaxLocation.GetHashCode() : 0);
            result = (result*397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
            result = (result*397) ^ SpeedLimitKmh.GetHashCode();
            result = (result*397) ^ LimitType.GetHashCode();
            return result;
        }
    }
    #endregion

    #region EcmDataData
    [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoContractAttribute(16)]
    public class EcmDataData : UnitSessionData, IEcmDataData
    {

        private global::SOLRINEX.Framework.Protocol.Base.Protobuf.EcmParamsDictionary _EcmData;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(1)]
        public  global::SOLRINEX.Framework.Protocol.Base.Protobuf.EcmParamsDictionary EcmData
        {
            get { return _EcmData; }
            set { _EcmData = value; }
        }

        public EcmDataData()
        {
            EcmData = new global::SOLRINEX.Framework.Protocol.Base.Protobuf.EcmParamsDictionary();
            Source = Source.ECM;
        }

        public EcmDataData(IEcmDataData data) : base(data)
        {
            EcmData = data.EcmData;
            Source = Source.ECM;
        }

        #region EcmDataData_mtd

        public  IEnumerable<int> Keys { get { return EcmData.Keys; } }
        public  IEnumerable<string> Values { get { return EcmData.Values; } }
        public  string this[int key]
        {
            get { return EcmData[key]; }
            set { EcmData[key] = value; }
        }
        #endregion // EcmDataData_mtd

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as EcmDataData);
        }

        public bool Equals(EcmDataData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && Equals(other.EcmData, EcmData);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode()*397 ^ (EcmData != null ? EcmData.GetHashCode() : 0);
        }

        public override string ToString()
        {
            string result = string.Format("{0}, EcmData: {1}", base.ToString(), EcmData);
            Contract.Ensures(Contract.Result<string>() != null);
            return result;
        }
    }
    #endregion // EcmDataData

    #region LocationInfo
    [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoContractAttribute()]
    public class LocationInfo
    {
        private double _Latitude;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(1)]
        public double Latitude
        {
            get { return _Latitude; }
            set { _Latitude = value; }
        }

        private double _Longitude;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(2)]
        public double Longitude
        {
            get { return _Longitude; }
            set { _Longitude = value; }
        }

        private double _SpeedKmh;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(3)]
        public double SpeedKmh
        {
            get { return _SpeedKmh; }
            set { _SpeedKmh = value; }
        }

        private double _DistanceKm;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(4)]
        public double DistanceKm
        {
            get { return _DistanceKm; }
            set { _DistanceKm = value; }
        }

        private int _Heading;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(5)]
        public int Heading
        {
            get { return _Heading; }
            set { _Heading = value; }
        }

        private int _NumSatellites;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(6)]
        public int NumSatellites
        {
            get { return _NumSatellites; }
            set { _NumSatellites = value; }
        }

        private double _Hdop;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(7)]
        public double Hdop
        {
            get { return _Hdop; }
            set { _Hdop = value; }
        }

        private global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoDateTime _TimestampWrapper;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(8)]
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoDateTime TimestampWrapper
        {
            get { return _TimestampWrapper; }
            set { _TimestampWrapper = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime Timestamp
        {
            get { return TimestampWrapper; }
            set { TimestampWrapper = value; }
        }

        public double DistanceMiles
        {
            get { return Utils.ToMiles(DistanceKm); }
        }

        public int DistanceM
        {
            get { return (int)(DistanceKm * 1000); }
        }

        public double SpeedMiles
        {
            get { return Utils.ToMiles(SpeedKmh); }
        }

        public bool IsMessageValid
        {
            get { return IsLocationValid && (SpeedKmh <= 250) && (NumSatellites <= 12) && (Hdop <= 25.0); }
        }

        public bool IsLocationValid
        {
          get
          {
            return !IsEmpty && 
                   !Latitude.Equals(0) && Math.Abs(Latitude) <= 90 && 
                   !Longitude.Equals(0) && Math.Abs(Longitude) <= 180 && 
                   Heading <= 360;
          }
        }

        private bool IsEmpty
        {
          get
          {
            return Latitude.Equals(0) && Longitude.Equals(0) && Heading == 0;
          }
        }

        public bool Equals(LocationInfo other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other.Latitude.Equals(Latitude) && other.Longitude.Equals(Longitude) && other.SpeedKmh.Equals(SpeedKmh) && other.DistanceKm.Equals(DistanceKm) && other.Heading == Heading && other.NumSatellites == NumSatellites && other.Hdop.Equals(Hdop) && Equals(other.Timestamp, Timestamp);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(LocationInfo)) return false;
            return Equals((LocationInfo)obj);
        }
        
        public override int GetHashCode()
        {
            int result = Latitude.GetHashCode();
            result = (result * 397) ^ Longitude.GetHashCode();
            result = (result * 397) ^ SpeedKmh.GetHashCode();
            result = (result * 397) ^ DistanceKm.GetHashCode();
            result = (result * 397) ^ Heading;
            result = (result * 397) ^ NumSatellites;
            result = (result * 397) ^ Hdop.GetHashCode();
            result = (result * 397) ^ TimestampWrapper.GetHashCode();
            return result;
        }

        public override string ToString()
        {
            string result = string.Format("Time: {0}, SpeedKmh: {1}, Heading: {2}, Latitude: {3}, Longitude: {4}, IsValid: {5}, DistanceKm: {6}, NomOfSatellites: {7}, HDop: {8}", 
                Timestamp, SpeedKmh, Heading, Latitude, Longitude, IsMessageValid, DistanceKm, NumSatellites, Hdop);
            Contract.Ensures(Contract.Result<string>() != null);
            return result;
        }

        public LocationInfo() { }

        private const double MaxLat = 90;
        private const double MaxLon = 180;
        private const double MaxSpeed = 250; // KMh
        private const int MaxHeading = 360;
        private const int MaxNumSats = 12;
        private const double MaxHdop = 25;
    }

    public static class LocationInfoExtensionMethods
    {
      public static Protocol.Base.Interface.Message.IGPSInfo ToGPSInfo(this LocationInfo locationInfo)
      {
        if (locationInfo == null)
          return null;

        GPS gps = new GPS(
            (UInt16) (100*locationInfo.SpeedKmh), 
            (UInt16) (100*locationInfo.Heading), 
            (int) (1000000*locationInfo.Latitude), 
            (int) (1000000*locationInfo.Longitude), 
            GPSStatus.OK, 
            GPSError.NONE);

        return new SOLRINEX.Framework.Protocol.Base.Message.GPSInfo(gps, locationInfo.Timestamp);
      }
    }
    #endregion

    #region NoSeatbeltData
    [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoContractAttribute(13)]
    public class NoSeatbeltData : UnitSessionData, INoSeatbeltData
    {
        private LocationInfo _MaxLocation;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(1)]
        public LocationInfo MaxLocation
        {
            get { return _MaxLocation; }
            set { _MaxLocation = value; }
        }

        private LocationInfo _EndLocation;
        [global::SOLRINEX.Framework.Protocol.Base.Protobuf.ProtoMemberAttribute(2)]
        public LocationInfo EndLocation
        {
            get { return _EndLocation; }
            set { _EndLocation = value; }
        }

        public NoSeatbeltData() { }

        public NoSeatbeltData(INoSeatbeltData data) : base(data)
        {
            MaxLocation = data.MaxLocation;
            EndLocation = data.EndLocation;
        }

        public LocationInfo StartLocation
        {
          get { return Location; }
          set { Location = value; }
        }

        public TimeSpan Duration
        {
          get
          {
            if (StartLocation == null || EndLocation == null)
              return TimeSpan.Zero;

            if (StartLocation.Timestamp == DateTime.MinValue || EndLocation.Timestamp == DateTime.MinValue)
              return TimeSpan.Zero;

            return EndLocation.Timestamp - StartLocation.Timestamp;
          }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as NoSeatbeltData);
        }

        public bool Equals(NoSeatbeltData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return base.Equals(other) && Equals(other.MaxLocation, MaxLocation) && Equals(other.EndLocation, EndLocation);
        }

        public override int GetHashCode()
        {
            int result = base.GetHashCode();
            result = (result*397) ^ (MaxLocation != null ? MaxLocation.GetHashCode() : 0);
            result = (result*397) ^ (EndLocation != null ? EndLocation.GetHashCode() : 0);
            return result;
        }

        public override string ToString()
        {
            string result = string.Format("{0}, MaxLocation: {1}, EndLocation: {2}, Duration: {3}", base.ToString(),
                MaxLocation, EndLocation, Duration);
            Contract.Ensures(Contract.Result<string>() != null);
            return result;
        }
    }
    #endregion // NoSeatbeltData

    #region Utils
    public static class Utils
    {
        private const double MilesInKilometer = 0.6213712;

        public static double ToMiles(double km)
        {
            return ToMph(km);
        }

        public static double ToMph(double speedKmh)
        {
          return speedKmh * MilesInKilometer;
        }
    }
    #endregion // Utils
}
