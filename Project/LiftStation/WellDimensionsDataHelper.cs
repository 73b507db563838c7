/*
 * Turns a StationLayoutSetup into a WellDimensionsData by copying well geometry, measurements and
 * inflow settings into it.
 */
using System;

namespace BriraRa.Project.LiftStation
{
	//! Helper class for the manipulation of WellDimensionsData
	public static class WellDimensionsDataHelper
	{
		public static WellDimensionsData MakeWellDimensionData(StationLayoutSetup layout)
		{
			var layoutInformation = layout.Configuration;
			var wellInformation = layout.Well;
		
			return new WellDimensionsData
			{
				DimensionMeasurementA = wellInformation.DimensionMeasurementA,
				DimensionMeasurementB = wellInformation.DimensionMeasurementB,
				Geometry = wellInformation.Geometry,
				InflowAboveLevel = layoutInformation.InflowAboveLevel,
				LevelCountOverride = layoutInformation.LevelCountOverride,
				Levels = layout.Level,
				MeasurementMode = wellInformation.MeasurementMode,
				PumpCount = layout.PumpCount,
				Volumes = GetActualVolumesFromSetup(layout)
			};
		} // MakeWellDimensionData

		private static Double?[] GetActualVolumesFromSetup(StationLayoutSetup layout)
		{
			Double?[] actualVolumes;

			// With VolumeBetweenLevels the layout's volume array itself is shared; other
			// geometries get a new array filled from ActualVolumes.
			if (layout.Well.Geometry == WellGeometryType.VolumeBetweenLevels)
				actualVolumes = layout.Volume;
			else
			{
				// The array is sized by ActualVolumeCount, so ActualVolumes must yield no more
				// items than that or the index runs past its end.
				actualVolumes = new Double?[layout.ActualVolumeCount];

				var index = 0;

				foreach (var volume in layout.ActualVolumes)
					actualVolumes[index++] = volume;
			}

			return actualVolumes;
		} // GetActualVolumesFromSetup
	} // WellDimensionsDataHelper
} // BriraRa.Project.LiftStation
