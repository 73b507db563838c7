/*
 * Lists the supported pump curve methods, from linear to cubic curves and splines, with None as
 * the zero default.
 */
namespace BriraRa.Project.PumpCurves
{
    public enum PumpCurveMethod
    {
        None,
        MaxHeadMaxFlow,
        LinearCurve,
        SymmetricQuadraticCurve,
        QuadraticCurve,
        CubicCurve,
        CubicSpline,
        QuadraticSpline,
        QuadraticSplineLinearStart,
    }
}
