// Stand-in for the outside PolyLib library, which no package registry serves: only the members the
// pump curves code calls. The roots are found by MathNet.Numerics (eigenvalues of the companion matrix).
using System;
using System.Linq;
using System.Numerics;

namespace PolyLib
{
	/// <summary>
	/// A polynomial with its coefficients lowest degree first.
	/// </summary>
	public class Polynomial
	{
		public Polynomial(params double[] coefficients)
		{
			this.Coefficients = coefficients.Select(c => new Complex(c, 0.0)).ToArray();
		}

		public Polynomial(params Complex[] coefficients)
		{
			this.Coefficients = (Complex[])coefficients.Clone();
		}

		/// <summary>
		/// The coefficients, lowest degree first.
		/// </summary>
		public Complex[] Coefficients { get; private set; }

		/// <summary>
		/// The degree as held: the index of the last coefficient, zero or not (see <see cref="Clean"/>).
		/// </summary>
		public int Degree
		{
			get { return this.Coefficients.Length - 1; }
		}

		/// <summary>
		/// Drops the zero coefficients of the highest degrees, keeping at least the constant.
		/// </summary>
		public void Clean()
		{
			int length = this.Coefficients.Length;
			while (length > 1 && this.Coefficients[length - 1] == Complex.Zero)
				--length;
			this.Coefficients = this.Coefficients.Take(length).ToArray();
		}

		public Complex Evaluate(Complex x)
		{
			Complex result = Complex.Zero;
			for (int i = this.Coefficients.Length - 1; i >= 0; --i)
				result = result * x + this.Coefficients[i];
			return result;
		}

		public static Polynomial Derivative(Polynomial polynomial)
		{
			Complex[] coefficients = polynomial.Coefficients;
			if (coefficients.Length < 2)
				return new Polynomial(0.0);
			var derivative = new Complex[coefficients.Length - 1];
			for (int i = 1; i < coefficients.Length; ++i)
				derivative[i - 1] = coefficients[i] * i;
			return new Polynomial(derivative);
		}

		/// <summary>
		/// The roots, as many as the degree once the zero highest coefficients are dropped.
		/// </summary>
		public Complex[] Roots()
		{
			if (this.Coefficients.Any(c => c.Imaginary != 0.0))
				throw new NotSupportedException("Only polynomials with real coefficients are supported.");
			return new MathNet.Numerics.Polynomial(this.Coefficients.Select(c => c.Real)).Roots();
		}
	}
}
