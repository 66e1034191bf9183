using System;
using System.Globalization;
using System.Linq;
using SOLRINEX.Framework.Exceptions;

namespace SOLRINEX.Framework.Utils
{
	/// <summary>
	/// Position fix held in a 17-byte record: speed (2), heading (2), latitude direction (1),
	/// latitude (4), longitude direction (1), longitude (4), status (1), error (2). Equality
	/// compares these bytes.
	/// </summary>
	public class GPS
	{
        #region Constants

		/// <summary>
        /// The number of decimal points SOLRINEX keeps for the LatitudeDecimalDeg and 
        /// LongitudeDecimalDeg variables
        /// </summary>
        public const Single COORDINATES_MULTIPLIER = 1000000.0f;
        public const Single HEADING_MULTIPLIER = 100.0f;

		/// <summary>
		/// Offsets run 0..16, so the error field at 15 takes the last two bytes; growing a field
		/// means moving every offset after it.
		/// </summary>
		public const int BUFFER_LENGTH = 17;

        private const char LATITUDE_DIR_SOUTH = 'S';
        private const char LATITUDE_DIR_NORTH = 'N';
        private const char LONGITUDE_DIR_WEST = 'W';
        private const char LONGITUDE_DIR_EAST = 'E';
        private const int HEADING_MIN = 0;
        /// <summary>
        /// Heading is stored as hundredths of a degree, so 359.59 becomes 35959 and fits a ushort.
        /// </summary>
        private const Single HEADING_MAX = 359.59F;
        private const int SPEED_KNOT_MIN = 0;
        /// <summary>
        /// 188.98 knots is about 350 km/h; stored as hundredths of km/h that is about 34999, inside
        /// a ushort.
        /// </summary>
        private const Single SPEED_KNOT_MAX = 188.98F;
        private const int DEGREE_MIN = 0;
        private const int LATITUDE_DEGREE_MAX = 89;
        private const int LONGITUDE_DEGREE_MAX = 179;
        private const int MINUTE_MIN = 0;
        private const int MINUTE_MAX = 59;
        /// <summary>
        /// Minutes carry four decimals, e.g. latitude 29 deg 19.1001 min gives "2919.1001"; speed
        /// is in knots and heading in degrees.
        /// </summary>
        private const string FMT_SOLRINEX_GPS_RMC = "{0},{1:00}{2:00.0000},{3},{4:000}{5:00.0000},{6},{7:000.00},{8:000.00}";

		/// <summary>
		/// Speed offset within the Buffer.
		/// </summary>
        private const int FIELD_OFFSET_SPEED = 0;

		/// <summary>
		/// Heading offset within the Buffer.
		/// </summary>
        private const int FIELD_OFFSET_HEADING = 2;

		/// <summary>
		/// Latitude Direction offset within the Buffer.
		/// </summary>
        private const int FIELD_OFFSET_LATITUDE_DIRECTION = 4;

		/// <summary>
		/// Latitude offset within the Buffer
		/// </summary>
        private const int FIELD_OFFSET_LATITUDE = 5;

		/// <summary>
		/// Longitude Direction offset within the Buffer
		/// </summary>
        private const int FIELD_OFFSET_LONGITUDE_DIRECTION = 9;

		/// <summary>
		/// Longitude offset within the Buffer.
		/// </summary>
        private const int FIELD_OFFSET_LONGITUDE = 10;

		/// <summary>
		/// Validity Status within the Buffer.
		/// </summary>
        private const int FIELD_OFFSET_VALIDITY_STATUS = 14;

		/// <summary>
		/// Error within the Buffer.
		/// </summary>
		private const int FIELD_OFFSET_ERROR = 15;

		/// <summary>
		/// Offsets into the ASCII layout read by ParseBuffer, which needs at least 32 bytes.
		/// </summary>
		private const int V4_STATUS_OFFSET = 0;
		private const int V4_LATITUDE_DEGREES_OFFSET = 1;
		private const int V4_LATITUDE_MINUTES_OFFSET = 3;
		private const int V4_LATITUDE_DECIMAL_MINUTES_OFFSET = 6;
		private const int V4_LATITUDE_DIRECTION_OFFSET = 10;
		private const int V4_LONGITUDE_DEGREES_OFFSET = 11;
		private const int V4_LONGITUDEE_MINUTES_OFFSET = 14;
		private const int V4_LONGITUDE_DECIMAL_MINUTES_OFFSET = 17;
		private const int V4_LONGITUDE_DIRECTION_OFFSET = 21;
		private const int V4_SPEED_OFFSET = 22;
		private const int V4_HEADING_OFFSET = 27;

