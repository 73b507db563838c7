using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.PumpCurves
{
	/// <summary>
	/// The result of loading a pump curves file.
	/// <para>The actual format of the pump curve files is XML.</para>
	/// </summary>
	public class PumpCurveFileContent
	{
		/// <summary>
		/// The pump curves saved in the file.
		/// </summary>
		public List<PumpCurveSpeedPoints> Curves { get; set; }

		/// <summary>
		/// The calculation settings.
		/// </summary>
		public PumpCurveSetup Setup { get; set; }

		/// <summary>
		/// Checks whether both impeller sizes are similar, or both are empty.
		/// </summary>
		/// <param name="size1">The first impeller size.</param>
		/// <param name="size2">The second impeller size.</param>
		/// <returns>A value indicating whether both impeller sizes are similar.</returns>
		public static bool SimilarImpellerSizes(double? size1, double? size2)
		{
			if (size1.HasValue != size2.HasValue) return false;
			if (!size1.HasValue) return true;
			return Math.Abs(size1.Value - size2.Value) < 0.0001;
		}

		private static bool AreItemsEqual<T>(IEnumerable<T> enumerable1, IEnumerable<T> enumerable2, Func<T, T, bool> areItemsEqual)
		{
			using (var enumerator1 = enumerable1.GetEnumerator())
			using (var enumerator2 = enumerable2.GetEnumerator())
				for (;;)
				{
					var next1 = enumerator1.MoveNext();
					var next2 = enumerator2.MoveNext();
					if (next1 != next2) return false;
					if (!next1) return true;
					if (!areItemsEqual(enumerator1.Current, enumerator2.Current)) return false;
				}
		}

		/// <summary>
		/// Checks whether both curve groups contain the same user points.
		/// </summary>
		/// <param name="content1">The first data.</param>
		/// <param name="content2">The second data.</param>
		/// <returns>A value indicating whether both curve groups contain the same user points.</returns>
		public static bool AreUsingSameUserPoints(PumpCurveFileContent content1, PumpCurveFileContent content2)
		{
			// check number of curves
			if (content1.Curves.Count != content2.Curves.Count) return false;

			// sort and clone
			var sorted1 = content1.SortAndClone();
			var sorted2 = content2.SortAndClone();

			// check speeds and number of points
			if (!AreItemsEqual(sorted1.Curves, sorted2.Curves, (x, y) => SimilarSpeed(x.Speed, y.Speed) && x.Points.Count == y.Points.Count)) return false;

			// check points
			if (!AreItemsEqual(sorted1.Curves, sorted2.Curves, (x, y) => SimilarPoints(x.Points, y.Points))) return false;

			// they are the same
			return true;
		}

		/// <summary>
		/// Sorts curve points by speed and flow, so they will be in order.
		/// </summary>
		/// <returns>A new sorted <see cref="PumpCurveFileContent"/> object.</returns>
		public PumpCurveFileContent SortAndClone()
		{
			// sort curves and points
			var sortedCurves = new List<PumpCurveSpeedPoints>();
			foreach (var curve in Curves.OrderBy(x => x.Speed))
				sortedCurves.Add(new PumpCurveSpeedPoints
				{
					Points = SortPointsByFlow(curve.Points),
					Speed = curve.Speed,
				});

			// settings are shared with the original
			var clonedSettings = Setup;

			// create new copy
			return new PumpCurveFileContent
			{
				Curves = sortedCurves,
				Setup = clonedSettings,
			};
		}

		/// <summary>
		/// Checks whether both point lists hold the same points, within a small tolerance.
		/// </summary>
		/// <param name="list1">The first point list.</param>
		/// <param name="list2">The second point list.</param>
		/// <returns>A value indicating whether both point lists are similar.</returns>
		private static bool SimilarPoints(List<PumpCurvePoint> list1, List<PumpCurvePoint> list2)
		{
			if (list1.Count != list2.Count) return false;
			const double epsilon = 0.001;
			for (var i = 0; i != list1.Count; ++i)
			{
				var p1 = list1[i];
				var p2 = list2[i];
				if (Math.Abs(p1.Head - p2.Head) >= epsilon) return false;
				if (Math.Abs(p1.Flow - p2.Flow) >= epsilon) return false;
			}
			return true;
		}

		private static bool SimilarSpeed(double speed1, double speed2)
		{
			return Math.Abs(speed1 - speed2) < 0.001;
		}

		private static List<PumpCurvePoint> SortPointsByFlow(List<PumpCurvePoint> points)
		{
			return points.OrderBy(x => x.Flow).ThenByDescending(x => x.Head).ToList();
		}

		private static bool ValidateSpeedSort(PumpCurveFileContent content)
		{
			var lastSpeed = double.NegativeInfinity;
			foreach (var curve in content.Curves)
			{
				// check sort order
				var speed = curve.Speed;
				if (speed <= lastSpeed) return false;
				lastSpeed = speed;
			}
			// ok
			return true;
		}
	}
}
