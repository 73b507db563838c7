using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// Represents a device-function-based <see cref="BriraRa.Project.Alarms.AlarmEventType">AlarmEventType</see>.
    /// </summary>
    public class DeviceFunctionAlarmEventType : AlarmEventType
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventType">A <see cref="BriraRa.Project.Events.ValraVexEvent">ValraVexEvent</see> instance 
        /// containing the value used as identifier for the device function value to be associated with a threshold level 
        /// and the method used to enable that association.</param>
        /// <param name="context">The object containing the currently selected device <see cref="BriraRa.Project.Configuration.DeviceConfiguration">configuration</see>.</param>
        /// <param name="deviceIOFunction">A <see cref="BriraRa.Project.Functions.DeviceIOFunction">DeviceIOFunction</see> instance containing the 
        /// device function values for <paramref name="context">context</paramref>.</param>
        public DeviceFunctionAlarmEventType(ValraVexEvent eventType, DeviceConfiguration context, DeviceIOFunction deviceIOFunction)
            : base(ValraVexExtendedEvent.From(eventType))
        {
            this.context = context;
            this.product = context.SelectedProduct;
            this.deviceIOFunction = deviceIOFunction;

            if (Category == Categories.Boolean)
            {
                this.measureType = MeasureType.None;
                this.rangeMax = BooleanAlarmEventType.rangeMax;
                this.rangeMin = BooleanAlarmEventType.rangeMin;
                this.rangeSet = true;
            }
        }

        #endregion

        #region Private data Functions

        private const string genericAlarmSuffix = "_Alarm";

        private DeviceConfiguration context;
        private DeviceIOFunction deviceIOFunction;
        private AbstractDevicesFeatures product;

        private string name;
        private MeasureType? measureType;
        private double? rangeMax, rangeMin;
        private bool rangeSet;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name for the given alarm type.
        /// </summary>
        /// <param name="alarmType">The alarm type.</param>
        /// <returns>The name for an alarm.</returns>
        /// <seealso cref="BriraRa.Project.Alarms.AlarmEventType.GetAlarmName(AlarmType)">AlarmEventType.GetAlarmName(AlarmType)</seealso>
        public override string GetAlarmName(AlarmType alarmType)
        {
            return deviceIOFunction.Function.GetAlarmDisplayName(product, alarmType, Category) ?? base.GetAlarmName(alarmType);
        }

        /// <summary>
        /// Gets the measure type for this instance.
        /// </summary>
        public override MeasureType MeasureType
        {
            get
            {
                if (!measureType.HasValue)
                {
                    var t = deviceIOFunction.CurrentSensor.CurrentMeasureType;
                    if (HasValuePerPulse)
                    {
                        measureType = t == MeasureType.Volume ? MeasureType.Volume :
                                      t == MeasureType.Rain ? MeasureType.Rain :
                                      MeasureType.None;
                    }
                    else
                    {
                        measureType = t;
                    }
                }
                return measureType.Value;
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
                    name = deviceIOFunction.Function.GetDisplayName(product, genericAlarmSuffix);
                }
                return name;
            }
        }

        /// <summary>
        /// Gets the maximum value allowed for an alarm threshold, for this instance.
        /// </summary>
        public override double? ThresholdRangeMax
        {
            get
            {
                if (!rangeSet)
                {
                    UpdateSensorRange();
                }
                return rangeMax;
            }
        }

        /// <summary>
        /// Gets the minimum value allowed for an alarm threshold, for this instance.
        /// </summary>
        public override double? ThresholdRangeMin
        {
            get
            {
                if (!rangeSet)
                {
                    UpdateSensorRange();
                }
                return rangeMin;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns whether the associated device function has a value per pulse.
        /// </summary>
        private bool HasValuePerPulse
        {
            get
            {
                return deviceIOFunction.Function.HasValuePerPulse;
            }
        }
        
        /// <summary>
        /// Updates the sensor range values (<see cref="ThresholdRangeMin">ThresholdRangeMin</see> 
        /// and <see cref="ThresholdRangeMax">ThresholdRangeMax</see>).
        /// </summary>
        private void UpdateSensorRange()
        {
            if (!HasValuePerPulse)
            {
                var info = deviceIOFunction.CurrentSensor;
                var min = info.MinValue;
                var max = info.MaxValue;
                if (info.IsReverseDirection)
                {
                    min = -min;
                    max = -max;
                }

                if (deviceIOFunction.Function.Code == FunctionCode.Level)
                {
                    var offset = context.dSettings.openChannelFlowSettings.levelOffset;
                    min += offset;
                    max += offset;
                }

                if (min <= max)
                { 
                    rangeMin = min;
                    rangeMax = max;
                }
                else
                {
                    rangeMin = max;
                    rangeMax = min;
                }
            }
            rangeSet = true;
        }

        #endregion
    }
}