        #endregion Constants

		#region Properties

        #region Buffer Accessors

		public GPSError Error
		{
			// The error field is a bit set; the cast through short keeps its sign bits when the
			// value is read back.
			get { return (GPSError) (short) BitConverter.ToUInt16(Buffer, FIELD_OFFSET_ERROR); }
			private set
			{
				// Assigning ORs the new flag into the stored ones, so flags only build up and can
				// never be cleared through this setter.
				var error = (GPSError) (short) ((short) this.Error | (short) value);
				byte[] byarrError = BitConverter.GetBytes((Int16) error);
				Array.Copy(byarrError, 0, this.Buffer, FIELD_OFFSET_ERROR, byarrError.Length);
			}
		}


		/// <summary>
		/// Returns the Recommended Minimum specific GPS/Transit Data
		/// </summary>
		/// <remarks>
		///		SOLRINEX Custom formatting that allows: longitude, latitude to be formatted by 4 decimal points
		///		to support the resolution needed for one second and one meter resolution.
		/// Example:
		///		A,2919.1001,N,12100.0876,W,027.30,000.00
		///		<Status>,<Lat Deg/Min4dec>,<Lat Direction>,<Long Deg/Min4dec>,<Long Direction>,<Speed knot>,<True Heading Deg>
		///	Fixed fields:
		///		Speed in Knots. Heading in Degrees
		/// </remarks>
		public string RMC
		{
			get
			{
				return this.ToRMC();
			}
			set
			{
				this.ParseRMC(value);
			}
		}

		/// <summary>
		/// Gets or Sets the vehicle's Speed.
		/// </summary>
		public ushort Speed
		{
			get { return BitConverter.ToUInt16(Buffer, FIELD_OFFSET_SPEED); }
			set
			{
				byte[] byarrSpeed = BitConverter.GetBytes(value);
				Array.Copy(byarrSpeed, 0, this.Buffer, FIELD_OFFSET_SPEED, byarrSpeed.Length);
			}
		}
        public float SpeedKmHr
        {
            get { return SOLRINEX.Framework.Utils.SpeedUtils.SpeedKmHr(this.Speed); }
        }

		/// <summary>
		/// Gets or Sets the vehicle's Heading.
		/// </summary>
		/// <remarks>
		/// The vehicle's Heading is a compass bearing.
		/// </remarks>
		public ushort Heading
		{
			get { return BitConverter.ToUInt16(Buffer, FIELD_OFFSET_HEADING); }
			set
			{
				byte[] byarrHeading = BitConverter.GetBytes(value);
				Array.Copy(byarrHeading, 0, this.Buffer, FIELD_OFFSET_HEADING, byarrHeading.Length);
			}
		}
        public float HeadingDecDeg
        {
            get { return Heading / SOLRINEX.Framework.Utils.GPS.HEADING_MULTIPLIER; }
        }

		/// <summary>
		/// Gets or Sets the Latitude Direction.
		/// </summary>
		public char LatitudeDirection
		{
			get { return Convert.ToChar(this.Buffer[FIELD_OFFSET_LATITUDE_DIRECTION]); }
			set { this.Buffer[FIELD_OFFSET_LATITUDE_DIRECTION] = Convert.ToByte(value); }
		}

		/// <summary>
		/// Gets or Sets the Latitude.
		/// </summary>
		public Int32 Latitude
		{
			get { return BitConverter.ToInt32(Buffer, FIELD_OFFSET_LATITUDE); }
			set
			{
				byte[] byarrLatitude = BitConverter.GetBytes(value);
				Array.Copy(byarrLatitude, 0, this.Buffer, FIELD_OFFSET_LATITUDE, byarrLatitude.Length);
			}
		}

