/*
 * Decodes a temperature event from a 16-bit raw value at offset 1 and passes it to the analog
 * callback.
 */
using System;

namespace BriraRa.Project.Events.Decoder
{
	public class TemperatureHelper : MermaidAnalogEventHelper
	{
		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetAnalogCallback(this);

			if(handler != null)
			{
				handler.HandleTemperature(this);
			}
		}

		public double GetTemperature()
		{
			UInt16 value = GetUShortAt(1);

			// Steps of 0.4 °C offset by -60, so raw 200 gives 20.0 °C.
			return (((double)value) * 0.4) - 60.0;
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
			v1 = $"{GetTemperature():N1}°C";
		}
	}
}
