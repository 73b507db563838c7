using System;

namespace BriraRa.Project.VolumetricFlow
{
    public class InputPipeVolumeCalculator
    {
        private double slope;

        private double slope_inv;
        private double radiusX;
        private double radiusY;

        private double rx2_ry2;
        private double rx_ry;
        private double ry2_rx2;
        private double ry_rx;

        private double abovePipeMultiplier;
        private double inPipeMultiplier;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="diameter"> The diameter of the elliptical pipe. Unit in meters. </param>
        /// <param name="slope"> Slope of the pipe. </param>
        public InputPipeVolumeCalculator(double diameter, double slope)
        {
            this.slope = slope;

            slope_inv = 1.0 / slope;

            ry2_rx2 = 1 + slope * slope;
            ry_rx = Math.Sqrt(ry2_rx2);

            rx_ry = 1 / ry_rx;
            rx2_ry2 = 1 / ry2_rx2;

            radiusX = diameter / 2.0;
            radiusY = radiusX * ry_rx;

            inPipeMultiplier = (radiusX * radiusX * radiusX);
            abovePipeMultiplier = radiusX * radiusY * Math.PI * slope_inv;
        }

        /// <summary>
        /// Compute the net volume from a center relative level.
        /// </summary>
        /// <param name="centerRelativeLevel"> Center relative level. Unit in meters. </param>
        /// <returns></returns>
        public double ComputeVolume(double centerRelativeLevel)
        {
            // Pipe opening fully under water
            if (centerRelativeLevel >= radiusY)
            {
                // return the volume above the elliptical opening
                return centerRelativeLevel * abovePipeMultiplier;
            }
            // Pipe opening fully above water
            else if (centerRelativeLevel <= -radiusY)
            {
                return 0;
            }
            else
            {
                var yWater = centerRelativeLevel / radiusX;
                var k2 = rx2_ry2;
                var k3 = rx_ry;

                var d = 1.0 / (slope * k2);
                var k1 = ((yWater * yWater) * k2 + 1.0) * d;
                var k2_ = (2.0 * yWater * k3) * d;
                var k3_ = -d;
                var tmp = Math.Sqrt(1 - k2 * yWater * yWater);

                // When flow (level > center), we need to compute
                //  - entering water level
                //  - exiting water level
                //
                // We know the shape of the pipe, but we need to compute 
                // the exact area requested by the equation.
                if (yWater > 0)
                {
                    var valueToRemove = Evaluate(k1, k2_, k3_, 1);
                    var valueToAdd = Evaluate(k1, -k2_, k3_, 1) - Evaluate(k1, -k2_, k3_, tmp);

                    return inPipeMultiplier * (valueToRemove - valueToAdd);
                }
                else
                {
                    return inPipeMultiplier * Evaluate(k1, k2_, k3_, tmp);
                }
            }
        }

        // Evaluate the shape of the equation (curve) to return its specific x value.
        private static double Evaluate(double k1, double k2, double k3, double x)
        {
            if (x == 0)
            {
                return 0;
            }
            else
            {
                var v = k1 * x;
                var v2 = k2 * 0.5 * (x * Math.Sqrt(1 - x * x) + Math.Asin(x));
                var v3 = k3 * x * x * x / 3.0;

                return v + v2 + v3;
            }
        }

    }
}
