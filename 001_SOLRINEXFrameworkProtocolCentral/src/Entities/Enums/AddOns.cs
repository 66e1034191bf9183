using System.Runtime.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    /// <summary>
    /// IMPORTANT NOTE: the numbering of the enum values cannot be changed without full understanding of the 
    /// following variables:
    /// 1. Central DB
    /// 2. Central UI (several places)
    /// 3. Local UI
    /// 4. Central Server (.NET) (every use of the string parse method ... )
    /// 5. PLS
    /// 6. Every system reading the configuration file fragment.
    /// 
    /// If there is any reason for this we should add a new enum value without deleting the old ones and use obsolete.
    /// 
    /// The above information is relevant for all of the user configuration mechanism (tripmgmt/flextracker)
    /// Including the local UI, central UI, central DB, central server, ODU, RDD, etc.
    /// </summary>
    [DataContract]
    public enum AddOns
    {
        /// <summary>
        /// Values are stored and exchanged by number, so they are not sequential; skipped numbers
        /// such as 3, 6, 17, 18, 46, 56, 57, 61 and 62 must not be reused for a different meaning.
        /// </summary>
        [EnumMember] ShowTripsOnMap = 1,
        [EnumMember] PostedSpeedReport = 2,
        [EnumMember] TripsMgmt = 4,
        /// <summary>
        /// SFM and IDS are used as they stand.
        /// </summary>
        [EnumMember] SFM = 5,
        [EnumMember] IDS = 7,
        [EnumMember] FleetLocation = 8,
        [EnumMember] SafetyHotspots = 9,
        [EnumMember] Idling = 10,
        [EnumMember] IdlingHotspots = 11,
        [EnumMember] QuickLocator = 12,
        /// <summary>
        /// Numbers 2 and 13 are distinct add-ons despite the similar names.
        /// </summary>
        [EnumMember] PostedSpeed = 13, //AKA: Posted Speed Settings within VS
        /// <summary>
        /// The ODI members are separate add-ons, each with its own number, even when only a suffix
        /// differs.
        /// </summary>
        [EnumMember] ODIDPNC = 14,
        [EnumMember] ODITalnenex = 15,
        [EnumMember] Eco = 16,
        [EnumMember] Smartphone = 19,
        [EnumMember] CustomerPortal = 20,
        [EnumMember] ODIGPSI = 21,
        [EnumMember] Alerts = 22,
        [EnumMember] ODIZentalor = 23,
        [EnumMember] ODIGPSIv3 = 24,
        /// <summary>
        /// Unlike the other members, this one switches a feature off when enabled.
        /// </summary>
        [EnumMember] DisableCentralMobileApp = 25,
        [EnumMember] DeletionPolicy = 26,
        [EnumMember] SmartphoneConsumer = 27,
        [EnumMember] ODIDPNCv3 = 28,
        [EnumMember] ReportsScheduling = 29,
        [EnumMember] SmartphoneOBD = 30,
        [EnumMember] PeopleNet = 31,
        [EnumMember] Backing = 32,
        [EnumMember] NoSeatbelt = 33,
        [EnumMember] ODIDPNCv4 = 34,
        /// <summary>
        /// The member name is spelled as it stands; renaming it changes the name written by
        /// DataContract serialization and by string parsing.
        /// </summary>
        [EnumMember] SafeyEventsDeletion = 35,
        [EnumMember] VehicleHealth = 36,
        [EnumMember] Fuel = 37,
        [EnumMember] AdjustableSafetyLevels = 38,
        [EnumMember] DriverAutoAssociation = 39,
        [EnumMember] ODIUTrack = 40,
        [EnumMember] RealTimeSpeedLimit = 41,
        [EnumMember] AsimovDynamicUnit = 42,
        [EnumMember] GeoFences = 43,
        [EnumMember] Sadran = 44,
        [EnumMember] PostedSpeedInVehicle = 45,
        [EnumMember] QHOSDriverAssociation = 47,
        [EnumMember] ODIRoadnet = 48,
        [EnumMember] Almex = 49,
        [EnumMember] DistancePerState = 50,
        [EnumMember] Tracking = 51,
        /// <summary>
        /// The member name is spelled as it stands; renaming it changes the name written by
        /// DataContract serialization and by string parsing.
        /// </summary>
        [EnumMember] DriverAssociationInteface = 52,
        [EnumMember] Dispatching = 53,
        [EnumMember] InVehicleAudio = 54,
        /// <summary>
        /// MobileEye is a separate add-on from the MobilEye event source and event type codes, and
        /// its number is unrelated to theirs.
        /// </summary>
        [EnumMember] MobileEye = 55,
        [EnumMember] MobileAddition = 58,
        [EnumMember] ExpensesManagement = 59,
        [EnumMember] FuelCardTransactions = 60,
        /// <summary>
        /// Highest value so far; a new add-on takes a new number above it rather than a gap.
        /// </summary>
        [EnumMember] NavtecGeocoding = 63
    }
}
