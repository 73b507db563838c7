/*
 * Decoder helpers for AC power on and off events and for analog input events. Each Apply asks the
 * callback for the handler of its category (digital, miscellaneous or analog) and, only when one
 * is returned, calls the handler method for its own event kind with itself. The analog helpers
 * read their value from the event bytes starting at index 1 and format it into the display strings
 * of GetValues.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using BriraRa.Common.Utilities;

namespace BriraRa.Project.Events.Decoder
{
	public class ACPowerOffHelper : DigitalHelper
	{
        /// <summary>
        /// Both AC helpers pass the same event type to the base; only the boolean differs, true for
        /// on and false for off.
        /// </summary>
        public ACPowerOffHelper ()
         : base("AC", MermaidEventType.ACPowerOn, false) 
		{}

		#region Public Methods

		public override void Apply (
			ApplyCallback callback)
		{
			callback.GetDigitalCallback (this) ?. HandleACPowerOff (this);
		}

		#endregion Public Methods
	}

	public class ACPowerOnHelper : DigitalHelper
	{
        public ACPowerOnHelper ()
         : base("AC", MermaidEventType.ACPowerOn, true)
		{}

		#region Public Methods

		public override void Apply (
			ApplyCallback callback)
		{
			callback.GetDigitalCallback (this) ?. HandleACPowerOn (this);
		}

		#endregion Public Methods
	}

	public class AnalogInputTypeHelper : BaseHelper
	{
		#region Public Methods

		public override void Apply (
			ApplyCallback callback)
		{
			callback.GetMiscellaneousCallback (this) ?. HandleAnalogInputType (this);
		}

		#endregion Public Methods

		#region Public Methods

		/// <summary>
		/// Casts the byte without checking it, so a value outside the enum yields an unnamed
		/// member; GetValues shows such values as unknown.
		/// </summary>
		public MermaidAnalogInputType GetInputType ()
		{
			return (MermaidAnalogInputType)GetByteAt (1);
		}

		public override void GetValues (ref string v1, ref string v2, ref string v3, ref string v4)
		{
			byte type = GetByteAt (1);

			// Values 0 to 2 get a name; any other byte, for example 7, becomes "Type: Unknown #7".
			// Only v1 is used and the other three are set to null.
			switch (type) {
				case 0 :
					v1 = "Type: None";
					break;
				case 1 :
					v1 = "Type: Voltage";
					break;
				case 2 :
					v1 = "Type: Current";
					break;
				default :
					v1 = String.Format ("Type: Unknown #{0}", type);
					break;
			}
			v2 = v3 = v4 = null;
		}

		#endregion Public Methods
	}

	public class AnalogReadingCurrentHelper : AnalogReadingHelper
	{
		#region Public Methods

		public override void Apply (
			ApplyCallback callback)
		{
			callback.GetAnalogCallback (this) ?. HandleAnalogReadingCurrent (this);
		}

		public double GetCurrent ()
		{
			// Reads the 16-bit raw value at index 1 and scales it linearly; a raw 100 gives about
			// 1.96 mA.
			return GetUShortAt (1) * 0.019550342130987292;
		}

		public override double GetValue ()
		{
			return GetCurrent ();
		}

		/// <summary>
		/// v4 is not assigned and keeps whatever the caller passed in.
		/// </summary>
		public override void GetValues (ref string v1, ref string v2, ref string v3, ref string v4)
		{
			ushort raw = GetUShortAt (1);

			v1 = GetCurrent ()
			     .ToString ("N2");
			v2 = "mA";
			v3 = string.Format ("Raw: {0}", raw.ToString ("N0"));
		}

		#endregion Public Methods
	}

	public class AnalogReadingCurrentOldHelper : AnalogReadingOldHelper
	{
		#region Public Methods

		public override void Apply (
			ApplyCallback callback)
		{
			callback.GetAnalogCallback (this) ?. HandleAnalogReadingCurrentOld (this);
		}

		public double GetCurrent ()
		{
			// This form holds a single byte at index 1; a raw 100 gives about 7.84 mA.
			return GetByteAt (1) * 0.0784313725490196;
		}

		public override double GetValue ()
		{
			return GetCurrent ();
		}

		public override void GetValues (ref string v1, ref string v2, ref string v3, ref string v4)
		{
			var raw = GetByteAt (1);

			v1 = GetCurrent ()
			     .ToString ("N2");
			v2 = "mA";
			v3 = string.Format ("Raw: {0}", raw.ToString ("N0"));
		}

		#endregion Public Methods
	}

	public abstract class AnalogReadingHelper : MermaidAnalogEventHelper
	{
		#region Public Fields

		/// <summary>
		/// Largest raw value, 10 bits; GetRawReading does not clamp to it and returns the stored
		/// 16-bit value as is.
		/// </summary>
		public const ushort MaxRawReading = 0x3ff;

		#endregion Public Fields

		#region Public Methods

		public ushort GetRawReading ()
		{
			return GetUShortAt (1);
		}

		#endregion Public Methods
	}
}
