/*
 * Event data carrying a curve's old and new names; both start null until set.
 */
using System;

namespace BriraRa.PumpCurveEditor
{
    public class PumpCurveEventsArg : EventArgs
    {
        public string OldCurveName { get; set; }
        public string NewCurveName { get; set; }
    }
}
