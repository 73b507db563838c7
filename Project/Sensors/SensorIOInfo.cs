/*
 * Holds one sensor's editable IO configuration, starting from a SensorInfo's defaults and limited
 * to the hardware IO types that both the sensor supports and the caller makes available. The
 * constructor works out that allowed set once and picks a starting IO type. After that, each
 * setter compares the new value with the current one and sets the modified flag only when the
 * value really changes. Range limits fall back to the SensorInfo range until they are assigned,
 * and nothing in this class clears the modified flag once a setter has set it.
 */
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Hardware;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.Sensors
{
    public class SensorIOInfo
    {
        public SensorIOInfo(SensorInfo sensorInfo, SortedSet<HardwareIOType> availableIOTypes)
        {
            this.sensorInfo = sensorInfo;

            CurrentMeasureType = sensorInfo.DefaultMeasureType;
            CurrentUnitCode = sensorInfo.DefaultUnitCode;

            FieldCalibrate = sensorInfo.DefaultFieldCalibrate;
            IsReverseDirection = sensorInfo.DefaultIsReverseDirection;

            //  Determine available IO types.
            if (sensorInfo.SupportedHardwareIOs.IsProperSubsetOf(availableIOTypes))
            {
                // When every supported type is available and the available set also holds others,
                // the sensor's own set is used as is; this is the same set object as in the
                // SensorInfo, so the two share it.
                validIOTypes = sensorInfo.SupportedHardwareIOs;
                CurrentIOType = sensorInfo.DefaultIOType;
            }
            else
            {
                // Equal sets or a partial overlap end up here: copy the available types, then keep
                // only those the sensor supports, e.g. available {A,B} and supported {B,C} give
                // {B}.
                validIOTypes = new SortedSet<HardwareIOType>(availableIOTypes);
                validIOTypes.IntersectWith(sensorInfo.SupportedHardwareIOs);

                // The starting type is chosen in this order: the sensor default if it is still
                // allowed, then the lowest type in the sorted set, then Disabled when nothing
                // overlaps.
                CurrentIOType = validIOTypes.Contains(sensorInfo.DefaultIOType) ? sensorInfo.DefaultIOType : (validIOTypes.Count > 0) ? validIOTypes.First() : HardwareIOType.Disabled;
            }

            // The setters called above raise modified, so it is reset here and a newly built
            // instance reports no changes.
            modified = false;
        }

        public SortedSet<HardwareIOType> AvailableIOTypes
        {
            get { return validIOTypes; }
        }

        public HardwareIOInfo CurrentIOInfo
        {
            // The info is looked up from CurrentIOType on every read, so it follows any change
            // made through the setter.
            get { return HardwareIOInfo.GetHardwareIOInfo(CurrentIOType); }
        }

        /// <exception cref="ArgumentException"><paramref name="value"/> is not one of the supported HardwareIOTypes for this sensor.</exception>
        public HardwareIOType CurrentIOType
        {
            get { return currentIOType; }
            set
            {
                // Assigning the current value again skips validation, so it neither throws nor
                // marks the instance modified.
                if (value != currentIOType)
                {
                    if (!validIOTypes.Contains(value))
                    {
                        throw new ArgumentException();
                    }

                    currentIOType = value;

                    modified = true;
                }
            }
        }
        HardwareIOType currentIOType;

        public MeasureType CurrentMeasureType { get; private set; }

        public byte CurrentUnitCode { get; private set; }

        public bool FieldCalibrate
        {
            get { return fieldCalibrate; }
            set
            {
                if (value != fieldCalibrate)
                {
                    fieldCalibrate = value;
                    modified = true;
                }
            }
        }
        bool fieldCalibrate;

        public SensorInfo Info
        {
            get { return sensorInfo; }
        }

        /// <summary>
        /// True when the sensor and the available hardware share no IO type.
        /// </summary>
        public bool IsEmpty
        {
            get { return validIOTypes.Count == 0; }
        }

        public bool IsReverseDirection
        {
            get { return isReverseDirection; }
            set
            {
                if (value != isReverseDirection)
                {
                    isReverseDirection = value;
                    modified = true;
                }
            }
        }
        bool isReverseDirection;
        
        public double MaxValue
        {
            // Until a value is assigned, reads fall back to the sensor's RangeMax, and the field
            // stays null, so later reads keep following the SensorInfo value.
            get { return maxValue.GetValueOrDefault(sensorInfo.RangeMax); }
            set
            {
                // A null field never equals a value, so the first assignment flags modified even
                // when it matches the fallback, e.g. RangeMax 100 and setting 100.
                if (value != maxValue)
                {
                    maxValue = value;
                    modified = true;
                }
            }
        }
        double? maxValue;

        public double MinValue
        {
            // Uses the same fallback and first-assignment rule as MaxValue, with RangeMin as the
            // fallback.
            get { return minValue.GetValueOrDefault(sensorInfo.RangeMin); }
            set
            {
                if (value != minValue)
                {
                    minValue = value;
                    modified = true;
                }
            }
        }
        double? minValue;

        public bool Modified
        {
            get { return modified; }
        }
        bool modified;
        SensorInfo sensorInfo;

        public string Name
        {
            get { return sensorInfo.Name; }
        }
        SortedSet<HardwareIOType> validIOTypes;

        /// <summary>
        /// The measure type and unit code change together, are not checked against
        /// SupportedMeasureTypes, and the unit code is 0 when it is omitted.
        /// </summary>
        public void SetCurrentMeasureType(MeasureType measureType, byte unitCode = 0)
        {
            if (measureType != CurrentMeasureType || unitCode != CurrentUnitCode)
            {
                CurrentMeasureType = measureType;
                CurrentUnitCode = unitCode;

                modified = true;
            }
        }
    }
}
