using System;

namespace SOLRINEX.Framework.Utils
{
    public static class SpeedUtils
    {
        private const Single KNOT_TO_KM_PER_HOUR = 1.852f;
        // Used to convert speed to 0.VVVVvv format where V is Velocity in (KM/H) and v is decimals
        private const Single SPEED_MULTIPLIER = 100.0F;

        /// <summary>
        /// Scales whole units by 100; a negative input comes back unchanged, and the short result
        /// wraps above 327.
        /// </summary>
        public static short ConvertToVVVVvvSpeed(short shSpeed)
        {
			if (shSpeed < 0)
				return shSpeed;
            return (short)(shSpeed * SpeedUtils.SPEED_MULTIPLIER);
        }

        public static short ConvertToKmHrSpeed(short shSpeed)
        {
			if (shSpeed < 0)
				return shSpeed;
            return (short)SpeedUtils.SpeedKmHr((ushort)shSpeed);
        }

        /// <summary>
        /// Converts a SOLRINEX ushort spped value (vvvvvv) to a floating pointer representation (vv.vvvv).
        /// Returns a Kmpr Speed value;
        /// </summary>
        public static Single SpeedKmHr(ushort ushSpeed)
        {
            // 5056 -> 50.56 km/h.
            return (ushSpeed / SpeedUtils.SPEED_MULTIPLIER);
        }

		public static double KnotsToVVVVvvSpeed(Single fSpeed)
		{
			// Rounded to whole hundredths of km/h: 1 knot -> 185.2 -> 185.
			return Math.Round(KnotsToKmHr(fSpeed) * SpeedUtils.SPEED_MULTIPLIER, 0);
		}

		public static Single KnotsToKmHr(Single fSpeed)
		{
			return fSpeed * KNOT_TO_KM_PER_HOUR;
		}

        public static Single KmHrToKnotsSpeed(Single fSpeed)
        {
            return fSpeed / KNOT_TO_KM_PER_HOUR;
        }
    }
}
