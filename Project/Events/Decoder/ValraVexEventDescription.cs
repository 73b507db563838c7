/*
 * Describes one event type of the decoder: its data size, measure type, processing action and
 * option flags. Extended float events are identified by a second, 16-bit subtype, and the readable
 * name is built once from whichever identifier applies, falling back to the number when the enum
 * has no such member.
 */
using System;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Events.Decoder
{
	[System.Diagnostics.DebuggerDisplay("{DefaultName}")]
	public class ValraVexEventDescription
	{
		private const ValraVexEventOptions addableOptions = ValraVexEventOptions.CanBeOldEvent
			| ValraVexEventOptions.CanBeOldEventLegacy
			| ValraVexEventOptions.MultiPurpose
			| ValraVexEventOptions.MustBeOldEvent
			| ValraVexEventOptions.Obsolete
			| ValraVexEventOptions.ValidInHeader;

		private string defaultName;
		private ValraVexEventOptions options;

		internal ValraVexEventDescription(
			ValraVexEvent eventType,
			UInt16 dataSize,
			MeasureType measureType,
			Action<ValraVexEventInfo> processEvent,
			ValraVexEventOptions options)
		{
			this.DataSize = dataSize;
			this.EventType = eventType;
			this.ProcessEvent = processEvent;
			this.MeasureType = measureType;
			this.options = options;
		}

		internal ValraVexEventDescription(
			MaidExtendedAnalogEvent eventType,
			UInt16 dataSize,
			MeasureType measureType,
			Action<ValraVexEventInfo> processEvent,
			ValraVexEventOptions options)
		{
			this.DataSize = dataSize;
			this.EventType = ValraVexEvent.ExtendedFloatEvent;
			this.ExtendedFloatEventType = eventType;
			this.ProcessEvent = processEvent;
			this.MeasureType = measureType;
			this.options = options;
		}

		/// <summary>
		/// Options only accumulate: flags are OR-ed in and never cleared.
		/// </summary>
		internal void AddOptions(ValraVexEventOptions optionsToAdd)
		{
			options |= optionsToAdd;
		}

		public UInt16 DataSize
		{
			get;
			private set;
		}

		public string DefaultName
		{
			get
			{
				if(defaultName == null)
				{
					// A zero subtype falls back to naming by the main event type.
					if((EventType == ValraVexEvent.ExtendedFloatEvent) && ((UInt16)ExtendedFloatEventType != 0))
					{
						if(Enum.IsDefined(typeof(MaidExtendedAnalogEvent), (UInt16)ExtendedFloatEventType))
						{
							defaultName = ExtendedFloatEventType.ToString();
						}
						else
						{
							// Undefined subtypes show as e.g. [Ext. 1,234], with the group
							// separator of the current culture.
							defaultName = $"[Ext. {(UInt16)ExtendedFloatEventType:N0}]";
						}
					}
					else
					{
						if(Enum.IsDefined(typeof(ValraVexEvent), (Byte)EventType))
						{
							defaultName = EventType.ToString();
						}
						else
						{
							// Unknown main codes show as the bare number in brackets, e.g. [250].
							defaultName = $"[{(Byte)EventType:N0}]";
						}
					}
				}
				return defaultName;
			}
		}

		public ValraVexEvent EventType
		{
			get;
			private set;
		}

		public MaidExtendedAnalogEvent ExtendedFloatEventType
		{
			get;
			private set;
		}

		public bool HasOption(
			ValraVexEventOptions optionToTest)
		{
			// True only when every bit of the tested value is set, so a combined mask needs all
			// its flags, and testing zero is always true.
			return ((options & optionToTest) == optionToTest);
		}

		public bool HasPreciseTime
		{
			get
			{
				return HasOption(ValraVexEventOptions.PreciseTime);
			}
		}

		public MeasureType MeasureType
		{
			get;
			private set;
		}

		public Action<ValraVexEventInfo> ProcessEvent
		{
			get;
			private set;
		}

		public bool VariableEventSize
		{
			get
			{
				return HasOption(ValraVexEventOptions.VariableSize);
			}
		}
	}
}
