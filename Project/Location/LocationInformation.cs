/*
 * Holds a monitoring site's station number, descriptive text, postal address and contact details
 * as mutable fields that start as empty strings and a null station number. Both Clone methods go
 * through the protected copy constructor, which assigns every field one by one. Equals compares
 * all fourteen fields, while GetHashCode uses only the station number, so records that are equal
 * always hash alike.
 */
namespace BriraRa.Project.Location
{
	using System;

	public class LocationInformation : ICloneable
	{
		#region Private Data Members

		/// <summary>
		/// Null means no station number has been set.
		/// </summary>
		private int? stationId = null;
		private string name = string.Empty;
		private string description = string.Empty;
		private string comments = string.Empty;
		private string address = string.Empty;
		private string city = string.Empty;
		private string provinceState = string.Empty;
		private string postalZipCode = string.Empty;
		private string country = string.Empty;
		private string contactTitle = string.Empty;
		private string contactName = string.Empty;
		private string phone = string.Empty;
		private string fax = string.Empty;
		private string email = string.Empty;

		#endregion

		#region Constructors

		public LocationInformation()
		{
		}

		#endregion

		#region Protected Copy Constructor

		/// <summary>
		/// Other must not be null, because reading its first field would throw a
		/// NullReferenceException.
		/// </summary>
		protected LocationInformation(LocationInformation other)
		{
			// COPY OTHER INTO THIS OBJECT
			this.name = other.name;
			this.description = other.description;
			this.comments = other.comments;
			this.address = other.address;
			this.city = other.city;
			this.provinceState = other.provinceState;
			this.postalZipCode = other.postalZipCode;
			this.country = other.country;
			this.contactTitle = other.contactTitle;
			this.contactName = other.contactName;
			this.phone = other.phone;
			this.fax = other.fax;
			this.email = other.email;
			this.stationId = other.stationId;
		}

		#endregion

		#region IClonable Methods

		/// <summary>
		/// The typed Clone saves callers a cast from object, and the explicit ICloneable version
		/// returns the same kind of copy.
		/// </summary>
		public LocationInformation Clone()
		{
			return new LocationInformation(this);
		}

		object ICloneable.Clone()
		{
			return new LocationInformation(this);
		}

		#endregion

		public override bool Equals(object obj)
		{
			// Anything that is not a LocationInformation becomes null through the as-cast, so the
			// typed overload returns false for it.
			return this.Equals(obj as LocationInformation);
		}
		public bool Equals(LocationInformation other)
		{
			// String == is ordinal and case-sensitive, so "Ottawa" and "ottawa" differ. Two null
			// station numbers count as equal, while null and 0 do not.
			if (other != null)
				return (this.stationId == other.stationId &&
					this.name == other.name &&
					this.description == other.description &&
					this.comments == other.comments &&
					this.address == other.address &&
					this.city == other.city &&
					this.provinceState == other.provinceState &&
					this.postalZipCode == other.postalZipCode &&
					this.country == other.country &&
					this.contactTitle == other.contactTitle &&
					this.contactName == other.contactName &&
					this.phone == other.phone &&
					this.fax == other.fax &&
					this.email == other.email);
			return false;
		}
		public override int GetHashCode()
		{
			// A null station number hashes to 0, so every record without one shares a hash code.
			return this.stationId.GetHashCode();
		}

		/// <summary>
		/// The setters accept null, and a null value then compares unequal to an empty string in
		/// Equals.
		/// </summary>
		public string Address
		{
			get { return this.address; }
			set { this.address = value; }
		}
		public string City
		{
			get { return this.city; }
			set { this.city = value; }
		}
		public string ContactTitle
		{
			get { return this.contactTitle; }
			set { this.contactTitle = value; }
		}
		public string ContactName
		{
			get { return this.contactName; }
			set { this.contactName = value; }
		}
		public string Comments
		{
			get { return this.comments; }
			set { this.comments = value; }
		}
		public string Country
		{
			get { return this.country; }
			set { this.country = value; }
		}
		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}
		public string Email
		{
			get { return this.email; }
			set { this.email = value; }
		}
		public string Fax
		{
			get { return this.fax; }
			set { this.fax = value; }
		}
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
		public string Phone
		{
			get { return this.phone; }
			set { this.phone = value; }
		}
		public string PostalZipCode
		{
			get { return this.postalZipCode; }
			set { this.postalZipCode = value; }
		}
		public string ProvinceState
		{
			get { return this.provinceState; }
			set { this.provinceState = value; }
		}
		/// <summary>
		/// Changing this value changes the hash code, so a record already stored in a hashed
		/// collection should not have it changed.
		/// </summary>
		public int? StationId
		{
			get { return this.stationId; }
			set { this.stationId = value; }
		}
	}
}