		public Int32 LatitudeDegrees
		{
			// Degrees come from the absolute value, so they are never negative; the sign lives in
			// LatitudeDirection.
			get { Int32 iLatitudeDeg; Single fLatitudeMin; DecDegToDegDecMin(Latitude, out iLatitudeDeg, out fLatitudeMin); return iLatitudeDeg; }
		}

		public Single LatitudeMinutes
		{
			get { Int32 iLatitudeDeg; Single fLatitudeMin; DecDegToDegDecMin(Latitude, out iLatitudeDeg, out fLatitudeMin); return fLatitudeMin; }
		}

		public Single LatitudeDecimalDeg
		{
			get { return Latitude / COORDINATES_MULTIPLIER; }
			// Degrees are stored as millionths, e.g. 45.660610 gives 45660610. A float keeps only
			// about 7 significant digits, so the last digit may drift.
			set { Latitude = (int) Math.Round(value * COORDINATES_MULTIPLIER, 0); }
		}

		/// <summary>
		/// Gets or Sets the Longitude Direction.
		/// </summary>
		public char LongitudeDirection
		{
			get { return Convert.ToChar(this.Buffer[FIELD_OFFSET_LONGITUDE_DIRECTION]); }
			set { this.Buffer[FIELD_OFFSET_LONGITUDE_DIRECTION] = Convert.ToByte(value); }
		}

		public Int32 LongitudeDegrees
		{
			get { Int32 iLongitudeDeg; Single fLongitudeMin; DecDegToDegDecMin(Longitude, out iLongitudeDeg, out fLongitudeMin); return iLongitudeDeg; }
		}

		public Single LongitudeMinutes
		{
			get { Int32 iLongitudeDeg; Single fLongitudeMin; DecDegToDegDecMin(Longitude, out iLongitudeDeg, out fLongitudeMin); return fLongitudeMin; }
		}

		/// <summary>
		/// Gets or Sets the Longitude.
		/// </summary>
		public Int32 Longitude
		{
			get { return BitConverter.ToInt32(Buffer, FIELD_OFFSET_LONGITUDE); }
			set
			{
				byte[] byarrLongitude = BitConverter.GetBytes(value);
				Array.Copy(byarrLongitude, 0, this.Buffer, FIELD_OFFSET_LONGITUDE, byarrLongitude.Length);
			}
		}

		public Single LongitudeDecimalDeg
		{
			get { return Longitude / COORDINATES_MULTIPLIER; }
			// Same millionths scale as latitude; 179.999999 * 1e6 still fits an Int32.
			set { Longitude = (int) Math.Round(value * COORDINATES_MULTIPLIER, 0); }
		}

        private byte[] m_Buffer = new byte[BUFFER_LENGTH];
		/// <summary>
		/// Gets or Sets the GPS Buffer.
		/// </summary>
		public byte[] Buffer
		{
			get { return this.m_Buffer; }
			// Replacing the record must keep the 17-byte length, or every offset-based accessor
			// would read past the end.
			protected set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				if (value.Length != this.Buffer.Length)
					throw new ArgumentOutOfRangeException("value", String.Format("Buffer length must be: {0} bytes.", this.Buffer.Length));
				this.m_Buffer = value;
			}
		}

		/// <summary>
		/// Gets a value indicating if the GPS Fix is valid or GPS Void.
		/// </summary>
		public bool IsValid
		{
			get { return this.Status == 'A'; }
			private set
			{
                // An all-zero record is left with a blank status rather than 'V', so ToRMC still
                // sees it as empty.
                if (IsEmpty())
                {
                    this.Status = ' ';
                    return;
                }
				if (value)
					this.Status = 'A';
				else
					this.Status = 'V';
			}
		}

		/// <summary>
		/// Gets or sets the validity GPS Status.
		/// </summary>
		public char Status
		{
			get { return (Char) this.Buffer[FIELD_OFFSET_VALIDITY_STATUS]; }
			set { this.Buffer[FIELD_OFFSET_VALIDITY_STATUS] = (byte) value; }
		}

		public string OriginalRMC { get; private set; }

		#endregion Buffer Accessors

		#endregion Properties

		#region ctor

