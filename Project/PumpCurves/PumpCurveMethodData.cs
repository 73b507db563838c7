/*
 * Names a pump curve method together with its curve model. Cloning keeps the same method value and
 * name but gives the copy its own curve through the curve's Clone. ToString shows only the name.
 */
using System;

namespace BriraRa.Project.PumpCurves
{
    /// <summary>
    /// A representation for pump curve methods that contains a pump curve, its concrete estimation method, and a name.
    /// </summary>
    public class PumpCurveMethodData : ICloneable
    {
        public PumpCurveMethodData(PumpCurveMethod method, string name, PumpCurveBase pumpCurve)
        {
            this.Method = method;
            this.Name = name;
            this.PumpCurve = pumpCurve;
        }

        private PumpCurveMethodData(PumpCurveMethodData other)
        {
            this.Method = other.Method;
            this.Name = other.Name;
            // A null pump curve passed to the constructor makes this line throw when the object is
            // cloned.
            this.PumpCurve = other.PumpCurve.Clone();
        }

        public PumpCurveMethodData Clone()
        {
            return new PumpCurveMethodData(this);
        }

        public PumpCurveMethod Method { get; private set; }

        public string Name { get; private set; }

        public PumpCurveBase PumpCurve { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Both clone paths go through the private copy constructor, so they produce equivalent
        /// copies.
        /// </summary>
        object ICloneable.Clone()
        {
            return new PumpCurveMethodData(this);
        }
    }
}
