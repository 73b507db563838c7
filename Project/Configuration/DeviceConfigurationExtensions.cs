/*
 * Finds the threshold range of the selected product's Level sensor, negating it for reverse
 * direction and shifting it by the open-channel level offset, unless the sensor needs calibration.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.Configuration
{
    public static class DeviceConfigurationExtensions
    {
        #region Module methods

        public static bool FindLevelSensorRange(this DeviceConfiguration context, out double minValue, out double maxValue, out bool requireCalibration)
        {
            var product = context.SelectedProduct;

            minValue = double.NaN;
            maxValue = double.NaN;
            requireCalibration = false;
            SensorIOInfo sensor = null;
            // Only the first device IO whose current function is Level is used.
            foreach (var deviceIO in product.ActualDeviceIOs)
            {
                if (deviceIO.CurrentFunctionCode == FunctionCode.Level)
                {
                    sensor = deviceIO.CurrentFunction.CurrentSensor;
                    break;
                }
            }
            bool possible = sensor != null;
            if (sensor != null)
            {
                // A range is computed only for an auto-calibrating level sensor that is not
                // field-calibrated; otherwise the outputs stay NaN, yet the method still returns
                // true.
                requireCalibration = sensor.FieldCalibrate || sensor.Info.Code != SensorCode.LevelAutoCalibrate;
                if (!requireCalibration)
                {
                    double min = sensor.MinValue;
                    double max = sensor.MaxValue;
                    if (sensor.IsReverseDirection)
                    {
                        min *= -1.0;
                        max *= -1.0;
                    }
                    float offset = context.dSettings.openChannelFlowSettings.levelOffset;
                    min += offset;
                    max += offset;

                    // Negation can invert the order: min 0, max 5 reversed gives 0 and -5, offset
                    // 2 gives 2 and -3, so they are swapped to -3 and 2.
                    if (min <= max)
                    { 
                        minValue = min;
                        maxValue = max;
                    }
                    else
                    {
                        minValue = max;
                        maxValue = min;
                    }
                }
            }
            return possible;
        }

        #endregion
    }
}
