/*
 * Draws a chart that previews a level-measurement setup: the sensor range, zero level, water
 * depth, overflow level and fast-reading level. Each public setter stores its values and calls
 * UpdatePreview. UpdatePreview gathers the range that must be visible, widens it and picks a tick
 * interval. It then sets the system axis, derives the sensor, absolute and raw axes from it, and
 * refreshes the series, annotation and titles. SuspendUpdatePreview and ResumeUpdatePreview share
 * a counter so several setters can be applied with one redraw. Length conversions go through a
 * converter created on first use when no UnitManager was given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;

using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using MeasureType = Infragistics.UltraChart.Shared.Styles.MeasureType;

namespace BriraRa.BraveTia.Configurator {
  public partial class LevelsPreview : UserControl {
    #region *** Constant members ***
    /// <summary>
    /// Widens the required range by 10% in total, 5% on each side, so markers at the extremes are
    /// not clipped.
    /// </summary>
    private const double rangeExpansionRatio = 1.1;
    /// <summary>
    /// Passed through the length converter before use, and the result is never allowed below 1.
    /// </summary>
    private const double minDisplayRangeInMeters = 0.1;
    /// <summary>
    /// The tick interval is chosen so the span needs at most this many marks, that is 11 intervals.
    /// </summary>
    private const int maxLengthMarks = 12;
    #endregion

    #region *** Private members ***
    private double minRawValue;
    private double maxRawValue;
    private double minSensorValue;
    private double maxSensorValue;
    /// <summary>
    /// Sensor reading that corresponds to system level 0; see ConvertSensorToSystem.
    /// </summary>
    private double zeroLevel;
    private double waterDepth;
    private double distance;
    /// <summary>
    /// Null means no overflow is configured, which also hides the fast-reading level even when a
    /// threshold is stored.
    /// </summary>
    private double? overflowLevel = null;
    private double? fastReadingThreshold = null;
    /// <summary>
    /// Counts nested SuspendUpdatePreview calls; UpdatePreview does nothing while it is above 0.
    /// </summary>
    private int suspendCount = 0;

    // Chart handlers
    AxisItem AxisYSensor;
    AxisItem AxisYSensorAlt;
    AxisItem AxisYSensorRaw;
    AxisItem axisYSystem;
    ChartLayerAppearance ChartLayerFastReading;
    ChartLayerAppearance ChartLayerOverflow;
    ChartLayerAppearance ChartLayerSensor;
    ChartLayerAppearance ChartLayerSensorRange;
    ChartArea mainChartArea;
    LineAnnotation annotationDistanceLine;
    XYSeries seriesFastReading;
    XYSeries seriesOverflow;
    XYSeries seriesSensor;
    CandleSeries seriesSensorRange;
    NumericSeries seriesSensorRangeLegend;
    NumericSeries seriesWater;

    // UI Framework
    private UnitManager unitManager;
    /// <summary>
    /// Null until SetUnitManager runs or the LengthConverter property creates a default one.
    /// </summary>
    private IUnitConverter lengthConverter;
    private string rawUnitSymbol;
    /// <summary>
    /// Toggled by double-clicking the sensor axis, and forced back to false when the sensor range
    /// has a NaN bound.
    /// </summary>
    private bool displayRawSensorRange = false;
    private bool isReversedSensor = false;
    /// <summary>
    /// Becomes true on the first SetZeroLevel call and is not reset anywhere in this class.
    /// </summary>
    private bool outputRangeDefined = false;
    #endregion
    #region *** Construction ***
    public LevelsPreview() {
      InitializeComponent();

      // Chart lookups and labels are skipped in the designer.
      if (!this.DesignMode) {
        InitializeChartVariables();
        InitializeSeriesLabels();
      }
    }
    #endregion

    #region *** Public methods ***
    public void ClearOverflowLevel() {
      overflowLevel = null;
      fastReadingThreshold = null;
      UpdatePreview();
    }
    /// <summary>
    /// Each call must pair with an earlier SuspendUpdatePreview; the redraw happens only when the
    /// counter reaches exactly 0.
    /// </summary>
    public void ResumeUpdatePreview() {
      if (--suspendCount == 0) UpdatePreview();
    }
    public void SetOverflowLevel(double overflowLevel, double? fastReadingThreshold) {
      this.overflowLevel = overflowLevel;
      this.fastReadingThreshold = fastReadingThreshold;
      UpdatePreview();
    }
    public void SetSensorRange(double minRawValue, double maxRawValue, string rawUnitSymbol,
      double minSensorValue, double maxSensorValue, bool isReversedSensor) {
      this.minRawValue = minRawValue;
      this.maxRawValue = maxRawValue;
      this.minSensorValue = minSensorValue;
      this.maxSensorValue = maxSensorValue;
      this.rawUnitSymbol = rawUnitSymbol;
      this.isReversedSensor = isReversedSensor;
      if (!SupportSensorRange) displayRawSensorRange = false;
      UpdatePreview();
    }
    /// <summary>
    /// Passing null clears the converter, so the next LengthConverter access builds a default
    /// manager from settings.
    /// </summary>
    public void SetUnitManager(UnitManager newUnitManager) {
      unitManager = newUnitManager;
      if (unitManager != null) {
        lengthConverter = unitManager.LengthUnitConverter;
        // Redraws only once SetSensorRange has supplied distinct raw bounds; both are 0 before
        // that.
        if (minRawValue != maxRawValue) UpdatePreview();
      }
      else lengthConverter = null;
    }
    public void SetZeroLevel(double zeroLevel, double waterDepth, double distance) {
      this.zeroLevel = zeroLevel;
      this.waterDepth = waterDepth;
      this.distance = distance;
      outputRangeDefined = true;
      UpdatePreview();
    }
    public void SuspendUpdatePreview() {
      suspendCount++;
    }
    #endregion

    #region *** Private methods ***
    /// <summary>
    /// Works in converted length units. It forces 0 into the range, enforces a minimum span, and
    /// picks the interval from the result. For example, 0.2..3 becomes 0..3. With alignEnds the
    /// ends are also snapped outward to multiples of the interval.
    /// </summary>
    private void AdjustDisplayRange(bool alignEnds, ref double rangeMin, ref double rangeMax, out double interval) {
      IUnitConverter lengthConverter = LengthConverter;
      double rangeMinInMeters = lengthConverter.ConvertTo(rangeMin);
      double rangeMaxInMeters = lengthConverter.ConvertTo(rangeMax);
      // Range must include 0
      if (rangeMinInMeters > 0.0) rangeMinInMeters = 0;
      if (rangeMaxInMeters < 0.0) rangeMaxInMeters = 0;

      // Range in meters must be at least minDisplayRange
      double minDisplayRange = lengthConverter.ConvertTo(minDisplayRangeInMeters);
      // Guarantees a non-zero span, which FindBestInterval needs because a zero span would give an
      // interval of 0.
      if (minDisplayRange < 1) minDisplayRange = 1;
      if (rangeMaxInMeters - rangeMinInMeters < minDisplayRange) {
        rangeMaxInMeters = rangeMinInMeters + minDisplayRange;
      }
      // Interval must be a multiple of 1, 2, 5 * 10 ^x
      interval = FindBestInterval(rangeMinInMeters, rangeMaxInMeters);
      // Extremes must be a multiple of interval respectively rounded below and above
      if (alignEnds) {
        double rangeMinInMeters1 = Math.Floor(rangeMinInMeters / interval) * interval;
        double rangeMaxInMeters1 = Math.Ceiling(rangeMaxInMeters / interval) * interval;
        rangeMin = rangeMinInMeters1;
        rangeMax = rangeMaxInMeters1;
      }
      else {
        rangeMin = rangeMinInMeters;
        rangeMax = rangeMaxInMeters;
      }
    }
    /// <summary>
    /// Linear map from the sensor range onto the raw range. For example, sensor 0..5 mapped to raw
    /// 4..20 turns 2.5 into ratio 0.5 and then 12. A zero sensor range returns the value unchanged.
    /// </summary>
    private double ConvertSensorToRaw(double value) {
      double sensorRange = maxSensorValue - minSensorValue;
      if (sensorRange != 0) {
        double ratio = (value - minSensorValue) / sensorRange;
        double rawRange = maxRawValue - minRawValue;
        return minRawValue + ratio * rawRange;
      }
      return value;
    }
    /// <summary>
    /// Inverse of ConvertSystemToSensor in both modes: reversed gives zeroLevel - value both ways,
    /// otherwise the zero level is subtracted here and added back there.
    /// </summary>
    private double ConvertSensorToSystem(double value) {
      if (isReversedSensor) return zeroLevel - value;
      return value - zeroLevel;
    }
    private double ConvertSystemToSensor(double value) {
      if (isReversedSensor) return zeroLevel - value;
      return zeroLevel + value;
    }
    /// <summary>
    /// Grows the span symmetrically around its centre. For example, ratio 1.1 on 0..10 gives size
    /// 10 and offset 0.5, so the result is -0.5..10.5.
    /// </summary>
    private void ExpandRange(double ratio, ref double rangeMin, ref double rangeMax) {
      var size = rangeMax - rangeMin;
      var offset = 0.5 * (ratio - 1) * size;
      rangeMin -= offset;
      rangeMax += offset;
    }
    /// <summary>
    /// Expects maxValue &gt; minValue; a reversed span would take the log of a negative number,
    /// which is why callers negate reversed bounds. Example: 0..10.5 gives guess 0.9545 and power
    /// 0.1, and since 0.1, 0.2 and 0.5 are all below the guess, it returns 1.0.
    /// </summary>
    private double FindBestInterval(double minValue, double maxValue) {
      // Interval must allow a maximun of maxLengthMarks though maxLengthMarks values
      double guessInterval = (maxValue - minValue) / (maxLengthMarks - 1);
      // Find closer decimal power interval below suggested interval
      double multipleOf = Math.Pow(10, Math.Floor(Math.Log10(guessInterval)));
      foreach (int baseInterval in new int[] { 1, 2, 5 }) {
        double interval = baseInterval * multipleOf;
        if (interval >= guessInterval) return interval;
      }
      return 10 * multipleOf;
    }
    /// <summary>
    /// Starts from 0..0 so level 0 is always included, and NaN inputs are skipped by UpdateRange.
    /// </summary>
    private void FindRequiredRange(out double rangeMin, out double rangeMax) {
      rangeMin = 0;
      rangeMax = 0;

      // Once a zero level is known, the range covers the zero-level point, both sensor limits
      // mapped into system levels, and the water depth. Before that, only the sign-adjusted sensor
      // limits are used.
      if (outputRangeDefined) {
        UpdateRange(ConvertSensorToSystem(0), ref rangeMin, ref rangeMax);
        UpdateRange(ConvertSensorToSystem(minSensorValue), ref rangeMin, ref rangeMax);
        UpdateRange(ConvertSensorToSystem(maxSensorValue), ref rangeMin, ref rangeMax);
        UpdateRange(waterDepth, ref rangeMin, ref rangeMax);
      }
      else {
        double factor = isReversedSensor ? -1 : 1;
        UpdateRange(factor * maxSensorValue, ref rangeMin, ref rangeMax);
        UpdateRange(factor * minSensorValue, ref rangeMin, ref rangeMax);
      }

      if (overflowLevel != null) {
        UpdateRange(overflowLevel.Value, ref rangeMin, ref rangeMax);
        // The fast-reading level sits fastReadingThreshold below the overflow level.
        if (fastReadingThreshold != null) 
          UpdateRange(overflowLevel.Value - fastReadingThreshold.Value, ref rangeMin, ref rangeMax);
      }
    }
    /// <summary>
    /// Must run before InitializeSeriesLabels, which reads these series. Every later update uses
    /// the axes, layers and series found here by their chart keys.
    /// </summary>
    private void InitializeChartVariables() {
      // Get main chart area
      mainChartArea = ultraChartMain.CompositeChart.ChartAreas[0];
      // Get chart axes
      AxisCollection axes = mainChartArea.Axes;
      AxisYSensor = axes.FromKey("axisY_Sensor");
      AxisYSensorAlt = axes.FromKey("axisY_Sensor_Alt");
      AxisYSensorRaw = axes.FromKey("axisY_Sensor_Raw");
      axisYSystem = axes.FromKey("axisY_System");
      // Get chart layers
      ChartLayerCollection chartLayers = ultraChartMain.CompositeChart.ChartLayers;
      ChartLayerFastReading = chartLayers.FromKey("chartLayerFastReading");
      ChartLayerOverflow = chartLayers.FromKey("chartLayerOverflow");
      ChartLayerSensor = chartLayers.FromKey("chartLayerSensor");
      ChartLayerSensorRange = chartLayers.FromKey("chartLayerSensorRange");
      // Get chart series
      SeriesCollection series = ultraChartMain.CompositeChart.Series;
      seriesFastReading = series.FromKey("seriesFastReading") as XYSeries;
      seriesOverflow = series.FromKey("seriesOverflow") as XYSeries;
      seriesSensor = series.FromKey("seriesSensor") as XYSeries;
      seriesSensorRange = series.FromKey("seriesSensorRange") as CandleSeries;
      seriesSensorRangeLegend = series.FromKey("seriesSensorRangeLegend") as NumericSeries;
      seriesWater = series.FromKey("seriesWater") as NumericSeries;
      // Get annotations
      annotationDistanceLine = ultraChartMain.Annotations[0] as LineAnnotation;
    }
    private void InitializeSeriesLabels() {
      // Each series is expected to hold its points already, with the water series holding three:
      // bottom, water and available.
      DataPointBase pointFastReading = seriesFastReading.Points[0];
      pointFastReading.Label = TelveTiaResources.SeriesPointFastReading;

      DataPointBase pointOverflow = seriesOverflow.Points[0];
      pointOverflow.Label = TelveTiaResources.SeriesPointOverflow;

      DataPointBase pointSensor = seriesSensor.Points[0];
      pointSensor.Label = TelveTiaResources.SeriesPointSensor;

      DataPointBase pointSensorRange = seriesSensorRange.Points[0];
      pointSensorRange.Label = TelveTiaResources.SeriesPointSensorRange;

      seriesSensorRangeLegend.Label = TelveTiaResources.SeriesPointSensorRange;

      DataPointBase pointBottom = seriesWater.Points[0];
      DataPointBase pointWater = seriesWater.Points[1];
      DataPointBase pointAvailable = seriesWater.Points[2];
      pointBottom.Label = TelveTiaResources.SeriesPointBottom;
      pointWater.Label = TelveTiaResources.SeriesPointWater;
      pointAvailable.Label = TelveTiaResources.SeriesPointAvailable;
    }
    /// <summary>
    /// Creates a UnitManager from settings on first use. Because SetUnitManager can redraw, this
    /// access may trigger UpdatePreview.
    /// </summary>
    private IUnitConverter LengthConverter {
      get {
        if (lengthConverter == null) {
          UnitManager defaultUnitManager = new UnitManager();
          defaultUnitManager.UpdateFromSettings();
          SetUnitManager(defaultUnitManager);
        }
        return lengthConverter;
      }
    }
    /// <summary>
    /// With alignTicks, the axis range is snapped to whole ticks, and the scale and scroll narrow
    /// the view back to the requested span. d keeps reversed axes reversed. Example: 0.3..2.7 with
    /// interval 1 gives ticks 0..3, scale 2.4/3 = 0.8, and scroll 0.3/3/0.2 = 0.5.
    /// </summary>
    private void SetAxisRange(AxisItem axis, double minValue, double maxValue, double interval, bool alignTicks) {
      if (alignTicks) {
        double d = (minValue <= maxValue) ? 1 : -1;
        double minTick = Math.Floor(d * minValue / interval) * interval;
        double maxTick = Math.Ceiling(d * maxValue / interval) * interval;
        double originalSize = (maxValue - minValue) * d;
        double expandedSize = maxTick - minTick;
        axis.RangeMin = minTick * d;
        axis.RangeMax = maxTick * d;
        double scale = originalSize / expandedSize;
        double scroll;
        if (scale == 1.0) scroll = 0.0;
        else {
          // The offset of the requested minimum from minTick, as a fraction of the part of the
          // expanded axis that lies outside the scaled view, clamped to 0..1.
          double relativeMin = (d * minValue - minTick) / expandedSize / (1 - scale);
          scroll = Math.Min(1.0, Math.Max(0.0, relativeMin));
        }
        axis.ScrollScale.Scale = scale;
        axis.ScrollScale.Scroll = scroll;
      }
      else {
        axis.RangeMin = minValue;
        axis.RangeMax = maxValue;
        axis.ScrollScale.Scale = 1.0;
        axis.ScrollScale.Scroll = 0.0;
      }
      axis.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
      axis.TickmarkInterval = interval;
      axis.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
    }
    /// <summary>
    /// A sensor range is usable only when neither bound is NaN. Without it, the raw axis, sensor
    /// series and water point are hidden.
    /// </summary>
    private bool SupportSensorRange {
      get { return !(double.IsNaN(minSensorValue) || double.IsNaN(maxSensorValue)); }
    }
    /// <summary>
    /// Inputs are system values. Each bound is mapped to a sensor value and then converted, so the
    /// sensor axis runs downward when the sensor is reversed.
    /// </summary>
    private void SynchronizeYSensorAxis(double rangeMin, double rangeMax, double interval) {
      // Configure Y-Sensor axis using sensor values in meters
      double sensorRangeMin = ConvertSystemToSensor(rangeMin);
      double sensorRangeMax = ConvertSystemToSensor(rangeMax);
      double rangeMinInMeters = LengthConverter.ConvertTo(sensorRangeMin);
      double rangeMaxInMeters = LengthConverter.ConvertTo(sensorRangeMax);
      double intervalInMeters = LengthConverter.ConvertTo(interval);
      SetAxisRange(AxisYSensor, rangeMinInMeters, rangeMaxInMeters, intervalInMeters, true);

      // Configure Y-SensorAlt axis as absolute values in meters
      double factor = (rangeMinInMeters <= rangeMaxInMeters) ? 1 : -1;
      SetAxisRange(AxisYSensorAlt, rangeMinInMeters * factor, rangeMaxInMeters * factor, intervalInMeters, false);
      if (SupportSensorRange) {
        // Configure Y-SensorRaw to synchronize ends with Y-Sensor and have intermediate values
        double rangeMinInRaw = ConvertSensorToRaw(sensorRangeMin);
        double rangeMaxInRaw = ConvertSensorToRaw(sensorRangeMax);
        // Negating both bounds gives FindBestInterval a positive span when the raw scale runs
        // downward.
        double intervalInRaw = rangeMinInRaw <= rangeMaxInRaw ?
          FindBestInterval(rangeMinInRaw, rangeMaxInRaw) :
          FindBestInterval(-rangeMinInRaw, -rangeMaxInRaw);
        SetAxisRange(AxisYSensorRaw, rangeMinInRaw, rangeMaxInRaw, intervalInRaw, true);
      }
    }
    /// <summary>
    /// The order matters: the system axis must be set before UpdateWaterData reads
    /// axisYSystem.RangeMin.
    /// </summary>
    private void UpdatePreview() {
      if (suspendCount <= 0) {
        // Find minimun, maximun and best interval for axis
        double rangeMin, rangeMax;
        FindRequiredRange(out rangeMin, out rangeMax);

        // Slightly expand range for taking in account markers
        ExpandRange(rangeExpansionRatio, ref rangeMin, ref rangeMax);

        // Adjust range and interval to whole 1, 2 or 5 * 10 ^x values
        bool alignEnds = false;
        double interval;
        // Reading LengthConverter here guarantees the lengthConverter field is non-null for the
        // ConvertFrom calls below.
        AdjustDisplayRange(alignEnds, ref rangeMin, ref rangeMax, out interval);

        // Configure Y-System axis using system values in meters
        SetAxisRange(axisYSystem, rangeMin, rangeMax, interval, !alignEnds);

        // Synchronize sensor axis with system axis
        SynchronizeYSensorAxis(lengthConverter.ConvertFrom(rangeMin), lengthConverter.ConvertFrom(rangeMax), lengthConverter.ConvertFrom(interval));

        // Update series
        UpdateSensorData();
        UpdateWaterData();

        // Update titles
        UpdateTitles();
      }
    }
    /// <summary>
    /// Only ever widens the range; NaN values leave it unchanged.
    /// </summary>
    private static void UpdateRange(double value, ref double rangeMin, ref double rangeMax) {
      if (!double.IsNaN(value)) {
        if (value < rangeMin) rangeMin = value;
        if (value > rangeMax) rangeMax = value;
      }
    }
    private void UpdateSensorData() {
      // Show or hide chart series
      double factor = isReversedSensor ? -1 : 1;

      // The candle spans from 0 (Low) to the sign-adjusted minimum sensor value (Open and High),
      // and closes at the maximum. Without a usable sensor range all four are 0.
      CandleDataPoint candle = (CandleDataPoint)seriesSensorRange.Points[0];
      bool supportRanges = SupportSensorRange;
      if (supportRanges) {
        candle.Open = LengthConverter.ConvertTo(minSensorValue * factor);
        candle.Close = LengthConverter.ConvertTo(maxSensorValue * factor);
        candle.Low = LengthConverter.ConvertTo(0);
        candle.High = candle.Open;
      }
      else candle.Open = candle.Close = candle.Low = candle.High = 0;

      seriesSensor.Visible = supportRanges;
      seriesSensorRange.Visible = supportRanges;
      seriesSensorRangeLegend.Visible = supportRanges;
      ((ScatterChartAppearance)ChartLayerSensor.ChartTypeAppearance).Icon =
        isReversedSensor ? SymbolIcon.Triangle : SymbolIcon.Circle;
      CandleChartAppearance chartAppearance = (CandleChartAppearance)ChartLayerSensorRange.ChartTypeAppearance;
      seriesSensorRangeLegend.PEs[0].Fill = isReversedSensor ? chartAppearance.NegativeRangeColor : chartAppearance.PositiveRangeColor;
    }
    private void UpdateTitles() {
      // Update chart titles
      ultraChartMain.TitleTop.Text = TelveTiaResources.LevelPreviewTitle;

      string sensorSymbol;
      Color titleColor;
      // The left title follows whichever sensor axis is shown, taking its unit symbol and line
      // colour.
      if (displayRawSensorRange) {
        sensorSymbol = rawUnitSymbol;
        titleColor = AxisYSensorRaw.LineColor;
      }
      else {
        sensorSymbol = LengthConverter.UnitSymbol;
        titleColor = AxisYSensor.LineColor;
      }
      AxisYSensor.Visible = !displayRawSensorRange;
      AxisYSensorRaw.Visible = displayRawSensorRange;
      ultraChartMain.TitleLeft.Text = string.Format(TelveTiaResources.LevelPreviewSensorAxis, sensorSymbol);
      ultraChartMain.TitleLeft.FontColor = titleColor;

      ultraChartMain.TitleRight.Text = string.Format(TelveTiaResources.LevelPreviewSystemAxis, LengthConverter.UnitSymbol);
    }
    private void UpdateWaterData() {
      // Update water series
      var waterPoints = seriesWater.Points;
      // The bottom point starts at the lowest visible system value.
      waterPoints[0].Value = axisYSystem.RangeMin;
      waterPoints[1].Value = LengthConverter.ConvertTo(waterDepth);
      waterPoints[1].Empty = !SupportSensorRange;     // Hide water if not sensor calibration
      // The available depth is the gap between the water depth and the overflow level; with no
      // overflow it is 0 and the point is hidden.
      double availableDepth = overflowLevel == null ? 0 : overflowLevel.Value - waterDepth;
      waterPoints[2].Value = LengthConverter.ConvertTo(availableDepth);
      waterPoints[2].Empty = overflowLevel == null;

      // Update overflow series
      ChartLayerOverflow.Visible = (overflowLevel != null);
      // GetValueOrDefault gives 0 when no level is set, but the point is then hidden through
      // Empty.
      seriesOverflow.Points[0].ValueY = LengthConverter.ConvertTo(overflowLevel.GetValueOrDefault());
      seriesOverflow.Points[0].Empty = (overflowLevel == null);

      // Update fast reading series
      double? fastReadingLevel = overflowLevel != null && fastReadingThreshold != null ?
        overflowLevel.Value - fastReadingThreshold.Value : (double?)null;
      ChartLayerFastReading.Visible = (fastReadingLevel != null);
      seriesFastReading.Points[0].ValueY = LengthConverter.ConvertTo(fastReadingLevel.GetValueOrDefault());
      seriesFastReading.Points[0].Empty = (fastReadingLevel == null);

      // Update annotation
      ultraChartMain.Annotations.Visible = outputRangeDefined;
      annotationDistanceLine.Location.ValueY = LengthConverter.ConvertTo(ConvertSensorToSystem(0));
      annotationDistanceLine.Offset.ValueY = LengthConverter.ConvertTo(waterDepth);
      annotationDistanceLine.Color = distance >= 0 ? Color.Black : Color.Red;
    }
    /// <summary>
    /// Toggles between the raw and the converted sensor axis. Only titles and axis visibility
    /// change, since both axes were already set by the last redraw.
    /// </summary>
    private void ultraChartMain_MouseDoubleClick(object sender, MouseEventArgs e) {
      if (SupportSensorRange) {
        int axisExtent = AxisYSensor.Extent;
        if (e.X <= axisExtent) {
          // Percentage bounds are converted to pixels; for example, a control 400 high with 90%
          // bounds gives 360.
          int chartHeight = mainChartArea.BoundsMeasureType == MeasureType.Percentage ? (ultraChartMain.Height * mainChartArea.Bounds.Height) / 100 : mainChartArea.Bounds.Height;
          if (e.Y <= chartHeight) {
            displayRawSensorRange = !displayRawSensorRange;
            UpdateTitles();
          }
        }
      }
    }
    #endregion

    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (unitManager != null) {
          // Raising the suspend count makes any later UpdatePreview call do nothing once disposal
          // has started.
          suspendCount++; 
          SetUnitManager(null);
        }
        if (components != null) components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