		/// <summary>
		/// The empty string makes an empty fix with status ' ' and blank directions.
		/// </summary>
		public GPS()
            : this(String.Empty)
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
		public GPS(String sRMC)
		{
            // The new array is already zero; Initialize does nothing for byte elements.
            this.Buffer.Initialize();

            // A null or empty sentence skips parsing.
            if (String.IsNullOrEmpty(sRMC))
            {
                this.IsValid = false;
                this.LongitudeDirection = ' ';
                this.LatitudeDirection = ' ';
                return;
            }

			// Errors found while parsing are kept in Error even when this gives true.
			this.IsValid = this.ParseRMC(sRMC);
		}

		public GPS(byte[] byarrBuffer)
			: this(byarrBuffer, GPSVersion.V5)
		{
		}

		public GPS(byte[] byarrBuffer, GPSVersion version)
		{
			// V5 is the 17-byte record itself; the legacy ASCII layout is parsed by ParseBuffer.
			if (version == GPSVersion.V5) //New style
				this.Buffer = byarrBuffer;
			else
				this.ParseBuffer(byarrBuffer);
		}

		public GPS(ushort ushSpeed, ushort ushHeading, char cLatDirection, Int32 iLatitude, char cLongDirection, Int32 iLongitude, char cStatus, GPSError eError = GPSError.NONE)
		{
			Speed = ushSpeed;
			Heading = ushHeading;
			LatitudeDirection = cLatDirection;
			Latitude = iLatitude;
			LongitudeDirection = cLongDirection;
			Longitude = iLongitude;
			Status = cStatus;
			// Set before the sign check below, so an exception leaves a partly filled object.
			Error = eError;

			// A zero coordinate counts as north or east.
			if ((iLatitude >= 0 && cLatDirection.Equals(LATITUDE_DIR_SOUTH)) || (iLatitude < 0 && cLatDirection.Equals(LATITUDE_DIR_NORTH)))
				throw new SOLRINEXException(String.Format("GPS Latitude coordinate [{0}] vs. direction [{1}] mismatch.", iLatitude, cLatDirection));
			if ((iLongitude >= 0 && cLongDirection.Equals(LONGITUDE_DIR_WEST)) || (iLongitude < 0 && cLongDirection.Equals(LONGITUDE_DIR_EAST)))
				throw new SOLRINEXException(String.Format("GPS Longitude coordinate [{0}] vs. direction [{1}] mismatch.", iLongitude, cLongDirection));
		}

		public GPS(ushort ushSpeed, ushort ushHeading, Int32 iLatitude, Int32 iLongitude, char cStatus, GPSError eError = GPSError.NONE)
		{
			Speed = ushSpeed;
			Heading = ushHeading;
			Latitude = iLatitude;
			// The direction follows the sign, so a zero coordinate becomes N or E.
			LatitudeDirection = (iLatitude >= 0 ? LATITUDE_DIR_NORTH : LATITUDE_DIR_SOUTH);
			Longitude = iLongitude;
			LongitudeDirection = (iLongitude >= 0 ? LONGITUDE_DIR_EAST : LONGITUDE_DIR_WEST);
			Status = cStatus;
			Error = eError;
		}

		public GPS(ushort ushSpeed, ushort ushHeading, Int32 iLatitude, Int32 iLongitude, GPSStatus eStatus, GPSError eError = GPSError.NONE)
			: this(ushSpeed, ushHeading, iLatitude, iLongitude, (char)eStatus, eError)
		{
		}
		#endregion ctor

		#region Methods

		public bool IsError(GPSError error)
		{
			// True only when every bit of the given flag set is present.
			return ((this.Error & error) == error);
		}

