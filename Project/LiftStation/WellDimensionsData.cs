/*
 * Holds the editable well dimensions of a lift station: geometry, two dimension measurements,
 * levels, volumes, pump count and inflow settings. ExpandableObjectConverter lets a property grid
 * show it as an expandable object. Copies made through either Clone get new Levels and Volumes
 * arrays, so resizing or replacing their slots does not touch the source. Derived values such as
 * area and actual volumes are worked out by WellInformation and by a StationLayoutSetup built from
 * this object on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.LiftStation
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class WellDimensionsData : ICloneable
	{
		/// <summary>
		/// New data starts enabled, allows inflow and level count overrides, and uses the
		/// VolumeBetweenLevels geometry.
		/// </summary>
		public WellDimensionsData()
		{
			AllowsInflowPositionAndLevelCountOverride = true;
			Enabled = true;
		} // WellDimensionsData

		public WellDimensionsData Clone()
		{
			return new WellDimensionsData(this);
		} // Clone

		public Double? ComputeGeometryArea()
		{
			return WellInformation.ComputeGeometryArea(geometry, DimensionMeasurementA, DimensionMeasurementB);
		} // ComputeGeometryArea

		public IEnumerable<Double?> ActualVolumes
		{
			// Builds a new StationLayoutSetup on every read, so repeated reads repeat the work.
			get { return SetupFromThis.ActualVolumes; }
		} // ActualVolumes

		public bool AllowsInflowPositionAndLevelCountOverride { get; set; }

		public Int32 ComputedLevelCount
		{
			// One more level than pumps: for example, a PumpCount of 3 gives 4 levels.
			get { return PumpCount + 1; }
		} // ComputedLevelCount

		public Double? DimensionMeasurementA { get; set; }
		public Double? DimensionMeasurementB { get; set; }

		public Boolean Enabled { get; set; }

		public WellGeometryType Geometry
		{
			get { return geometry; }

			set { geometry = value; }
		} // Geometry

		public MeasureType GeometryMeasureType
		{
			get { return WellInformation.GetMeasureType(Geometry); }
		} // GeometryMeasureType

		public Boolean GeometryUsesDimensionA
		{
			get { return WellInformation.UsesDimensionA(geometry); }
		} // GeometryUsesDimensionA

		public Boolean GeometryUsesDimensionB
		{
			get { return WellInformation.UsesDimensionB(geometry); }
		} // GeometryUsesDimensionB

		public Int32? InflowAboveLevel { get; set; }

		public Int32? LevelCountOverride { get; set; }

		public LevelMeasurementMode MeasurementMode { get; set; }

		public Levels[] Levels { get; set; }

		public Int32 PumpCount { get; set; }

		public Double?[] Volumes { get; set; }

		object ICloneable.Clone()
		{
			return new WellDimensionsData(this);
		} // ICloneable.Clone

		protected WellDimensionsData(WellDimensionsData other)
		{
			AllowsInflowPositionAndLevelCountOverride =
				other.AllowsInflowPositionAndLevelCountOverride;
			DimensionMeasurementA = other.DimensionMeasurementA;
			DimensionMeasurementB = other.DimensionMeasurementB;
			Enabled = other.Enabled;
			Geometry = other.Geometry;
			InflowAboveLevel = other.InflowAboveLevel;
			LevelCountOverride = other.LevelCountOverride;
			MeasurementMode = other.MeasurementMode;
			PumpCount = other.PumpCount;

			// A null source array stays null in the copy, since the property is left unset.
			if (other.Levels != null)
			{
				var size = other.Levels.Length;
				var levels = new Levels[size];
				// Array.Copy fills a new array with the source elements, so the copy can be
				// resized or reassigned without affecting the original.
				Array.Copy(other.Levels, levels, size);
				Levels = levels;
			} // if

			if (other.Volumes != null)
			{
				var size = other.Volumes.Length;
				var volumes = new Double?[size];
				Array.Copy(other.Volumes, volumes, size);
				Volumes = volumes;
			} // if
		} // WellDimensionsData

		private StationLayoutSetup SetupFromThis
		{
			get
			{
				// The pump count is set before UpdateLayoutSetupFromData so the update works with
				// this object's count.
				var setup = new StationLayoutSetup();

				setup.PumpCount = PumpCount;
				setup.UpdateLayoutSetupFromData(this);
				return setup;
			} // get
		} // SetupFromThis


		private WellGeometryType geometry = WellGeometryType.VolumeBetweenLevels;
	} // WellDimensionsData
} // BriraRa.Project.LiftStation
