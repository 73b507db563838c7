using BriraRa.Common.Units.Converters;
using BriraRa.Project.Events;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// Represents a boolean-based <see cref="BriraRa.Project.Alarms.AlarmEventType">AlarmEventType</see>.
    /// </summary>
    public class BooleanAlarmEventType : AlarmEventType
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventType">A <see cref="BriraRa.Project.Events.ValraVexEvent">ValraVexEvent</see> instance 
        /// containing the value used as identifier for the value to be associated with a threshold level and the method 
        /// used to enable that association.</param>
        /// <param name="eventNameHelper">A <see cref="BriraRa.Project.Events.ValraVexEventNameHelper">ValraVexEventNameHelper</see> 
        /// instance to be used to get event names.</param>
        /// <param name="enabled">Determines whether an event can be used for alarms or not, even if <paramref name="eventType">eventType</paramref> is enabled 
        /// for alarms (see <see cref="BriraRa.Project.Events.ValraVexEventFlags.AlarmCandidate">ValraVexEventFlags.AlarmCandidate</see>).</param>
        public BooleanAlarmEventType(ValraVexEvent eventType, ValraVexEventNameHelper eventNameHelper, bool enabled = true)
            : base(ValraVexExtendedEvent.From(eventType), Categories.Boolean)
        {
            this.eventNameHelper = eventNameHelper;
            this.enabled = enabled;
        }

        #endregion

        #region Private data members

        /// <summary>
        /// <b>1</b>, corresponds to <i>true</i> in boolean-based alarms.
        /// </summary>
        internal const double rangeMax = 1;
        /// <summary>
        /// <b>0</b>, corresponds to <i>false</i> in boolean-based alarms.
        /// </summary>
        internal const double rangeMin = 0;

        private ValraVexEventNameHelper eventNameHelper;

        private string name;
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
        /// Always returns <b>1</b>.
        /// </summary>
        /// <seealso cref="rangeMax">rangeMax</seealso>
        public override double? ThresholdRangeMax
        {
            get { return rangeMax; }
        }

        /// <summary>
        /// Always returns <b>0</b>.
        /// </summary>
        /// <seealso cref="rangeMin">rangeMin</seealso>
        public override double? ThresholdRangeMin
        {
            get { return rangeMin; }
        }

        #endregion
    }
}
