using BriraRa.Common.Units.Converters;
using BriraRa.Project.Events;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// Represents a numeric-based <see cref="BriraRa.Project.Alarms.AlarmEventType">AlarmEventType</see> with <see cref="AlarmEventType.Enabled">Enabled</see> set to <b>false</b> 
    /// and a <see cref="BriraRa.Common.Units.Converters.MeasureType">MeasureType</see> of <b>None</b>.
    /// </summary>
    public class UnavailableEventType : AlarmEventType
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventType">A <see cref="BriraRa.Project.Events.ValraVexEvent">ValraVexEvent</see> instance 
        /// containing the value used as identifier for the value to be associated with a threshold level and the method 
        /// used to enable that association.</param>
        /// <param name="sensorInfo">A <see cref="BriraRa.Project.Sensors.SensorInfo">SensorInfo</see> instance containing 
        /// information about a device's sensor.</param>
        /// <param name="eventNameHelper">A <see cref="BriraRa.Project.Events.ValraVexEventNameHelper">ValraVexEventNameHelper</see> 
        /// instance to be used to get event names.</param>
        public UnavailableEventType(ValraVexEvent eventType, SensorInfo sensorInfo, ValraVexEventNameHelper eventNameHelper)
            : base(ValraVexExtendedEvent.From(eventType))
        {
            this.sensorInfo = sensorInfo;
            this.eventNameHelper = eventNameHelper;
        }

        #endregion

        #region Private data members

        private SensorInfo sensorInfo;
        private ValraVexEventNameHelper eventNameHelper;
        private string name;

        #endregion

        #region Properties

        /// <summary>
        /// Always returns <b>false</b>.
        /// </summary>
        public override bool Enabled
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the measure type for this instance; if <see cref="SensorInfo">SensorInfo</see> is available, it returns 
        /// it when the instance has only one supported <see cref="MeasureType">MeasureType</see>, otherwise it returns <b>None</b>.
        /// </summary>
        public override MeasureType MeasureType
        {
            get
            {
                if (sensorInfo != null && sensorInfo.SupportedMeasureTypes.Count == 1)
                {
                    return sensorInfo.DefaultMeasureType;
                }
                return MeasureType.None;
            }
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

        #endregion
    }
}
