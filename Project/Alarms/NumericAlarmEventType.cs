using BriraRa.Common.Units.Converters;
using BriraRa.Project.Events;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// Represents a numeric-based <see cref="BriraRa.Project.Alarms.AlarmEventType">AlarmEventType</see>.
    /// </summary>
    public class NumericAlarmEventType : AlarmEventType
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventType">A <see cref="BriraRa.Project.Events.ValraVexExtendedEvent">ValraVexExtendedEvent</see> instance 
        /// containing the value used as identifier for the value to be associated with a threshold level and the method 
        /// used to enable that association.</param>
        /// <param name="eventNameHelper">A <see cref="BriraRa.Project.Events.ValraVexEventNameHelper">ValraVexEventNameHelper</see> 
        /// instance to be used to get event names.</param>
        /// <param name="measureType">A <see cref="MeasureType">MeasureType</see> instance containing the units of the value used 
        /// as identifier for the value to be associated with a threshold level.</param>
        /// <param name="rangeMin">The minimum value allowed for an alarm threshold.</param>
        /// <param name="rangeMax">The maximum value allowed for an alarm threshold.</param>
        /// <param name="enabled">Determines whether an event can be used for alarms or not, even if <paramref name="eventType">eventType</paramref> is enabled 
        /// for alarms (see <see cref="BriraRa.Project.Events.ValraVexEventFlags.AlarmCandidate">ValraVexEventFlags.AlarmCandidate</see>).</param>
        public NumericAlarmEventType(ValraVexExtendedEvent eventType, ValraVexEventNameHelper eventNameHelper, MeasureType measureType, double? rangeMin = null, double? rangeMax = null, bool enabled = true)
            : base(eventType, Categories.Numeric)
        {
            this.eventNameHelper = eventNameHelper;
            this.measureType = measureType;
            this.rangeMax = rangeMax;
            this.rangeMin = rangeMin;
            this.enabled = enabled;
        }

        #endregion

        #region Private data members

        private ValraVexEventNameHelper eventNameHelper;

        private string name;
        private MeasureType measureType;
        private double? rangeMin, rangeMax;
        private bool enabled;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the enabled state for this instance.
        /// </summary>
        public override bool Enabled
        {
            get { return enabled; }
        }

        /// <summary>
        /// Gets the measure type for this instance.
        /// </summary>
        public override MeasureType MeasureType
        {
            get { return measureType; }
        }

        /// <summary>
        /// Gets the name for this instance.
        /// </summary>
        public override string Name
        {
            get
            {
                if (name == null)
                { 
                    name = eventNameHelper.GetName(EventType);
                }
                return name;
            }
        }

        /// <summary>
        /// Gets the maximum value allowed for an alarm threshold.
        /// </summary>
        public override double? ThresholdRangeMax
        {
            get { return rangeMax; }
        }

        /// <summary>
        /// Gets the minimum value allowed for an alarm threshold.
        /// </summary>
        public override double? ThresholdRangeMin
        {
            get { return rangeMin; }
        }

        #endregion
    }
}