		/// <summary>
		/// Reads the legacy ASCII layout. It returns false if the input is too short and throws if
		/// the status is not 'A' or a field is not a number.
		/// </summary>
		public bool ParseBuffer(byte[] buffer)
		{
			//Check for adequate length.
            if (buffer.Length < 32)
				return false;

			Status = (char) buffer[0];
			if (Status != 'A')
				throw new ArgumentException(String.Format("Invalid GPS prefix != A, GPS='{0}'", System.Text.Encoding.ASCII.GetString(buffer)));


			// The direction has to be stored before CalculateLatitude, which uses it to choose the
			// sign.
			CalculateLatitudeDirection(Convert.ToChar(buffer[V4_LATITUDE_DIRECTION_OFFSET]));
			int iLatitudeDegrees = int.Parse(System.Text.Encoding.ASCII.GetString(buffer, V4_LATITUDE_DEGREES_OFFSET, 2));
			int iLatitudeMinutes = int.Parse(System.Text.Encoding.ASCII.GetString(buffer, V4_LATITUDE_MINUTES_OFFSET, 2));
			int iLatitudeDecimalMinutes = int.Parse(System.Text.Encoding.ASCII.GetString(buffer, V4_LATITUDE_DECIMAL_MINUTES_OFFSET, 4));
			CalculateLatitude(iLatitudeMinutes, iLatitudeDecimalMinutes, iLatitudeDegrees);

			CalculateLongitudeDirection(Convert.ToChar(buffer[V4_LONGITUDE_DIRECTION_OFFSET]));
			int iLongitudeDegrees = int.Parse(System.Text.Encoding.ASCII.GetString(buffer, V4_LONGITUDE_DEGREES_OFFSET, 3));
			int iLongitudeMinutes = int.Parse(System.Text.Encoding.ASCII.GetString(buffer, 14, 2));
			int iLongitudeDecimalMinutes = int.Parse(System.Text.Encoding.ASCII.GetString(buffer, 17, 4));
			CalculateLongitude(iLongitudeMinutes, iLongitudeDecimalMinutes, iLongitudeDegrees);

			string sSpeed = System.Text.Encoding.ASCII.GetString(buffer, V4_SPEED_OFFSET, 3);
			// Whole knots, stored as hundredths of km/h as CalculateSpeed stores them.
			this.Speed = Convert.ToUInt16(SpeedUtils.KnotsToVVVVvvSpeed(UInt16.Parse(sSpeed)));

			string sHeading = System.Text.Encoding.ASCII.GetString(buffer, V4_HEADING_OFFSET, 3);
			this.Heading = (UInt16) (UInt16.Parse(sHeading) * HEADING_MULTIPLIER);
			return true;
		}

		public bool ParseRMC(string sRMC)
		{
			this.OriginalRMC = sRMC;

			string[] RMCFields = sRMC.Split(new[] { ',' });
			// A sentence must have exactly seven fields; otherwise it is marked invalid and
			// nothing else is parsed.
			if (RMCFields.Length != 7)
			{
				this.Error = GPSError.INVALID_GPS; //QA_DVGPS0002
				return false;
			}

			// An empty field reads as '\0', which marks the fix invalid.
			this.Status = RMCFields[0].FirstOrDefault();
			if (this.Status != 'A') //Our validity bit is false
				this.Error = GPSError.INVALID_GPS; //QA_DVGPS0002

			// Both directions are set first because CalculateLatitude and CalculateLongitude read
			// them to choose the sign.
			CalculateLatitudeDirection(RMCFields[2].FirstOrDefault());
			CalculateLongitudeDirection(RMCFields[4].FirstOrDefault());

			String[] sLatitude = RMCFields[1].Split(new char[] { '.' });
			if (sLatitude.Length != 2)
				this.Error = GPSError.INVALID_LATITUDE;
			// The degrees-and-minutes part needs at least "DDMM".
			if (sLatitude[0].Length < 4)
				this.Error = GPSError.INVALID_LATITUDE;
			if (!IsError(GPSError.INVALID_LATITUDE))
			{
				Int32 iLatitudeDegrees = CalculateLatitudeDegrees(sLatitude[0].Substring(0, 2));
				Int32 iLatitudeMinutes = CalculateLatitudeMinutes(sLatitude[0].Substring(2, 2));
				Int32 iLatitudeDecimalMinutes = CalculateLatitudeDecimalMinutes(sLatitude[1]);
				CalculateLatitude(iLatitudeMinutes, iLatitudeDecimalMinutes, iLatitudeDegrees);
			}

			String[] sLongtitude = RMCFields[3].Split(new char[] { '.' });
			if (sLongtitude.Length != 2)
				this.Error = GPSError.INVALID_LONGTITDE;
			// Longitude needs "DDDMM", three digits of degrees and two of minutes.
			if (sLongtitude[0].Length < 5)
				this.Error = GPSError.INVALID_LONGTITDE;
			if (!IsError(GPSError.INVALID_LONGTITDE))
			{
				Int32 iLongtitudeDegrees = CalculateLongitudeDegrees(sLongtitude[0].Substring(0, 3));
				Int32 iLongtitudeMinutes = CalculateLongitudeMinutes(sLongtitude[0].Substring(3, 2));
				Int32 iLongtitudeDecimalMinutes = CalculateLongitudeDecimalMinutes(sLongtitude[1]);
				CalculateLongitude(iLongtitudeMinutes, iLongtitudeDecimalMinutes, iLongtitudeDegrees);
			}

			CalculateSpeed(RMCFields[5]);
			CalculateHeading(RMCFields[6]);

			// Speed, heading, degree and minute errors are still recorded in Error but do not make
			// the result false.
			return !IsError(GPSError.INVALID_GPS) && !IsError(GPSError.INVALID_LATITUDE_DIRECTION) && !IsError(GPSError.INVALID_LONGTIUDE_DIRECTION);

		}

