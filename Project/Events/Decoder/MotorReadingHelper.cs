/*
 * Decodes a motor current reading packed into one 32-bit word at the event's offset 0. The result
 * is a motor number and three phase amplitudes. An event built with a nonzero simulated motor byte
 * instead yields that motor with all phases zero. Both DecodeAmplitude overloads, GetRawValues and
 * GetValues go through the struct-based DecodeAmplitude, so the bit layout lives in one place.
 */
using System;

namespace BriraRa.Project.Events.Decoder
{
	public abstract class MotorReadingHelper : BaseHelper
	{
		public struct Amplitudes
		{
			public int Motor;
			public ushort Phase1;
			public ushort Phase2;
			public ushort Phase3;
		}

		public enum SimulateOptions
		{
			ZeroReading
		}

		public const ushort MaxRawReading = 1023;

		public const int MotorCount = 3;

		public const int PhaseCount = 3;

		/// <summary>
		/// Zero marks a real reading; any nonzero value is both the simulated flag and the reported
		/// motor number.
		/// </summary>
		private byte motorForSimulated0;

		public bool IsSimulatedEvent
		{
			get
			{
				return this.motorForSimulated0 != 0;
			}
		}

		protected MotorReadingHelper()
		{
			this.motorForSimulated0 = 0;
		}

		protected MotorReadingHelper(MotorReadingHelper.SimulateOptions options, byte motorForSimulated0_)
		{
			this.motorForSimulated0 = motorForSimulated0_;
		}

		/// <summary>
		/// Scales a 0..1 ratio onto the 0..1023 raw range using Math.Round's round-to-even rule,
		/// e.g. 0.5 gives 511.5, which rounds to 512; only ratios from 0 to 1 land inside that
		/// range.
		/// </summary>
		public static ushort ConvertRatioToRaw(double ratio)
		{
			return (ushort)Math.Round(ratio * MaxRawReading);
		}

		public void DecodeAmplitude(out MotorReadingHelper.Amplitudes amplitudes)
		{
			if (this.motorForSimulated0 != 0)
			{
				amplitudes.Motor = this.motorForSimulated0;
				// All three phases are zeroed here because an out struct must be fully assigned
				// before returning.
				amplitudes.Phase3 = (ushort)(amplitudes.Phase1 = (amplitudes.Phase2 = 0));
				return;
			}
			uint value = base.GetUIntAt(0);
			// Bit 27 doubles each 9-bit phase field, so a phase ranges 0..511 or 0..1022; e.g.
			// 0x08000005 gives shift 1, Phase3 of 10 and Motor 1.
			int shift = ((int)value & 134217728) >> 27;
			amplitudes.Phase1 = (ushort)((value >> 18 & 511u) << shift);
			amplitudes.Phase2 = (ushort)((value >> 9 & 511u) << shift);
			amplitudes.Phase3 = (ushort)((value & 511u) << shift);
			// Bits 28-29 hold the motor number minus one, so Motor ranges 1..4.
			amplitudes.Motor = (byte)(1u + ((value & 805306368u) >> 28));
		}

		/// <summary>
		/// The amplitudes array must hold at least three elements.
		/// </summary>
		public void DecodeAmplitude(out int motor, ushort[] amplitudes)
		{
			MotorReadingHelper.Amplitudes decoded = default(MotorReadingHelper.Amplitudes);
			this.DecodeAmplitude(out decoded);
			motor = decoded.Motor;
			amplitudes[0] = decoded.Phase1;
			amplitudes[1] = decoded.Phase2;
			amplitudes[2] = decoded.Phase3;
		}

		public void GetRawValues(out int motor, out ushort v1, out ushort v2, out ushort v3)
		{
			MotorReadingHelper.Amplitudes amplitudes = default(MotorReadingHelper.Amplitudes);
			this.DecodeAmplitude(out amplitudes);
			motor = amplitudes.Motor;
			v1 = amplitudes.Phase1;
			v2 = amplitudes.Phase2;
			v3 = amplitudes.Phase3;
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			MotorReadingHelper.Amplitudes amplitudes = default(MotorReadingHelper.Amplitudes);
			this.DecodeAmplitude(out amplitudes);
			v1 = string.Format("Ph1: {0}", amplitudes.Phase1);
			v2 = string.Format("Ph2: {0}", amplitudes.Phase2);
			v3 = string.Format("Ph3: {0}", amplitudes.Phase3);
			if (this.IsSimulatedEvent)
			{
				v4 = string.Format("M{0} simulated", amplitudes.Motor);
				return;
			}
			v4 = string.Format("M{0} reading", amplitudes.Motor);
		}
	}
}
