using PolyLib;
using System;
using System.Linq;
using System.Numerics;

namespace BriraRa.Project.PumpCurves
{
    /// <summary>
    /// Implementation of a general single-variable quadratic flow/head segment; a polynomial curve of at most second degree, parameterized by flow or head, which are both interdependent. Allows for a valid flow range of values for the pump.
    /// </summary>
    internal class QuadraticSegment : SegmentBase
    {
        // Quadratic polynomial and its coefficients in decending degree
        private Polynomial polynomial;
        private double a;
        private double b;
        private double c;

        // Lower and upper flow bounds for the flow range
        private double fromFlow;
        private double toFlow;

        // Extreme values occuring at the flow range or at extreme point of polynomial as part of head range.
        private double minHead;
        private double maxHead;
        private double referenceFlow;

        /// <summary>
        /// Construct a quadratic curve with a reference flow of zero.
        /// </summary>
        /// <param name="polynomial">Quadratic polynomial with degree of zero, one or two, including constant coefficient.</param>
        /// <param name="fromFlow">Lower bound of the flow range.</param>
        /// <param name="toFlow">Upper bound of the flow range.</param>
        public QuadraticSegment(Polynomial polynomial, double fromFlow, double toFlow) : this(polynomial, fromFlow, toFlow, 0.0)
        {
        }

        /// <summary>
        /// Construct a quadratic curve with a reference flow specification, which is subtracted from flows before computing the head value by the polynomial.
        /// </summary>
        /// <param name="polynomial">Quadratic polynomial with degree of zero, one or two, including constant coefficient.</param>
        /// <param name="fromFlow">Lower bound of the flow range.</param>
        /// <param name="toFlow">Upper bound of the flow range.</param>
        /// <param name="referenceFlow">Flow subtracted from flows before evaluating the polynomial.</param>
        public QuadraticSegment(Polynomial polynomial, double fromFlow, double toFlow, double referenceFlow)
        {
            this.a = polynomial.Coefficients[2].Real;
            this.b = polynomial.Coefficients[1].Real;
            this.c = polynomial.Coefficients[0].Real;

            this.polynomial = polynomial;

            this.fromFlow = fromFlow;
            this.referenceFlow = referenceFlow;
            this.toFlow = toFlow;

            // Find out whether the quadratic curve might produce extreme values inside the flow range
            Polynomial diff = Polynomial.Derivative(polynomial);
            Complex[] roots = diff.Roots();
            double xMin = roots[0].Real;

            // Gather extreme values for the beginning/end of the flow range
            Complex head1 = polynomial.Evaluate(new Complex(fromFlow - referenceFlow, 0.0));
            Complex head2 = polynomial.Evaluate(new Complex(toFlow - referenceFlow, 0.0));
            if (head2.Real < head1.Real)
            {
                this.maxHead = head1.Real;
                this.minHead = head2.Real;
            }
            else
            {
                this.maxHead = head2.Real;
                this.minHead = head1.Real;
            }

            // Is the extreme point of the quadratic curve inside the flow range; if yes, update the head range to reflect that
            double flowMin = xMin + referenceFlow;
            if (flowMin > fromFlow && flowMin < toFlow)
            {
                Complex headMin = polynomial.Evaluate((Complex)xMin);
                if (this.a > 0.0)
                {
                    this.minHead = headMin.Real;
                }
                else
                {
                    this.maxHead = headMin.Real;
                }
            }
        }

        public override bool ComputeFlowFromHead(double head, ref double flow)
        {
            bool done = (head >= minHead && head <= maxHead);
            if (done)
            {
                double b = this.polynomial.Coefficients[1].Real;
                double c = this.polynomial.Coefficients[0].Real;

                // See if the flow/head curve has roots or not.
                double dFactor = b * b - 4.0 * a * (c - head);
                if (dFactor >= 0.0)
                {
                    // The flow/head curve has roots: figure out the possible flow value.
                    double sqroot = Math.Sqrt(dFactor);
                    double quad1 = (-b - sqroot) / (2.0 * this.a);
                    double quad2 = (-b + sqroot) / (2.0 * this.a);
                    // Decide which root to use - this differs in case the quadratic term coefficient has a positive or negative value.
                    double root1;
                    double root2;
                    if (this.a > 0.0)
                    {
                        root1 = quad1;
                        root2 = quad2;
                    }
                    else
                    {
                        root1 = quad2;
                        root2 = quad1;
                    }

                    if (root2 + this.referenceFlow >= this.fromFlow && root2 + this.referenceFlow <= this.toFlow)
                    {
                        flow = root2 + this.referenceFlow;
                    }
                    else if (root1 + this.referenceFlow >= this.fromFlow && root1 + this.referenceFlow <= this.toFlow)
                    {
                        flow = root1 + this.referenceFlow;
                    }
                    else
                    {
                        done = false;
                    }
                }
                else
                {
                    done = false;
                }
            }
            return done;
        }

        public override bool ComputeHeadFromFlow(double flow, ref double head)
        {
            bool done = (flow >= this.fromFlow && flow <= this.toFlow);
            if (done)
            {
                double adjustedFlow = flow - this.referenceFlow;
                head = (this.a * adjustedFlow + this.b) * adjustedFlow + this.c;
            }
            return done;
        }

        public override double MaxFlow
        {
            get { return this.toFlow; }
        }

        public override double MaxHead
        {
            get { return this.maxHead; }
        }

        public override double MinFlow
        {
            get { return this.fromFlow; }
        }

        public override double MinHead
        {
            get { return this.minHead; }
        }
    }
}
