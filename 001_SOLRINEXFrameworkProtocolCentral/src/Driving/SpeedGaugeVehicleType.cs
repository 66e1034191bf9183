using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving
{
	/// <summary>
	/// Holds a fixed set of vehicle categories exposed as static instances. Instances made by the
	/// parameterless constructor are separate objects, so compare them with Equals rather than by
	/// reference.
	/// </summary>
	public class SpeedGaugeVehicleType
	{
		#region Public Members

		/// <summary>
		/// Gets the system Id for the type
		/// </summary>
		[XmlAttribute]
		public byte Id { get; set; }

		/// <summary>
		/// Gets the Name of the type
		/// </summary>
		/// <value>
		/// The name of the type.
		/// </value>
		[XmlAttribute]
		public string Name { get; set; }

		/// <summary>
		/// Gets the display name of the type
		/// </summary>
		/// <value>
		/// The name of the type.
		/// </value>
		[XmlAttribute]
		public string DispaName { get; set; }

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor. Id, Name and DispaName stay at
		/// their defaults until set.
		/// </summary>
		public SpeedGaugeVehicleType() {
		}

		/// <summary>
		/// Determined by vehicle type.
		/// </summary>
		/// <param name="name">Name of the vehicle type</param>
		/// <returns>Vehicle type object</returns>
		public static SpeedGaugeVehicleType VehicleTypeByName (string name) {
			// Stored names are all upper case, so this makes the lookup ignore case. A null name
			// throws here.
			name = name.ToUpper();
			// Matching uses Name, not the display name, so "lgvgt35t" returns LGVGT35T but
			// "LGVGT3.5T" returns Unknown.
			if (Bus.Name == name)				return Bus;
			if (Car.Name == name)				return Car;
			if (Caravan.Name == name)			return Caravan;
			if (Hazmat.Name == name)			return Hazmat;
			if (LGVGT35T.Name == name)			return LGVGT35T;
			if (LGVGT75T.Name == name)			return LGVGT75T;
			if (LGVLT75T.Name == name)			return LGVLT75T;
			if (Truck.Name == name)				return Truck;
			if (Doubledeckbus.Name == name)	    return Doubledeckbus;
			if (Schoolbus.Name == name)			return Schoolbus;
			if (BusGT5T.Name == name)			return BusGT5T;
			if (GVMGT12T.Name == name)			return GVMGT12T;
            if (RoadTrain.Name == name)         return RoadTrain;
			// Unrecognised names also fall through to Unknown, including "UNKNOWN" itself.
			return Unknown;
		}

		/// <summary>
		/// Determined by vehicle type.
		/// </summary>
		/// <param name="id">id of the vehicle type</param>
		/// <returns>Vehicle type object</returns>
		public static SpeedGaugeVehicleType VehicleTypeById (int id) {
			// No category uses id 4. Ids 0 and 4, negative values and values above 255 all return
			// Unknown.
			if (Bus.Id == id)				    return Bus;
			if (Car.Id == id)				    return Car;
			if (Caravan.Id == id)			    return Caravan;
			if (Hazmat.Id == id)			    return Hazmat;
			if (LGVGT35T.Id == id)			    return LGVGT35T;
			if (LGVGT75T.Id == id)			    return LGVGT75T;
			if (LGVLT75T.Id == id)			    return LGVLT75T;
			if (Truck.Id == id)				    return Truck;
			if (Doubledeckbus.Id == id)	    	return Doubledeckbus;
			if (Schoolbus.Id == id)			    return Schoolbus;
			if (BusGT5T.Id == id)			    return BusGT5T;
			if (GVMGT12T.Id == id)			    return GVMGT12T;
            if (RoadTrain.Id == id)             return RoadTrain;
			return Unknown;
		}

		/// <summary>
		/// Equality uses only Id and Name; DispaName is ignored.
		/// </summary>
		public bool Equals(SpeedGaugeVehicleType other) {
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return other.Id == Id &&
			       Equals(other.Name, Name);
		}

		public override bool Equals(object obj) {
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Requires the exact type, so a derived instance never equals a base one.
			if (obj.GetType() != typeof (SpeedGaugeVehicleType)) return false;
			return Equals((SpeedGaugeVehicleType) obj);
		}

		public override int GetHashCode() {
			// Multiplication binds before XOR: Car gives (2*397) ^ hash = 794 ^ hash. Throws if
			// Name is null.
			return Id.GetHashCode()*397 ^ Name.GetHashCode();
		}

		/// <summary>
		/// Returns this <see cref="T:System.Object" /> as a <see cref="T:System.String" />.
		/// Override method. <see cref="M:System.Object.ToString" />
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String" /> that represent this <see cref="T:System.Object" />.
		/// </returns>
		public override string ToString() {
			// The display name equals Name except for the three LGV categories, where it carries
			// the decimal point.
			return DispaName;
		}

		#endregion
		#region Private Members

		private SpeedGaugeVehicleType(byte id, string name, string displayName) {
			Id = id;
			Name = name;
			DispaName = displayName;
		}

		/// <summary>
		/// The display name defaults to the system name.
		/// </summary>
		private SpeedGaugeVehicleType(byte id, string name) : this(id, name, name) {
		}

		#endregion
		#region Constants

		/// <summary>
		/// Represents the unknown vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType Unknown = new SpeedGaugeVehicleType(0, "UNKNOWN");
		/// <summary>
		/// Represents the Bus vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType Bus = new SpeedGaugeVehicleType(1, "BUS");
		/// <summary>
		/// Represents the Car vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType Car = new SpeedGaugeVehicleType(2, "CAR");
		/// <summary>
		/// Represents the Caravan vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType Caravan = new SpeedGaugeVehicleType(3, "CARAVAN");
		/// <summary>
		/// Represents the Hazmat vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType Hazmat = new SpeedGaugeVehicleType(5, "HAZMAT");
		/// <summary>
		/// Represents the LGVGT35T vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType LGVGT35T = new SpeedGaugeVehicleType(6, "LGVGT35T", "LGVGT3.5T");
		/// <summary>
		/// Represents the LGVGT75T vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType LGVGT75T = new SpeedGaugeVehicleType(7, "LGVGT75T", "LGVGT7.5T");
		/// <summary>
		/// Represents the LGVLT75T vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType LGVLT75T = new SpeedGaugeVehicleType(8, "LGVLT75T", "LGVLT7.5T");
		/// <summary>
		/// Represents the Truck vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType Truck = new SpeedGaugeVehicleType(9, "TRUCK");
		/// <summary>
		/// Represents the DOUBLEDECKBUS vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType Doubledeckbus = new SpeedGaugeVehicleType(10, "DOUBLEDECKBUS");
		/// <summary>
		/// Represents the Schoolbus vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType Schoolbus = new SpeedGaugeVehicleType(11, "SCHOOLBUS");
		/// <summary>
		/// Represents the BusGT5T vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType BusGT5T = new SpeedGaugeVehicleType(12, "BUSGT5T");
		/// <summary>
		/// Represents the GVMGT12T vehicle type.
		/// </summary>
		public static readonly SpeedGaugeVehicleType GVMGT12T = new SpeedGaugeVehicleType(13, "GVMGT12T");
		/// <summary>
		/// Represents the RoadTrain vehicle type.
		/// </summary>
        public static readonly SpeedGaugeVehicleType RoadTrain = new SpeedGaugeVehicleType(14, "ROADTRAIN");

		#endregion
	}
}
