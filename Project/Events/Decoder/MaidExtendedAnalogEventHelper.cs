/*
 * Decodes an extended analog event: the byte at offset 1 selects the event type, and a 24-bit
 * float at offset 2 holds its value. Event types are numbered from 256, so FromRelativeIndex and
 * ToRelativeIndex convert between the stored byte and the enum. GetValues adds a unit-converted
 * reading using a UnitManager loaded from settings at construction.
 */
using BriraRa.Common.Units;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidExtendedAnalogEventHelper : ValraVexHelper
	{
		public const int RelativeIndexReservedCount = 69;

		private UnitManager unitManager = new UnitManager();

		public MaidExtendedAnalogEventHelper()
		{
			unitManager.UpdateFromSettings();
		}

		public override void Apply(ApplyCallback callback)
		{
			callback.GetAnalogCallback(this)?.HandleMaidExtendedAnalogEvent(this);
		}

		public static MaidExtendedAnalogEvent FromRelativeIndex(int index)
		{
			// Adds 256 to the stored byte, so byte 5 becomes type value 261, and ToRelativeIndex
			// maps 261 back to 5.
			return (MaidExtendedAnalogEvent)(ushort)(256 + index);
		}

		public MaidExtendedAnalogEvent GetExtendedEventType()
		{
			return FromRelativeIndex(CurrentEventInfo.GetEventByteAt(1));
		}

		public int GetExtendedAnalogEventRelativeIndex()
		{
			return ToRelativeIndex(GetExtendedEventType());
		}

		public double GetValue()
		{
			return CurrentEventInfo.GetEventFloat24At(2);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			double value = GetValue();
			v1 = GetExtendedEventType().ToString();
			v2 = value.ToString("N3");

			// When there is no description or no measure type, v3 and v4 keep whatever the caller
			// passed in.
			if(Description != null && Description.MeasureType != Common.Units.Converters.MeasureType.None)
			{
				var converter = unitManager.GetConverter(Description.MeasureType);
				v3 = converter.MeasureName;
				double converted = converter.ConvertTo(value);
				v4 = $"{converted:N3} {converter.UnitSymbol}";
			}
		}

		public static int ToRelativeIndex(MaidExtendedAnalogEvent eventType)
		{
			return (ushort)eventType - 256;
		}
	}
}
