/*
 * Formats a flow reading to about four significant digits, with at most four decimal places, or
 * returns a dash when the value is null or NaN.
 */
using System;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
    public static class FlowValidationHelper
    {
        public static string GetFlowValueText(Nullable<double> flow)
        {
            if (flow.HasValue && !double.IsNaN(flow.Value))
            {
                var flowAbs = Math.Abs(flow.Value);
                var decimalPlaces = 0;

                if (flowAbs > 0)
                {
                    // For example, 12.3456 gives a floor(log10) of 1, so 2 places and "12.35".
                    // 0.000123 gives 7 places, clamped to 4. 5000 gives 0 places.
                    var first = (3 - (int)Math.Floor(Math.Log10(flowAbs)));
                    decimalPlaces = Math.Max(0, Math.Min(4, first));
                }

                var formatString = "N" + decimalPlaces;

                return flow.Value.ToString(formatString);
            }
            else
            {
                return "—";
            }
        }
    }
}
