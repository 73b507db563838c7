/*
 * Decodes a combination-info event record: byte 2 holds a combination code whose high nibble picks
 * the group (pumps or special), byte 3 holds a method-or-event code whose high bit separates flow
 * methods from events, and the saved value is read from offset 4. The public accessors split these
 * bytes into group plus typed value, with the out parameters or sentinels left empty when a byte
 * belongs to the other group. GetValue scales the saved value: it divides efficiency values by 100
 * and, for the obsolete efficiency code, applies a correction factor.
 * SetEfficiencyCorrectionFactor must run before GetValue, GetMethodEventInfo or the texts if the
 * obsolete-code remap and the factor are to apply. GroupingKey packs the non-zero group codes into
 * one int for grouping events.
 */
using System;

using BriraRa.Common;

using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;

using BriraRa.Project.VolumetricFlow;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidCombinationInfoHelper : ValraVexHelper
	{

		/// <summary>
		/// Values are what ToCombinationCodeGroup yields by masking the high nibble, so any other
		/// nibble (e.g. 0x20) is an unnamed group that the switches handle in their default branch.
		/// </summary>
		public enum CombinationCodeGroup : byte
		{
			Pumps = 0,
			Special = 128,
		}

		public enum FlowMethod : byte
		{
			Unspecified = 0,
		}

		/// <summary>
		/// Bit layout built by GroupingKey: the low byte holds an event code (0x80 flag plus 0x7F
		/// event bits), bits 8-15 hold a combination code (0xF000 its group nibble, 0x0F00 its low
		/// nibble), and 0x10000 marks an old event.
		/// </summary>
		[Flags]
		public enum GroupingDataKey : int
		{
			None = 0,

			MethodEventMask = 128,
			EventMask = 127,

			GroupMask = 61440,
			SpecialCodeMask = 3840,

			OldMask = 65536,
		}

		public enum MethodEventGroup : byte
		{
			Method = 0,
			Event = 128,
		}

		public enum CombinationEvent : byte
		{
			Efficiency_Obsolete = 128,
			AverageHeadPressure = 129,
			Efficiency = 130,
			PressureAfterPumps = 131,
		}

		public enum SpecialCode : byte
		{
			Inflow = 128,
		}

		private const int dataSize_V1 = 5;

		private const byte combinationGroupMask = 0xF0;
		private const byte methodEventGroupMask = 0x80;

		/// <summary>
		/// When true, the obsolete efficiency code is reported as Efficiency and GetValue
		/// multiplies by the correction factor; only SetEfficiencyCorrectionFactor sets it.
		/// </summary>
		private bool fixCombinationInfoEfficiency;

		private UnitManager unitManager = new UnitManager();

		/// <summary>
		/// Stays NaN until SetEfficiencyCorrectionFactor runs; GetValue reads it only when the fix
		/// flag is set and the raw code is Efficiency_Obsolete.
		/// </summary>
		private double efficiencyCorrectionFactor = double.NaN;

		public MaidCombinationInfoHelper()
		{
			// Converters used by GetValues follow the settings loaded here at construction.
			unitManager.UpdateFromSettings();
		}

		public override void Apply(ApplyCallback callback)
		{
			var cb = callback.GetValraVexCallback(this);
			if ((cb != null))
				cb.HandleMaidCombinationInfo(this);
		}

		/// <summary>
		/// The whole byte is cast, not just the low nibble, so 0x05 gives RunningPumps value 5
		/// while any code in another group gives None.
		/// </summary>
		public RunningPumps GetCombinationOrNone()
		{
			byte code = GetCombinationCode();
			return ((ToCombinationCodeGroup(code) == 0)
				? ToPumpCombination(code)
				: RunningPumps.None);
		}

		/// <summary>
		/// A code with the high bit clear is cast whole to FlowMethod; any event code yields
		/// Unspecified.
		/// </summary>
		public FlowMethod GetFlowMethodOrUnspecified()
		{
			byte code = GetMethodOrEventCode();
			return ((ToMethodEventGroup(code) == 0)
				? ToFlowMethod(code)
				: FlowMethod.Unspecified);
		}

		/// <summary>
		/// The returned group decides which out value is set, e.g. 0x83 gives Special with
		/// specialCode 0x83 and combination null, while 0x20 returns group 32 with both null.
		/// </summary>
		public CombinationCodeGroup GetGroupInfo(out SpecialCode? specialCode,
			out RunningPumps? combination)
		{
			byte code = GetCombinationCode();
			CombinationCodeGroup group = ToCombinationCodeGroup(code);
			switch (group)
			{
				case CombinationCodeGroup.Pumps:
					specialCode = null;
					combination = ToPumpCombination(code);
					break;
				case CombinationCodeGroup.Special:
					specialCode = ToSpecialCode(code);
					combination = null;
					break;
				default:
					specialCode = null;
					combination = null;
					break;
			}

			return group;
		}

		/// <summary>
		/// Every flow method maps to Flow; an event outside the four named ones, such as 0x85,
		/// yields null.
		/// </summary>
		public MeasureType? GetMeasureType()
		{
			FlowMethod? flowMethod;
			CombinationEvent? combinationEvent;
			GetMethodEventInfo(out flowMethod, out combinationEvent);

			if (flowMethod != null)
				return MeasureType.Flow;
			else if (combinationEvent != null)
			{
				switch (combinationEvent.Value)
				{
					case CombinationEvent.AverageHeadPressure:
					case CombinationEvent.PressureAfterPumps:
						return MeasureType.Pressure;

					case CombinationEvent.Efficiency_Obsolete:
					case CombinationEvent.Efficiency:
						return MeasureType.VolumeEfficiency;
				}
			}

			return null;
		}

		public MethodEventGroup GetMethodEventInfo(out FlowMethod? method,
			out CombinationEvent? combinationEvent)
		{
			byte code = GetMethodOrEventCode();
			MethodEventGroup group = ToMethodEventGroup(code);
			switch (group)
			{
				case MethodEventGroup.Method:
					method = ToFlowMethod(code);
					combinationEvent = null;
					break;
				case MethodEventGroup.Event:
					method = null;
					combinationEvent = GetCombinationEvent(code);
					break;
				default:
					method = null;
					combinationEvent = null;
					break;
			}

			return group;
		}

		/// <summary>
		/// Example: event Efficiency with saved 87.5 gives factor 1/100 and returns 0.875; with the
		/// obsolete code, the fix flag set and a factor of 1.2, saved 50 gives 50 * 0.012 = 0.6.
		/// </summary>
		public float GetValue()
		{
			float savedValue = GetSavedValue();
			double efficiencyFactor = 1.0;

			// IsUsingEfficiencyCorrectionFactor checks the raw byte, so this still matches after
			// GetCombinationEvent has remapped the obsolete code for display.
			if (fixCombinationInfoEfficiency)
			{
				if (IsUsingEfficiencyCorrectionFactor)
					efficiencyFactor = efficiencyCorrectionFactor;
			}

			MeasureType? measureType = GetMeasureType();
			if (measureType != null)
			{
				switch (measureType.Value)
				{
					case MeasureType.VolumeEfficiency:
						efficiencyFactor /= 100.0;  // 0.0->100.0% instead of 0.0->1.0 (%)
						break;
				}
			}

			// Skipping the multiply when the factor is exactly 1.0 returns pressure and flow
			// values untouched by the double round trip.
			if (efficiencyFactor != 1.0)
				savedValue = (float)(savedValue * efficiencyFactor);

			return savedValue;
		}

		/// <summary>
		/// v3 shows the unscaled saved value, v4 the scaled value converted to the configured unit;
		/// when no measure type applies, the default MeasureType value picks the converter.
		/// </summary>
		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetCombinationCodeText();
			v2 = GetMethodOrEventText();
			v3 = string.Format("saved: {0:N3}", GetSavedValue());
			{
				MeasureType measureType = GetMeasureType().GetValueOrDefault();
				IUnitConverter converter = unitManager.GetConverter(measureType);

				v4 = string.Format("{0:N3} {1}",
					converter.ConvertTo(GetValue()), converter.UnitSymbol);
			}
		}

		/// <summary>
		/// Example: an old event with event code 0x81 and pump combination 0x05 gives 0x10000 |
		/// 0x81 = 0x10081; pump combinations and flow methods add nothing, so they share a key.
		/// </summary>
		public GroupingDataKey GroupingKey
		{
			get
			{
				GroupingDataKey groupingKey = (IsOldEvent
					? GroupingDataKey.OldMask
					: GroupingDataKey.None);

				{
					byte code = GetMethodOrEventCode();
					if (ToMethodEventGroup(code) != 0)
						groupingKey |= (GroupingDataKey)code;
				}

				{
					byte code = GetCombinationCode();
					if (ToCombinationCodeGroup(code) != 0)
						groupingKey |= (GroupingDataKey)(code << 8);
				}

				return groupingKey;
			}
		}

		/// <summary>
		/// True whenever the factor is not exactly 1.0.
		/// </summary>
		public bool HasEfficiencyCorrectionFactor
		{
			get { return (efficiencyCorrectionFactor != 1.0); }
		}


		/// <summary>
		/// Independent of the fix flag; only the raw byte 3 is tested.
		/// </summary>
		public bool IsUsingEfficiencyCorrectionFactor
		{
			get
			{
				byte code = GetMethodOrEventCode();
				return ((ToMethodEventGroup(code) == MethodEventGroup.Event)
					&& (ToCombinationEvent(code) == CombinationEvent.Efficiency_Obsolete));
			}
		}

		/// <summary>
		/// The factor takes effect in GetValue only when fixCombinationInfo is true.
		/// </summary>
		internal void SetEfficiencyCorrectionFactor(double factor,
			bool fixCombinationInfo)
		{
			this.efficiencyCorrectionFactor = factor;
			this.fixCombinationInfoEfficiency = fixCombinationInfo;
		}

		private byte GetCombinationCode()
		{
			return GetByteAt(2);
		}

		/// <summary>
		/// Yields "Group.Value" for named groups, e.g. "Special.Inflow", and "[code]" otherwise,
		/// e.g. 0x20 gives "[32]".
		/// </summary>
		private string GetCombinationCodeText()
		{
			var code = GetCombinationCode();
			var group = ToCombinationCodeGroup(code);

			string text = null;
			bool useGroup = true;

			switch (group)
			{
				case CombinationCodeGroup.Pumps:
					text = ToPumpCombination(code).ToString();
					break;
				case CombinationCodeGroup.Special:
					text = ToSpecialCode(code).ToString();
					break;
				default:
					useGroup = false;
					text = code.ToString();
					break;
			}

			return useGroup
				? string.Format("{0}.{1}", group.ToString(), text)
				: string.Format("[{0}]", text);
		}

		/// <summary>
		/// Both GetMethodEventInfo and GetMethodOrEventText go through here, so typed results and
		/// display text agree on the remap.
		/// </summary>
		private CombinationEvent GetCombinationEvent(byte code)
		{
			var combinationEvent = ToCombinationEvent(code);

			// fix efficiency code if necessary
			// Note: this MUST remain even if obsolete efficiency code is unused
			if ((combinationEvent == CombinationEvent.Efficiency_Obsolete)
				&& fixCombinationInfoEfficiency)
			{
				combinationEvent = CombinationEvent.Efficiency;
			}

			return combinationEvent;
		}

		private int GetDataSize()
		{
			return GetByteAt(1);
		}

		private byte GetMethodOrEventCode()
		{
			return GetByteAt(3);
		}

		private string GetMethodOrEventText()
		{
			var code = GetMethodOrEventCode();
			var group = ToMethodEventGroup(code);

			string text = null;
			bool useGroup = true;

			switch (group)
			{
				case MethodEventGroup.Method:
					text = ToFlowMethod(code).ToString();
					break;
				case MethodEventGroup.Event:
					text = GetCombinationEvent(code).ToString();
					break;
				default:
					useGroup = false;
					text = code.ToString();
					break;
			}

			return useGroup
				? string.Format("{0}.{1}", group.ToString(), text)
				: string.Format("[{0}]", text);
		}

		private float GetSavedValue()
		{
			return CurrentEventInfo.GetEventFloat24At(4);
		}

		/// <summary>
		/// Example: 0x83 &amp; 0xF0 = 0x80, which is Special.
		/// </summary>
		private static CombinationCodeGroup ToCombinationCodeGroup(byte code)
		{
			return (CombinationCodeGroup)(byte)(code & combinationGroupMask);
		}

		private static CombinationEvent ToCombinationEvent(byte code)
		{
			return (CombinationEvent)code;
		}

		private static FlowMethod ToFlowMethod(byte code)
		{
			return (FlowMethod)code;
		}

		/// <summary>
		/// Example: 0x83 &amp; 0x80 = 0x80, which is Event; any code below 0x80 is Method.
		/// </summary>
		private static MethodEventGroup ToMethodEventGroup(byte code)
		{
			return (MethodEventGroup)(byte)(code & methodEventGroupMask);
		}

		private static RunningPumps ToPumpCombination(byte code)
		{
			return (RunningPumps)code;
		}

		private static SpecialCode ToSpecialCode(byte code)
		{
			return (SpecialCode)code;
		}
	}
}
