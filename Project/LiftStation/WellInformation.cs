/*
 * Describes a well's shape, its one or two dimensions and how level readings were taken, and turns
 * shape and dimensions into a floor area. The static helpers tell a caller which dimensions a
 * geometry needs and what kind of measure the dimension entry takes, matching the cases
 * ComputeGeometryArea reads.
 */
using System;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.LiftStation
{
	/// <summary>
	/// Details about a lift station.
	/// </summary>
	public class WellInformation : ICloneable
	{
		public WellInformation()
		{
		}

		public WellInformation Clone()
		{
			return new WellInformation(this);
		}

		/// <summary>
		/// Area takes A as the area itself, Cube multiplies A by itself and Rectangle multiplies A
		/// by B. Cylinder treats A as a diameter and Ellipse takes A and B as full axes, hence the
		/// division by 4; e.g. a cylinder with A = 2 gives π ≈ 3.14. A null dimension gives null
		/// through lifted arithmetic, and the two volume-based geometries have no area.
		/// </summary>
		public static Double? ComputeGeometryArea(WellGeometryType wellGeometry, Double? dimensionA, Double? dimensionB)
		{
			switch (wellGeometry)
			{
				case WellGeometryType.Area:
					return dimensionA;
				case WellGeometryType.Cube:
					return dimensionA * dimensionA;
				case WellGeometryType.Cylinder:
					return (dimensionA * dimensionA * Math.PI) / 4;
				case WellGeometryType.Ellipse:
					return (dimensionA * dimensionB * Math.PI) / 4;
				case WellGeometryType.VolumeBetweenLevels:
				case WellGeometryType.Formulas:
					return null;
				case WellGeometryType.Rectangle:
					return dimensionA * dimensionB;
			}
			return null;
		}

		public Double? ComputeGeometryArea()
		{
			return ComputeGeometryArea(geometry, this.dimensionMeasurementA, this.dimensionMeasurementB);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as WellInformation);
		}

		/// <summary>
		/// Equal only when both dimensions, the geometry and the measurement mode all match; two
		/// null dimensions count as equal.
		/// </summary>
		public Boolean Equals(WellInformation other)
		{
			if (other != null)
			{
				if (this.dimensionMeasurementA == other.dimensionMeasurementA)
				{
					if (this.dimensionMeasurementB == other.dimensionMeasurementB)
					{
						if (this.geometry == other.geometry)
						{
							return (this.measurementMode == other.measurementMode);
						}
					}
				}
			}
			return false;
		}

		public override int GetHashCode()
		{
			return this.dimensionMeasurementA.GetHashCode()
				^ this.dimensionMeasurementB.GetHashCode()
				^ this.geometry.GetHashCode()
				^ this.measurementMode.GetHashCode();
		}

		// PumpCalculationInformation.DimensionMeasurementA
		public Double? DimensionMeasurementA
		{
			get { return this.dimensionMeasurementA; }
			set { this.dimensionMeasurementA = value; }
		}

		// PumpCalculationInformation.DimensionMeasurementB
		public Double? DimensionMeasurementB
		{
			get { return this.dimensionMeasurementB; }
			set { this.dimensionMeasurementB = value; }
		}

		// PumpCalculationInformation.Geometry
		public WellGeometryType Geometry
		{
			get { return this.geometry; }
			set { this.geometry = value; }
		}

		public MeasureType GeometryMeasureType
		{
			get { return GetMeasureType(this.Geometry); }
		}

		public Boolean GeometryUsesDimensionA
		{
			get { return UsesDimensionA(this.geometry); }
		}

		public Boolean GeometryUsesDimensionB
		{
			get { return UsesDimensionB(this.geometry); }
		}

		/// <summary>
		/// Area entries are areas, Formulas entries are volumes, VolumeBetweenLevels entries are
		/// liquid volumes, and every other shape takes a positive length.
		/// </summary>
		public static MeasureType GetMeasureType(WellGeometryType geometry)
		{
			switch (geometry)
			{
				case WellGeometryType.Area:
					return MeasureType.Area;
				case WellGeometryType.Formulas:
					return MeasureType.Volume;
				case WellGeometryType.VolumeBetweenLevels:
					return MeasureType.Volume;
				default:
					return MeasureType.Length;
			}
		}

		// PumpCalculationInformation.MeasurementMode
		public LevelMeasurementMode MeasurementMode
		{
			get { return this.measurementMode; }
			set { this.measurementMode = value; }
		}

		/// <summary>
		/// Only the two geometries that have no computed area skip dimension A.
		/// </summary>
		public static Boolean UsesDimensionA(WellGeometryType testGeometry)
		{
			if ((testGeometry == WellGeometryType.VolumeBetweenLevels)
			    || (testGeometry == WellGeometryType.Formulas))
				return false;
			// All others use dimension A.
			return true;
		}

		/// <summary>
		/// Only Ellipse and Rectangle read dimension B in ComputeGeometryArea.
		/// </summary>
		public static Boolean UsesDimensionB(WellGeometryType testGeometry)
		{
			if ((testGeometry == WellGeometryType.Ellipse)
			    || (testGeometry == WellGeometryType.Rectangle))
				return true;

			return false;
		}

		// Clone support -----------------------------------------
		Object ICloneable.Clone()
		{
			return new WellInformation(this);
		}

		/// <summary>
		/// All fields are value types, so copying them gives an independent object.
		/// </summary>
		protected WellInformation(WellInformation other)
		{
			this.dimensionMeasurementA = other.dimensionMeasurementA;
			this.dimensionMeasurementB = other.dimensionMeasurementB;
			this.geometry = other.geometry;
			this.measurementMode = other.measurementMode;
		}

		// GeometryTypeCode
		private Double? dimensionMeasurementA;

		// GeometryTypeEndQualifier
		private Double? dimensionMeasurementB;

		// LiftStationPumpCalcInfo.Geometry
		private WellGeometryType geometry = WellGeometryType.Cylinder;
		// PumpCalculationInformation.MeasurementMode
		private LevelMeasurementMode measurementMode;
	}
}