        private bool IsEmpty()
        {
            // Checks bytes 0..15, everything except the last error byte, so a record holding only
            // an error still counts as empty.
            return (BitConverter.ToUInt64(this.Buffer, 0) == 0UL && BitConverter.ToUInt64(this.Buffer, 8) == 0UL);
        }

		/// <summary>
		/// Convert the GPS class to an RMC string
		/// </summary>
		public String ToRMC()
		{
            // Gives an empty string for an unset record, so the RMC property and ToString show
            // nothing for it.
            if (IsEmpty())
                return String.Empty;

			// convert to SOLRINEX gps format (10000ths of minute) from decimal degrees
			Int32 iLatitudeDeg;
			Single fLatitudeMin;
			DecDegToDegDecMin(Latitude, out iLatitudeDeg, out fLatitudeMin);

			Int32 iLongitudeDeg;
			Single fLongitudeMin;
			DecDegToDegDecMin(Longitude, out iLongitudeDeg, out fLongitudeMin);

            // Speed is stored in hundredths of km/h, e.g. 5056 -> 50.56 km/h -> about 27.30 knots.
            Single fSpeedKnot = SpeedUtils.KmHrToKnotsSpeed(SpeedKmHr);

			// create the RMC fields
			string sRMC = String.Format(CultureInfo.InvariantCulture, FMT_SOLRINEX_GPS_RMC, this.Status,
													iLatitudeDeg, fLatitudeMin, this.LatitudeDirection,
													iLongitudeDeg, fLongitudeMin, this.LongitudeDirection,
													fSpeedKnot, this.HeadingDecDeg);
			return sRMC;
		}

		/// <summary>
		/// The RMC string of a position given as raw latitude/longitude, speed in km/h and heading
		/// in degrees.
		/// </summary>
		public static String ToRMCFormat(Int32 iLatitude, Int32 iLongitude, double dSpeedKmHr, double dHeading, char cStatus)
		{
			return new GPS((ushort)Math.Round(dSpeedKmHr * 100.0), (ushort)Math.Round(dHeading * 100.0), iLatitude, iLongitude, cStatus).ToRMC();
		}

		#region Private Conversion Methods

		protected void CalculateHeading(String sHeading)
		{
			Single outValue;
			// On a failed parse the value is 0, so an error is flagged and heading 0 is stored.
			if (!Single.TryParse(sHeading, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out outValue))
				this.Error = GPSError.INVALID_HEADING;

			if (outValue < HEADING_MIN || outValue > HEADING_MAX)
				this.Error = GPSError.INVALID_HEADING;

			// 27.3 degrees becomes 2730. Out-of-range values are stored anyway, after the error is
			// flagged.
			this.Heading = (UInt16) Math.Round(outValue * HEADING_MULTIPLIER, 0);
		}

