/*
 * Mutable pair of flow and head marking one point on a pump curve.
 */
namespace BriraRa.Project.PumpCurves
{
    public class PumpCurvePoint
    {
        public double Head { get; set; }
        public double Flow { get; set; }
    }

}
