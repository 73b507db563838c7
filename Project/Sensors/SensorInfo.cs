/*
 * Describes one sensor type as catalogue data: identity, value range, the defaults a SensorIOInfo
 * starts from, whether direction and field calibration may be changed, and the measure and
 * hardware IO types the sensor supports. Every value arrives through the constructor, and only
 * DefaultMeasureType and RestrictToFunction can be set afterwards.
 */
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using System.Collections.Generic;

namespace BriraRa.Project.Sensors
{
    public class SensorInfo
    {
        /// <summary>
        /// rangeMin comes before rangeMax in the parameter list, so callers must pass them in that
        /// order. The sets are stored by reference, so later changes the caller makes to them show
        /// up here.
        /// </summary>
        public SensorInfo(SensorCode code, string name, SortedSet<FunctionGroup> functionGroups, double rangeMin, double rangeMax, MeasureType defaultMeasureType, byte defaultUnitCode, bool isReverseDirection, bool configurableDirection, bool fieldCalibrate, bool configurableFieldCalibrate, bool isCustom, bool isObsolete, SortedSet<MeasureType> supportedMeasureTypes, SortedSet<HardwareIOType> supportedHardwareIOs, HardwareIOType defaultIOType)
        {
            Code = code;
            Name = name;

            RangeMax = rangeMax;
            RangeMin = rangeMin;

            DefaultMeasureType = defaultMeasureType;
            DefaultUnitCode = defaultUnitCode;

            SupportedMeasureTypes = supportedMeasureTypes;

            HasConfigurableDirection = configurableDirection;

            IsCustom = isCustom;
            IsObsolete = isObsolete;

            DefaultIsReverseDirection = isReverseDirection;
            HasConfigurableFieldCalibrate = configurableFieldCalibrate;
            DefaultFieldCalibrate = fieldCalibrate;
            FunctionGroups = functionGroups;

            SupportedHardwareIOs = supportedHardwareIOs;
            DefaultIOType = defaultIOType;
        }

        public SensorCode Code { get; private set; }

        public bool DefaultFieldCalibrate { get; private set; }

        public bool DefaultIsReverseDirection { get; private set; }

        /// <summary>
        /// Unlike the other defaults, this one is publicly settable, but a SensorIOInfo reads it
        /// only in its constructor, so a change here does not reach instances that already exist.
        /// </summary>
        public MeasureType DefaultMeasureType { get; set; }

        public HardwareIOType DefaultIOType { get; private set; }

        public byte DefaultUnitCode { get; private set; }

        public SortedSet<FunctionGroup> FunctionGroups { get; private set; }

        public bool HasConfigurableDirection { get; private set; }

        public bool HasConfigurableFieldCalibrate { get; private set; }

        public bool IsCustom { get; private set; }

        public bool IsObsolete { get; private set; }

        public string Name { get; private set; }

        public double RangeMax { get; private set; }

        public double RangeMin { get; private set; }

        /// <summary>
        /// Non-null value restricts sensor to use with a specific function group.  Used for Driver B/O power control, otherwise null.
        /// </summary>
        public FunctionCode? RestrictToFunction { get; set; }

        /// <summary>
        /// A SensorIOInfo may use this exact set object as its allowed IO types when it is a proper
        /// subset of the available types.
        /// </summary>
        public SortedSet<HardwareIOType> SupportedHardwareIOs { get; private set; }

        public SortedSet<MeasureType> SupportedMeasureTypes { get; private set; }
    }
}
