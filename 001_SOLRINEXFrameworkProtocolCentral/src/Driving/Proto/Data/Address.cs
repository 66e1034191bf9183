/*
 * Holds a geocoded address, made of a Location, a formatted text and two sets of address parts,
 * along with a flat record of those parts; both are protobuf messages with value equality. Address
 * compares its four members with the static object.Equals, which treats two nulls as equal and
 * otherwise uses each member's own Equals, so the field-by-field comparison in AddressComponents
 * decides whether two component sets match. Both classes build hash codes the same way: they seed
 * from the first member, then fold in each next one by multiplying by 397 and XOR-ing, with null
 * counting as 0.
 */
using System.Diagnostics.Contracts;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data
{
	#region Address, AddressComponents

	[ProtoContract]
	public class Address
	{
		[ProtoMember(1)]
		public Location Location { get; set; }
		
		[ProtoMember(2)]
		public string FormattedAddress { get; set; }
		
		[ProtoMember(3)]
		public AddressComponents ShortComponents { get; set; }
		
		[ProtoMember(4)]
		public AddressComponents LongComponents { get; set; }

		public bool Equals(Address other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return Equals(other.Location, Location) && Equals(other.FormattedAddress, FormattedAddress) && Equals(other.ShortComponents, ShortComponents) && Equals(other.LongComponents, LongComponents);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != typeof(Address)) return false;
			return Equals((Address)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Member order matters: swapping ShortComponents and LongComponents changes the
				// hash, which matches Equals comparing each slot separately.
				int result = (Location != null ? Location.GetHashCode() : 0);
				result = (result * 397) ^ (FormattedAddress != null ? FormattedAddress.GetHashCode() : 0);
				result = (result * 397) ^ (ShortComponents != null ? ShortComponents.GetHashCode() : 0);
				result = (result * 397) ^ (LongComponents != null ? LongComponents.GetHashCode() : 0);
				return result;
			}
		}

		public override string ToString()
		{
			Contract.Ensures(Contract.Result<string>() != null);
			// A missing Location prints as N/A, and a null FormattedAddress formats as an empty
			// string, so the result is never null, as the Ensures above declares.
			var str = string.Format("{0} [location: {1}]", FormattedAddress, Location != null ? Location.ToString() : "N/A");
			return str;
		}
	}

	[ProtoContract]
	public class AddressComponents
	{
		[ProtoMember(1)]
		public string StreetNumber { get; set; }

		[ProtoMember(2)]
		public string Route { get; set; }

		[ProtoMember(3)]
		public string Country { get; set; }

		[ProtoMember(4)]
		public string AdministrativeAreaLevel1 { get; set; }

		[ProtoMember(5)]
		public string AdministrativeAreaLevel2 { get; set; }

		[ProtoMember(6)]
		public string AdministrativeAreaLevel3 { get; set; }

		[ProtoMember(7)]
		public string Locality { get; set; }

		[ProtoMember(8)]
		public string Sublocality { get; set; }

		[ProtoMember(9)]
		public string Neighborhood { get; set; }

		[ProtoMember(10)]
		public string PostalCode { get; set; }

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			if (obj.GetType() != typeof(AddressComponents)) return false;
			return Equals((AddressComponents)obj);
		}

		public bool Equals(AddressComponents other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			// All ten fields are compared as strings by value, and a null field only matches
			// another null; an empty string does not match null.
			return Equals(StreetNumber, other.StreetNumber) && Equals(Route, other.Route) && Equals(Country, other.Country) && Equals(AdministrativeAreaLevel1, other.AdministrativeAreaLevel1) && Equals(AdministrativeAreaLevel2, other.AdministrativeAreaLevel2) && Equals(AdministrativeAreaLevel3, other.AdministrativeAreaLevel3) && Equals(Locality, other.Locality) && Equals(Sublocality, other.Sublocality) && Equals(Neighborhood, other.Neighborhood) && Equals(PostalCode, other.PostalCode);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int result = GetHashCode(StreetNumber);
				result = (result * 397) ^ GetHashCode(Route);
				result = (result * 397) ^ GetHashCode(Country);
				result = (result * 397) ^ GetHashCode(AdministrativeAreaLevel1);
				result = (result * 397) ^ GetHashCode(AdministrativeAreaLevel2);
				result = (result * 397) ^ GetHashCode(AdministrativeAreaLevel3);
				result = (result * 397) ^ GetHashCode(Locality);
				result = (result * 397) ^ GetHashCode(Sublocality);
				result = (result * 397) ^ GetHashCode(Neighborhood);
				result = (result * 397) ^ GetHashCode(PostalCode);
				return result;
			}
		}

		/// <summary>
		/// Private overload taking object, called by GetHashCode above, that maps null to 0 so that
		/// optional address parts can be folded in without separate checks.
		/// </summary>
		private int GetHashCode(object obj)
		{
			return obj != null ? obj.GetHashCode() : 0;
		}
	}

	#endregion
}
