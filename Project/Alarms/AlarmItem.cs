/*
 * Holds one alarm rule and moves it between the device's stored alarm records and a settable
 * object model. LoadFrom fills every property from either the current or the older record layout,
 * and SaveTo writes the current layout back. In both layouts a NaN threshold means no threshold,
 * and delays are stored as whole seconds. Equality, hashing and cloning cover every stored
 * property, so a loaded item can be compared with an edited copy. The helper properties at the end
 * turn the type, flags, relays and event into localized display text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;

namespace BriraRa.Project.Alarms
{
    [DebuggerDisplay("{AlarmType} - {Name}")]
    public class AlarmItem : ICloneable, IEquatable<AlarmItem>
    {
        /* Instance methods */
        public AlarmItem Clone()
        {
            // Copies every property, including SlotIndex, so a fresh clone compares equal to its
            // source under Equals.
            return new AlarmItem
            {
                AlarmType = this.AlarmType,
                EndDelay = this.EndDelay,
                EventType = this.EventType,
                Flags = this.Flags,
                InactiveDelay = this.InactiveDelay,
                Name = this.Name,
                Relays = this.Relays,
                SlotIndex = this.SlotIndex,
                StartDelay = this.StartDelay,
                Threshold1 = this.Threshold1,
                Threshold2 = this.Threshold2
            };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public bool Equals(AlarmItem other)
        {
            // Delays are compared by tick count. Name uses ordinal string equality, so a null Name
            // and an empty Name are not equal.
            return
                other != null &&
                this.AlarmType == other.AlarmType &&
                this.EventType == other.EventType &&
                this.StartDelay.Ticks == other.StartDelay.Ticks &&
                this.EndDelay.Ticks == other.EndDelay.Ticks &&
                this.InactiveDelay.Ticks == other.InactiveDelay.Ticks &&
                this.Flags == other.Flags &&
                this.SlotIndex == other.SlotIndex &&
                this.Threshold1 == other.Threshold1 &&
                this.Threshold2 == other.Threshold2 &&
                this.Name == other.Name &&
                this.Relays == other.Relays;
        }

        public override bool Equals(object obj)
        {
            var other = obj as AlarmItem;
            // Any object that is not an AlarmItem, including null, gives false.
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            // XORs the hash of every field that Equals compares, so equal items always hash alike.
            // TimeSpan hashes from its ticks, which matches the tick comparison in Equals.
            return
                this.AlarmType.GetHashCode() ^
                this.EventType.GetHashCode() ^
                this.EndDelay.GetHashCode() ^
                this.Flags.GetHashCode() ^
                this.InactiveDelay.GetHashCode() ^
                this.SlotIndex.GetHashCode() ^
                this.StartDelay.GetHashCode() ^
                this.Threshold1.GetHashCode() ^
                this.Threshold2.GetHashCode() ^
                (this.Name != null ? this.Name.GetHashCode() : 0) ^
                this.Relays.GetHashCode();
        }

        /// <summary>
        /// Reads the current record layout into every property and always finishes all assignments.
        /// It returns false when the event bytes are rejected or the type is None, so the caller
        /// gets a fully populated item plus a validity verdict.
        /// </summary>
        internal bool LoadFrom(ref AlarmItemData data, IDeviceConfigurationValidation validationCallback)
        {
            var valid = true;

            this.SlotIndex = data.slotIndex;
            // The converter receives valid by reference and may clear it. The None check below can
            // only clear it further, never set it back.
            this.EventType = ValraVexExtendedEvent.FromAlarmDataBytes(data.dataType, data.extendedEventType, ref valid);

            this.AlarmType = (AlarmType)data.type;
            if (this.AlarmType == AlarmType.Invalid)
            {
                valid = false;
            }

            this.Flags = (AlarmFlags)data.flags;
            this.Relays = (AlarmRelays)data.relays;

            this.Name = data.name;
            this.Threshold1 = ThresholdFromData(data.limitValue);
            this.Threshold2 = ThresholdFromData(data.limit2Value);

            this.StartDelay = DelayFromData(data.startDelay);
            this.InactiveDelay = DelayFromData(data.inactiveDelay);
            this.EndDelay = DelayFromData(data.endDelay);

            return valid;
        }

        /// <summary>
        /// Reads the older record layout, which has no extended event byte, so the event comes from
        /// dataType alone. This path reports no validity.
        /// </summary>
        internal void LoadFrom(ref AlarmItemData_V1 data, IDeviceConfigurationValidation validationCallback)
        {
            this.SlotIndex = data.slotIndex;
            this.EventType = ValraVexExtendedEvent.From((ValraVexEvent)data.dataType);
            this.AlarmType = (AlarmType)data.alarmType;
            this.Flags = (AlarmFlags)data.flags;
            this.Relays = (AlarmRelays)data.relays;

            this.Name = data.name;
            this.Threshold1 = ThresholdFromData(data.limitValue);
            this.Threshold2 = ThresholdFromData(data.limit2Value);

            this.StartDelay = DelayFromData(data.startDelay);
            // The older layout's holdDelay fills InactiveDelay.
            this.InactiveDelay = DelayFromData(data.holdDelay);
            this.EndDelay = DelayFromData(data.endDelay);
        }

        public static bool operator ==(AlarmItem x, AlarmItem y)
        {
            // Two nulls are equal, and a null left side with a non-null right side is not.
            // Otherwise Equals handles a null right side.
            return ReferenceEquals(x, null) ? ReferenceEquals(y, null) : x.Equals(y);
        }

        public static bool operator !=(AlarmItem x, AlarmItem y)
        {
            return !(x == y);
        }

        public void ResetSlotIndex()
        {
            // After this call SaveTo cannot run until a slot is assigned again, because it reads
            // SlotIndex.Value.
            this.SlotIndex = null;
        }

        internal void SaveTo(ref AlarmItemData data)
        {
            // Checked before any field of data is written, so an oversized type throws without
            // leaving the record partly overwritten. ShouldSaveAlarm applies the same limit, so
            // callers can test it first.
            if ((int)this.AlarmType > Byte.MaxValue)
                throw new OverflowException();

            // Precondition: SlotIndex must be set, or .Value throws InvalidOperationException.
            data.slotIndex = (byte)this.SlotIndex.Value;
            this.EventType.ToAlarmDataBytes(out data.dataType, out data.extendedEventType);
            data.type = (byte)this.AlarmType;
            data.flags = this.Flags;
            data.relays = this.Relays;

            data.name = this.Name;
            data.limitValue = ThresholdToData(this.Threshold1);
            data.limit2Value = ThresholdToData(this.Threshold2);

            data.startDelay = DelayToData(this.StartDelay);
            data.inactiveDelay = DelayToData(this.InactiveDelay);
            data.endDelay = DelayToData(this.EndDelay);
        }

        internal static bool TestPredefinedAlarm(AlarmType type)
        {
            // Only High, Low and InsideRange count as user-defined, so every other type, None
            // included, is treated as predefined.
            return type != AlarmType.High && type != AlarmType.Low && type != AlarmType.InsideRange;
        }

        public override string ToString()
        {
            // Falls back to a resource lookup keyed by the enum member name. GetString returns
            // null when no entry exists.
            if (!String.IsNullOrEmpty(this.Name))
                return this.Name;
            else
                return AlarmTypeResources.ResourceManager.GetString(this.AlarmType.ToString());
        }

        /* Static methods */
        static TimeSpan DelayFromData(UInt32 seconds)
        {
            return TimeSpan.FromSeconds(seconds);
        }

        static UInt32 DelayToData(TimeSpan delay)
        {
            // Rounds to whole seconds with Math.Round's default to-even rule, so 1.5 s stores 2
            // and 2.5 s also stores 2. A sub-second delay therefore does not round-trip equal.
            return (UInt32)Math.Round(delay.TotalSeconds);
        }

        static MaidExtendedAnalogEvent FromExtendedEventByte(ValraVexEvent eventType, byte extendedEventType)
        {
            // Sets bit 8 to map the byte into 0x100–0x1FF. For example, 0x05 becomes 0x105. Any
            // other event type yields InvalidEvent.
            if (eventType == ValraVexEvent.ExtendedFloatEvent)
                return (MaidExtendedAnalogEvent)(ushort)(extendedEventType | 0x100);
            return MaidExtendedAnalogEvent.InvalidEvent;
        }

        static double? ThresholdFromData(float savedValue)
        {
            // NaN is the stored marker for an unset threshold.
            if (Single.IsNaN(savedValue))
                return null;
            else
                return savedValue;
        }

        static float ThresholdToData(double? threshold)
        {
            // Narrowing to float can change the value, so a threshold of 0.1 reads back as a
            // slightly different double and the item no longer equals its original.
            if (!threshold.HasValue)
                return Single.NaN;
            else
                return (float)threshold.Value;
        }

        /* Instance properties */
        public AlarmType AlarmType
        {
            get;
            set;
        }

        public TimeSpan EndDelay
        {
            get;
            set;
        }

        public ValraVexExtendedEvent EventType
        {
            get;
            set;
        }

        public AlarmFlags Flags
        {
            get;
            set;
        }

        public bool HasFlag(AlarmFlags flagToTest)
        {
            // True only when every bit of flagToTest is set, so a zero mask always returns true.
            return (this.Flags & flagToTest) == flagToTest;
        }

        public TimeSpan InactiveDelay
        {
            get;
            set;
        }

        public bool IsActive
        {
            get
            {
                return (this.Flags & AlarmFlags.Active) == AlarmFlags.Active;
            }
            set
            {
                // Only the Active bit changes. All other flag bits are kept.
                if (value)
                    this.Flags |= AlarmFlags.Active;
                else
                    this.Flags &= ~AlarmFlags.Active;
            }
        }

        public bool IsPredefinedAlarm
        {
            get { return TestPredefinedAlarm(this.AlarmType); }
        }

        public string Name
        {
            get;
            set;
        }

        public AlarmRelays Relays
        {
            get;
            set;
        }

        public bool ShouldSaveAlarm
        {
            get
            {
                // Mirrors the range check in SaveTo, so items that pass this test do not hit that
                // OverflowException.
                return this.AlarmType != AlarmType.Invalid && (int)this.AlarmType <= Byte.MaxValue;
            }
        }

        /// <summary>
        /// Null means no storage slot is assigned. Only code in this assembly can set it.
        /// </summary>
        public int? SlotIndex
        {
            get;
            internal set;
        }

        public TimeSpan StartDelay
        {
            get;
            set;
        }

        public double? Threshold1
        {
            get;
            set;
        }

        public double? Threshold2
        {
            get;
            set;
        }

        /* Helper functions */
        public string AlarmTypeInfo
        {
            get
            {
                // Builds a new AlarmTypeInfo on every read.
                return new AlarmTypeInfo(this.AlarmType).Name;
            }
        }

        public string UsedAlarmName
        {
            get
            {
                // Only an empty Name falls back to the type name. A null Name is returned as null,
                // unlike ToString, which falls back in both cases.
                return (this.Name == "" ? this.AlarmTypeInfo : this.Name);
            }
        }

        public string FlagsResources
        {
            get
            {
                // Splits the enum's comma-separated text into member names, trims the spaces left
                // after each comma, and looks each one up. A two-member value gives two lookups
                // joined with " | ". A name with no resource entry joins as empty text.
                string[] usedFlags = ((AlarmFlags)this.Flags).ToString().Split(',');
                List<string> words = new List<string>();
                foreach(string flag in usedFlags )
                    words.Add(AlarmFlagsResources.ResourceManager.GetString(flag.Trim()));

                return string.Join(" | ", words);
            }
        }

        public string RelaysResources
        {
            get
            {
                // Works the same way as FlagsResources, but looks names up in the relay resource
                // table.
                string[] usedFlags = ((AlarmRelays)this.Relays).ToString().Split(',');
                List<string> words = new List<string>();
                foreach (string flag in usedFlags)
                    words.Add(AlarmRelaysResources.ResourceManager.GetString(flag.Trim()));

                return string.Join(" | ", words);
            }
        }

        public string EventTypeResources
        {
            get
            {
                return ValraVexEventNameHelper.GetNameFromResources(this.EventType, false, false);
            }
        }
    }
}
