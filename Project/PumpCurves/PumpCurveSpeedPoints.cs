/*
 * Pairs a pump speed with the curve points measured at that speed.
 */
using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
    public class PumpCurveSpeedPoints
    {
        public PumpCurveSpeedPoints Clone()
        {
            // Only the list is new; the point objects are shared, and a null Points list makes
            // this throw.
            return new PumpCurveSpeedPoints
            {
                Points = new List<PumpCurvePoint>(this.Points),
                Speed = this.Speed
            };
        }

        public List<PumpCurvePoint> Points { get; set; }
        public double Speed { get; set; }
    }
}
