/*
 * Abstract contract for pump curve models, which hold speed-specific point sets and produce an
 * estimator for a requested speed. The untyped ICloneable method forwards to the typed Clone.
 */
using System;

namespace BriraRa.Project.PumpCurves
{
    public abstract class PumpCurveBase : ICloneable
    {
        public abstract void AddData(PumpCurveSpeedPoints curveInfo);

        public abstract PumpCurveBase Clone();

        public abstract PumpCurveEstimatorBase GetEstimator(double speed);

        public abstract void RemoveData(PumpCurveSpeedPoints curveInfo);

        public abstract void UpdateData(PumpCurveSpeedPoints curveInfo);

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
