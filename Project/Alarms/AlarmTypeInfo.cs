using System;
using BriraRa.Project.Events;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// Describes what an <see cref="Alarms.AlarmType">AlarmType</see> needs and allows: its events, thresholds, delays and options.
    /// </summary>
    /// <remarks>
    /// High, Low and InsideRange are the user's alarms on an event; the other types are predefined: the device raises them
    /// itself, so there is at most one of each, kept rather than deleted, with its own name.
    /// </remarks>
    public class AlarmTypeInfo
    {
        #region Nested classes

        /// <summary>
        /// The delays of an alarm (<see cref="AlarmItem.StartDelay"/>, <see cref="AlarmItem.InactiveDelay"/>, <see cref="AlarmItem.EndDelay"/>).
        /// </summary>
        [Flags]
        public enum DelaysKinds
        {
            None = 0,
            Initial = 1,
            Inactive = 2,
            End = 4,
        }

        /// <summary>
        /// How the thresholds of an alarm are used.
        /// </summary>
        public enum ThresholdKind
        {
            None,
            /// <summary>Threshold1: the alarm starts above it.</summary>
            MustBeHigh,
            /// <summary>Threshold1: the alarm starts below it.</summary>
            MustBeLow,
            /// <summary>Threshold1 and Threshold2: the alarm starts inside the range.</summary>
            OneOrTwoLevel,
            /// <summary>Threshold1: a margin below the overflow level.</summary>
            AutomaticOverflow,
        }

        #endregion

        #region Constructors

        public AlarmTypeInfo(AlarmType alarmType)
        {
            AlarmType = alarmType;
            Enabled = true;

            switch (alarmType)
            {
                case AlarmType.High:
                case AlarmType.Low:
                    SupportedCategories = AlarmEventType.Categories.Numeric | AlarmEventType.Categories.Boolean;
                    ThresholdType = alarmType == AlarmType.High ? ThresholdKind.MustBeHigh : ThresholdKind.MustBeLow;
                    SupportedDelays = DelaysKinds.Initial | DelaysKinds.Inactive | DelaysKinds.End;
                    break;
                case AlarmType.InsideRange:
                    SupportedCategories = AlarmEventType.Categories.Numeric;
                    ThresholdType = ThresholdKind.OneOrTwoLevel;
                    SupportedDelays = DelaysKinds.Initial | DelaysKinds.Inactive | DelaysKinds.End;
                    break;
                case AlarmType.FastReadingBeforeOverflow:
                    // Kept by the configuration, not the device: only its threshold is saved
                    SupportedCategories = AlarmEventType.Categories.Numeric;
                    ForcedEventType = ValraVexExtendedEvent.From(ValraVexEvent.Level);
                    ThresholdType = ThresholdKind.AutomaticOverflow;
                    SupportedDelays = DelaysKinds.None;
                    ReadOnlyOptions = true;
                    ReadOnlyRelays = true;
                    break;
                default:
                    SupportedCategories = AlarmEventType.Categories.None;
                    ThresholdType = ThresholdKind.None;
                    SupportedDelays = DelaysKinds.Initial | DelaysKinds.End;
                    break;
            }

            // Faults of the device and of the station are watched as soon as the alarm is added
            switch (alarmType)
            {
                case AlarmType.DeviceRestart:
                case AlarmType.IndeterminatedLevelState:
                case AlarmType.LevelUnchanged:
                case AlarmType.NoEthernetCommunication:
                case AlarmType.ACPowerLost:
                    DefaultActive = true;
                    break;
            }
        }

        #endregion

        #region Properties

        public bool AllowDelete
        {
            get { return !IsPredefinedAlarm; }
        }

        public AlarmType AlarmType { get; private set; }

        /// <summary>
        /// Whether a predefined alarm of this type is active when added.
        /// </summary>
        public bool DefaultActive { get; private set; }

        /// <summary>
        /// Whether the configured device can raise this alarm.
        /// </summary>
        public bool Enabled { get; internal set; }

        public bool EventTypeRequired
        {
            get { return SupportedCategories != AlarmEventType.Categories.None; }
        }

        /// <summary>
        /// The event of every alarm of this type, or null when the user chooses it.
        /// </summary>
        public ValraVexExtendedEvent? ForcedEventType { get; private set; }

        public bool IsPredefinedAlarm
        {
            get { return AlarmItem.TestPredefinedAlarm(AlarmType); }
        }

        public bool IsUnique
        {
            get { return IsPredefinedAlarm; }
        }

        public string Name
        {
            get { return AlarmTypeResources.ResourceManager.GetString(AlarmType.ToString()) ?? AlarmType.ToString(); }
        }

        public bool ReadOnlyName
        {
            get { return IsPredefinedAlarm; }
        }

        public bool ReadOnlyOptions { get; private set; }

        public bool ReadOnlyRelays { get; private set; }

        public AlarmEventType.Categories SupportedCategories { get; private set; }

        public DelaysKinds SupportedDelays { get; private set; }

        public ThresholdKind ThresholdType { get; private set; }

        #endregion

        #region Methods

        public bool SupportCategory(AlarmEventType.Categories category)
        {
            return (SupportedCategories & category) != AlarmEventType.Categories.None;
        }

        public bool SupportDelay(DelaysKinds delay)
        {
            return (SupportedDelays & delay) == delay;
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
