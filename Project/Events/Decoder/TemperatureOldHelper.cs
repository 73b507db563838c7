/*
 * Decodes the older one-byte temperature event and passes it to the analog callback.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class TemperatureOldHelper : MermaidAnalogEventHelper
	{
		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetAnalogCallback(this);

			if(handler != null)
			{
				handler.HandleTemperatureOld(this);
			}
		}

		public double GetTemperature()
		{
			// Whole degrees offset by -60, so byte 85 gives 25 °C and the range is -60 to 195.
			return GetByteAt(1) - 60.0;
		}

		public override double GetValue()
		{
			return GetTemperature();
		}

		public override void GetValues(
			ref string v1,
			ref string v2,
			ref string v3,
			ref string v4)
		{
			v1 = $"{GetTemperature()}°C";
		}
	}
}
