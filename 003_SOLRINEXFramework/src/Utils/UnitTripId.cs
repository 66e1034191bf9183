/*
 * Packs a unit id and a 32-bit Unix timestamp into one 64-bit trip id by overlaying fields in an
 * explicit memory layout, so writing UnitId or UnixTime changes TripId and the reverse. Time
 * converts between DateTime and the seconds field with range checks. SetNext moves the time half
 * forward so consecutive ids of one unit differ. Equality and hashing use only the combined 64-bit
 * value.
 */
namespace SOLRINEX.Framework.Utils {
    using System;
    using System.Runtime.InteropServices;
    using Exceptions;

    /// <summary>Unit trip id stuct
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit)]
    public class UnitTripId {
        /// <summary>
        /// The 8-byte trip id spans offsets 0 to 7 and the two 4-byte fields below share its
        /// memory, so on a little-endian machine the low half is UnixTime and the high half is
        /// UnitId.
        /// </summary>
        [FieldOffset(0)]
        private long m_tripId;

        [FieldOffset(4)]
        private int m_UnitId;

        [FieldOffset(0)]
        private uint m_UnixTime;

        public long TripId {
            get { return m_tripId; }
            set { m_tripId = value; }
        }

        /// <summary>Unit id.</summary>
        public int UnitId {
            get { return m_UnitId; }
            set { m_UnitId = value; }
        }

        /// <summary>Unix time since 1970-01-01 00:00:00 UTC.</summary>
        public uint UnixTime {
            get { return m_UnixTime; }
            set { m_UnixTime = value; }
        }

        /// <summary>Least DateTime value is 1970-01-01</summary>
        private static readonly DateTime s_baseUnixTime = new DateTime(1970, 1, 1);

        /// <summary>Max DateTime value is 2106-02-07 06:28:15</summary>
        private static readonly DateTime s_MaxUnixTime = s_baseUnixTime.AddSeconds(UInt32.MaxValue);

        public DateTime Time {
            get { return s_baseUnixTime.AddSeconds(UnixTime); }
            set {
                // Accepts times from 1970-01-01 up to but not including the base plus
                // UInt32.MaxValue seconds, so the seconds always fit in the uint field.
                if (value < s_baseUnixTime) {
                    throw new SOLRINEXException(string.Format(
                                               "{0} is an invalid UnitTripId time. Time can not be earlier then {1}",
                                               value.ToString(DATE_TIME_FORMAT), s_baseUnixTime.ToString(DATE_TIME_FORMAT)));
                }

                if (value >= s_MaxUnixTime) {
                    throw new SOLRINEXException(string.Format(
                                               "{0} is an invalid UnitTripId time. Time can not be later then {1}",
                                               value.ToString(DATE_TIME_FORMAT), s_MaxUnixTime.ToString(DATE_TIME_FORMAT)));
                }

                // The cast drops fractional seconds, so 1970-01-01 00:00:01.9 stores 1.
                UnixTime = (uint)value.Subtract(s_baseUnixTime).TotalSeconds;
            }
        }

        public UnitTripId(long tripId = 0) {
            TripId = tripId;
        }

        public UnitTripId(int unitId, DateTime time) {
            UnitId = unitId;
            Time = time;
        }

        public UnitTripId(int unitId, uint unixTime) {
            UnitId = unitId;
            UnixTime = unixTime;
        }

        /// <summary>Create new id from unitId and current time</summary>
        public UnitTripId(int unitId)
            : this(unitId, DateTime.UtcNow) {}

        /// <summary>Make current id trip increased if it's time part is not changed
        /// Tthis is required to make ids different among real trips of the units but
        /// same for position with different keywords of this trip</summary>
        public void SetNext() {
            // If the clock has not moved past the stored second, say the old value is 1000 and now
            // is still 1000, the time becomes 1001, so the new TripId differs from the previous
            // one while UnitId is left as it was.
            uint oldUnixTime = m_UnixTime;
            Time = DateTime.UtcNow;
            if (oldUnixTime >= m_UnixTime) {
                m_UnixTime = oldUnixTime + 1;
            }
        }

        public override string ToString() {
            return string.Format("TripId:{0}, UnitId:{1}, UnixTime:{2}, Time:{3:yyyy.MM.dd HH:mm:ss}", TripId, UnitId, UnixTime,
                                 Time);
        }

        public override bool Equals(object obj) {
            var unitTripId = obj as UnitTripId;
            if (unitTripId == null) {
                return false;
            }

            if (ReferenceEquals(this, unitTripId)) {
                return true;
            }

            // Comparing TripId compares unit and time together, since both live inside it.
            return TripId.Equals(unitTripId.TripId);
        }

        public override int GetHashCode() {
            return TripId.GetHashCode();
        }

        private const string DATE_TIME_FORMAT = "yyyy.MM.dd HH:mm:ss";
    }
}