		protected void CalculateSpeed(String sSpeed)
		{
			Single outValue;
			if (!Single.TryParse(sSpeed, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out outValue))
				this.Error = GPSError.INVALID_SPEED;

			if (outValue < SPEED_KNOT_MIN || outValue > SPEED_KNOT_MAX)
				this.Error = GPSError.INVALID_SPEED;

			// 27.30 knots * 1.852 = 50.56 km/h, stored as 5056. The cast does not check range, so
			// large or negative values wrap.
			this.Speed = (UInt16) SpeedUtils.KnotsToVVVVvvSpeed(outValue);
		}


		protected void CalculateLongitude(Int32 iLongitudeMinutes, Int32 iLongitudeDecimalMinutes, Int32 iLongitudeDegrees)
		{
			// Longitude in GPS Decimal Minutes
			Single fLongitude = (Single) iLongitudeMinutes + ((Single) iLongitudeDecimalMinutes / 10000);
			// Convert Longitude from GPS Decimal Minutes to Decimal Degrees
			this.Longitude = DegDecMinToDecDeg(iLongitudeDegrees, fLongitude);
			// Relies on LongitudeDirection having been set beforehand.
			if (this.LongitudeDirection == 'W')
				this.Longitude *= -1;
		}

		protected void CalculateLongitudeDirection(char longDirection)
		{
			this.LongitudeDirection = longDirection;
			bool isWest = LONGITUDE_DIR_WEST.Equals(this.LongitudeDirection);
			bool isEast = LONGITUDE_DIR_EAST.Equals(this.LongitudeDirection);

			if (!isWest && !isEast)
				this.Error = GPSError.INVALID_LONGTIUDE_DIRECTION;
		}

		protected int CalculateLongitudeDegrees(String sLongDeg)
		{
			int iOut;

			if (!Int32.TryParse(sLongDeg, out iOut))
				this.Error = GPSError.INVALID_LONGITUDE_DEGREES;

			if (iOut < DEGREE_MIN || iOut > LONGITUDE_DEGREE_MAX)
				this.Error = GPSError.INVALID_LONGITUDE_DEGREES;

			return iOut;
		}

		protected int CalculateLongitudeMinutes(String sLongMin)
		{
			int iOut;

			if (!Int32.TryParse(sLongMin, out iOut))
				this.Error = GPSError.INVALID_LONGITUDE_MINUTES;

			if (iOut < MINUTE_MIN || iOut > MINUTE_MAX)
				this.Error = GPSError.INVALID_LONGITUDE_MINUTES;

			return iOut;
		}

		protected int CalculateLongitudeDecimalMinutes(String sLongDecMin)
		{
			int iOut;

			if (!Int32.TryParse(sLongDecMin, out iOut))
				this.Error = GPSError.INVALID_LONGITUDE_DECIMAL_MINUTES;

			// Short fractions are padded on the right, so ".1" means 1000 ten-thousandths. Longer
			// fractions are cut to ten-thousandths.
			if (sLongDecMin.Length < 4)
				iOut *= (int)Math.Pow(10, 4 - sLongDecMin.Length);
			else
				iOut /= (int)Math.Pow(10, sLongDecMin.Length - 4);

			return iOut;
		}


		protected void CalculateLatitude(Int32 iLatitudeMinutes, Int32 iLatitudeDecimalMinutes, Int32 iLatitudeDegrees)
		{
			Single fLatitude = (Single) iLatitudeMinutes + ((Single) iLatitudeDecimalMinutes / 10000); // Latitude in GPS Minutes
			Latitude = DegDecMinToDecDeg(iLatitudeDegrees, fLatitude); // Convert Latitude from GPS Minutes to Decimal Degrees
			// Relies on LatitudeDirection having been set beforehand.
			if (LatitudeDirection == 'S')
				Latitude *= -1;
		}

		protected void CalculateLatitudeDirection(char latDirection)
		{
			LatitudeDirection = latDirection;
			bool isSouth = LATITUDE_DIR_SOUTH.Equals(LatitudeDirection);
			bool isNorth = LATITUDE_DIR_NORTH.Equals(LatitudeDirection);

			if (!isSouth && !isNorth)
				this.Error = GPSError.INVALID_LATITUDE_DIRECTION;
		}

		protected Int32 CalculateLatitudeDegrees(String sLatDeg)
		{
			Int32 iOut;

			if (!Int32.TryParse(sLatDeg, out iOut))
				this.Error = GPSError.INVALID_LATITUDE_DEGREES;

			if (iOut < DEGREE_MIN || iOut > LATITUDE_DEGREE_MAX)
				this.Error = GPSError.INVALID_LATITUDE_DEGREES;

			return iOut;
		}

		protected int CalculateLatitudeMinutes(String sLatMin)
		{
			int iOut;

			if (!Int32.TryParse(sLatMin, out iOut))
				this.Error = GPSError.INVALID_LATITUDE_MINUTES;

			if (iOut < MINUTE_MIN || iOut > MINUTE_MAX)
				this.Error = GPSError.INVALID_LATITUDE_MINUTES;

			return iOut;
		}

		protected int CalculateLatitudeDecimalMinutes(String sLatDecMin)
		{
			int iOut;

			if (!Int32.TryParse(sLatDecMin, out iOut))
				this.Error = GPSError.INVALID_LATITUDE_DECIMAL_MINUTES;

			if (sLatDecMin.Length < 4)
				iOut *= (int)Math.Pow(10, 4 - sLatDecMin.Length);
			else
				iOut /= (int)Math.Pow(10, sLatDecMin.Length - 4);

			return iOut;
		}

		/// <summary>
		/// This method calculates the decimail degrees value with the given degree and GPS decimal
		/// minute inputs.
		/// <example>degree 45 -> 39.63 min -> 45.66061 decimal degrees</example>
		/// </summary>
		/// <returns>Decimal Degrees the equivalent value calculated from degrees and GPS decimal minutes</returns>
		protected int DegDecMinToDecDeg(Int32 iDeg, Single fMin)
		{
			// 45 deg 39.63 min -> 45 + 0.6605 = 45.6605 -> 45660500 millionths.
			int iOut = (int)Math.Round(((double)iDeg + ((double)fMin / 60)) * 1000000, 0);
			return iOut;
		}

		/// <summary>
		/// 	Converts GPS decimal minutes value from SOLRINEX normal decimal minutes to minute/10,000
		/// </summary>
		/// <param name="iSOLRINEXCoordinate">Latitude or Longitude in SOLRINEX Format</param>
		/// <param name="iDeg">Degrees portion of latitude or longitude</param>
		/// <param name="fLatMin">The Decimal Minutes of the containing the sub-degrees portion of the coordinate</param>
		/// <returns>Returns true if result is a positive number</returns>
		protected bool DecDegToDegDecMin(Int32 iSOLRINEXCoordinate, out Int32 iDeg, out Single fLatMin)
		{
			// Both branches are the same integer division of the absolute value, e.g. 45660500 ->
			// 45. Math.Abs of Int32.MinValue throws.
			iDeg = Math.Abs(iSOLRINEXCoordinate) / GPS.COORDINATES_MULTIPLIER >= 0 ?
				(Int32) Math.Abs(iSOLRINEXCoordinate) / (Int32) GPS.COORDINATES_MULTIPLIER :
				(Int32) Math.Abs(iSOLRINEXCoordinate) / (Int32) GPS.COORDINATES_MULTIPLIER;
			// The remainder in minutes: 60 * 45.6605 - 2700 = 39.63.
			fLatMin = (Single) (60d * Math.Abs(iSOLRINEXCoordinate) / (double) GPS.COORDINATES_MULTIPLIER - (60d * iDeg));
			return iSOLRINEXCoordinate >= 0;
		}

		#endregion

		#region Overrides

		public override String ToString()
		{
            return string.Format("RMC:{0}, Speed:{1}, Heading:{2}, Latitude:{3}, Longtitude:{4}, IsValid:{5}, Error: {6}",
                                  RMC, Speed, Heading, Latitude, Longitude, IsValid, Error);
		}

		public override bool  Equals(object obj)
		{
			GPS ptIn = obj as GPS;
			if (ptIn == null)
				return false;
			bool bResult = Buffer.SequenceEqual(ptIn.Buffer);
			return bResult;
		}

		public override int GetHashCode()
		{
			// Hashes the bytes that Equals compares, so equal fixes get equal hash codes.
			return Buffer.Aggregate(17, (hash, b) => hash * 31 + b);
		}

		#endregion
		#endregion 
	}
}
