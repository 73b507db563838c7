// Stand-in for the Infragistics library (not served by any registry): the chart. It keeps its
// areas, axes, layers, series and points, draws the XY series of a composite chart simply (lines
// and point marks on numeric axes), maps mouse positions to axis values and runs its interaction tools.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Styles
{
	public enum ChartType { ColumnChart, BarChart, AreaChart, LineChart, PieChart, ScatterChart, CandleChart, StackColumnChart, StackBarChart, Composite }
	public enum AxisDataType { String, Numeric, Time }
	public enum AxisLabelLayoutBehaviors { Auto, None, UseCollection }
	public enum AxisNumber { X_Axis, Y_Axis, Z_Axis, X2_Axis, Y2_Axis, Z2_Axis }
	public enum AxisRangeType { Automatic, Custom }
	public enum AxisTickStyle { Percentage, DataInterval, Smart }
	public enum ColorModels { LinearRange, CustomLinear, CustomRandom, CustomSkin, PureRandom, Office2007Style }
	public enum LineDrawStyle { Solid, Dash, Dot, DashDot, DashDotDot }
	public enum LineCapStyle { NoAnchor, Flat, Square, Round, Triangle, SquareAnchor, RoundAnchor, DiamondAnchor, ArrowAnchor }
	public enum MeasureType { Percentage, Pixels }
	public enum PaintElementType { None, SolidFill, Gradient, Hatch, Texture, Image, CustomBrush }
	public enum GradientStyle { None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Circular }
	public enum FillHatchStyle { None, Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal, Cross, DiagonalCross, Percent50, Percent25, HorizontalBrick, OutlinedDiamond }
	public enum SymbolIcon { None, Circle, Square, Diamond, Triangle, UpsideDownTriangle, Cross, X, Random, Star }
	public enum SymbolIconSize { Auto, Small, Medium, Large, XLarge, XXLarge }
	public enum TextOrientation { Horizontal, VerticalLeftFacing, VerticalRightFacing, Custom }
	public enum LegendItemType { Series, Point }
	public enum LocationType { DataValues, Percentage, Pixels, RowColumn }
	public enum LocationOffsetMode { Automatic, Manual }
}

namespace Infragistics.UltraChart.Core.Layers
{
	public enum SetLabelAxisType { ContinuousData, GroupBySeries, DateData }

	/// <summary>A layer as drawn: its axes by name ("X", "Y").</summary>
	public class ChartLayer
	{
		internal ChartLayer(ChartLayerAppearance appearance) { Appearance = appearance; }
		internal ChartLayerAppearance Appearance { get; private set; }
		public Dictionary<string, object> Grid
		{
			get
			{
				var chart = Appearance.Chart;
				var grid = new Dictionary<string, object>();
				if (chart == null) return grid;
				var area = chart.CompositeChart.ChartAreas.FromKey(Appearance.ChartAreaKey) ?? chart.CompositeChart.ChartAreas.FirstOrDefault();
				if (area == null) return grid;
				var x = area.Axes.FromKey(Appearance.AxisXKey);
				var y = area.Axes.FromKey(Appearance.AxisYKey);
				if (x != null) grid["X"] = new MappedAxis(chart, area, x, true);
				if (y != null) grid["Y"] = new MappedAxis(chart, area, y, false);
				return grid;
			}
		}
	}

	internal class MappedAxis : IAdvanceAxis
	{
		private readonly UltraChart.UltraChartBase chart;
		private readonly ChartArea area;
		private readonly AxisItem axis;
		private readonly bool horizontal;
		public MappedAxis(UltraChart.UltraChartBase chart, ChartArea area, AxisItem axis, bool horizontal) { this.chart = chart; this.area = area; this.axis = axis; this.horizontal = horizontal; }
		private Rectangle Plot { get { return chart.PlotRectangle(area); } }
		public object Minimum { get { return chart.RangeOf(axis).Item1; } }
		public object Maximum { get { return chart.RangeOf(axis).Item2; } }
		/// <summary>
		/// The mapping is always linear, even when the axis has Logarithmic set, unlike
		/// Infragistics UltraChart, which can draw logarithmic axes.
		/// </summary>
		public double Map(double value)
		{
			var r = chart.RangeOf(axis);
			double f = (value - r.Item1) / (r.Item2 - r.Item1);
			return horizontal ? Plot.Left + f * Plot.Width : Plot.Bottom - f * Plot.Height;
		}
		public object MapInverse(double pixel)
		{
			var r = chart.RangeOf(axis);
			double f = horizontal ? (pixel - Plot.Left) / Plot.Width : (Plot.Bottom - pixel) / Plot.Height;
			return r.Item1 + f * (r.Item2 - r.Item1);
		}
	}
}

namespace Infragistics.UltraChart.Core
{
	public interface IAdvanceAxis
	{
		object Minimum { get; }
		object Maximum { get; }
		double Map(double value);
		object MapInverse(double pixel);
	}
}

namespace Infragistics.UltraChart.Core.Primitives
{
	public class Primitive
	{
		/// <summary>The data point the primitive draws, if any.</summary>
		public object DataPoint { get; protected set; }
	}

	/// <summary>A drawn point, as found by a hit test.</summary>
	public class DataPoint : Primitive
	{
		public DataPoint(DataPointBase dataPoint) { base.DataPoint = dataPoint; }
	}
}

namespace Infragistics.UltraChart.Resources
{
	public interface IChartComponent { }
}

namespace Infragistics.UltraChart.Data.Series
{
	public interface ISeries
	{
		string Key { get; set; }
		string Label { get; set; }
		bool Visible { get; set; }
	}
}

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class PaintElement
	{
		public PaintElementType ElementType { get; set; } = PaintElementType.SolidFill;
		public Color Fill { get; set; }
		public Color FillStopColor { get; set; }
		public byte FillOpacity { get; set; } = 255;
		public byte FillStopOpacity { get; set; } = 255;
		public Infragistics.UltraChart.Shared.Styles.GradientStyle FillGradientStyle { get; set; }
		public FillHatchStyle Hatch { get; set; }
		public Color Stroke { get; set; }
		public byte StrokeOpacity { get; set; } = 255;
		public int StrokeWidth { get; set; } = 1;
	}

	public class PaintElementCollection : List<PaintElement> { }

	public class LineStyle
	{
		public LineDrawStyle DrawStyle { get; set; }
		public LineCapStyle StartStyle { get; set; }
		public LineCapStyle EndStyle { get; set; }
	}

	public class LineAppearance : LineStyle
	{
		public float SplineTension { get; set; }
		public int Thickness { get; set; } = 2;
	}

	public class GridLinesAppearance
	{
		public byte AlphaLevel { get; set; }
		public Color Color { get; set; }
		public LineDrawStyle DrawStyle { get; set; }
		public bool Visible { get; set; }
		public int Thickness { get; set; } = 1;
	}

	public class AxisLabelLayoutBehavior { public bool EnableRollback { get; set; } }
	public class WrapTextAxisLabelLayoutBehavior : AxisLabelLayoutBehavior { public bool UseOnlyToPreventCollisions { get; set; } }
	public class FontScalingAxisLabelLayoutBehavior : AxisLabelLayoutBehavior { }

	public class LabelLayout
	{
		public AxisLabelLayoutBehaviors Behavior { get; set; }
		public List<AxisLabelLayoutBehavior> BehaviorCollection { get; } = new List<AxisLabelLayoutBehavior>();
	}

	public class LabelStyle
	{
		public Font Font { get; set; }
		public Color FontColor { get; set; } = Color.Black;
		public StringAlignment HorizontalAlign { get; set; }
		public StringAlignment VerticalAlign { get; set; }
		public TextOrientation Orientation { get; set; }
		public string FormatString { get; set; }
		public bool Visible { get; set; } = true;
		public LabelLayout Layout { get; } = new LabelLayout();
	}

	public class AxisLabelAppearance : LabelStyle
	{
		public string ItemFormatString { get; set; }
		public LabelStyle SeriesLabels { get; } = new LabelStyle();
	}

	public class AxisAppearance : KeyedSubObjectBase
	{
		public AxisLabelAppearance Labels { get; } = new AxisLabelAppearance();
		public GridLinesAppearance MajorGridLines { get; } = new GridLinesAppearance { Visible = true, Color = Color.Gainsboro };
		public GridLinesAppearance MinorGridLines { get; } = new GridLinesAppearance();
		public bool Visible { get; set; } = true;
		public AxisRangeType RangeType { get; set; }
		public double RangeMin { get; set; }
		public double RangeMax { get; set; }
		public AxisTickStyle TickmarkStyle { get; set; }
		public double TickmarkInterval { get; set; }
		public double TickmarkPercentage { get; set; } = 10;
		public int Extent { get; set; } = 30;
		public Color LineColor { get; set; } = Color.Black;
		public int LineThickness { get; set; } = 1;
		public bool Logarithmic { get; set; }
		public ScrollScaleAppearance ScrollScale { get; } = new ScrollScaleAppearance();
	}

	/// <summary>The part of the axis range shown: Scale is its fraction, Scroll where it starts (0..1).</summary>
	public class ScrollScaleAppearance
	{
		public double Scale { get; set; } = 1.0;
		public double Scroll { get; set; }
		public bool Visible { get; set; }
	}

	public class AxisItem : AxisAppearance
	{
		public AxisDataType DataType { get; set; }
		public AxisNumber OrientationType { get; set; }
		public SetLabelAxisType SetLabelAxisType { get; set; }
	}

	public class AxisCollection : KeyedList<AxisItem> { }

	public class AllAxesAppearance
	{
		public Color BackColor { get; set; }
		public PaintElement PE { get; set; }
		public AxisAppearance X { get; } = new AxisAppearance();
		public AxisAppearance X2 { get; } = new AxisAppearance { Visible = false };
		public AxisAppearance Y { get; } = new AxisAppearance();
		public AxisAppearance Y2 { get; } = new AxisAppearance { Visible = false };
		public AxisAppearance Z { get; } = new AxisAppearance { Visible = false };
		public AxisAppearance Z2 { get; } = new AxisAppearance { Visible = false };
	}

	public class BorderAppearance
	{
		public Color Color { get; set; }
		public int Thickness { get; set; } = 1;
		public int CornerRadius { get; set; }
	}

	public class ChartArea : KeyedSubObjectBase
	{
		public AxisCollection Axes { get; } = new AxisCollection();
		public PaintElement PE { get; set; }
		public PaintElement GridPE { get; set; }
		public Rectangle Bounds { get; set; } = new Rectangle(0, 0, 100, 100);
		public MeasureType BoundsMeasureType { get; set; }
		public BorderAppearance Border { get; } = new BorderAppearance();
	}

	public class ChartAreaCollection : KeyedList<ChartArea> { }

	public class ChartTypeAppearance { }

	public class ScatterChartAppearance : ChartTypeAppearance
	{
		public bool ConnectWithLines { get; set; }
		public SymbolIcon Icon { get; set; } = SymbolIcon.Circle;
		public SymbolIconSize IconSize { get; set; }
		public LineAppearance LineAppearance { get; } = new LineAppearance();
	}

	public class CandleChartAppearance : ChartTypeAppearance
	{
		public Color NegativeRangeColor { get; set; } = Color.Red;
		public Color PositiveRangeColor { get; set; } = Color.Green;
		public Color WickColor { get; set; } = Color.Black;
	}

	/// <summary>A layer: which series it draws on which axes, and how.</summary>
	public class ChartLayerAppearance : KeyedSubObjectBase
	{
		private string seriesList;
		public ChartLayerAppearance() { Series = new SeriesCollection(); ChartLayer = new ChartLayer(this); }
		internal UltraChart.UltraChartBase Chart { get; set; }
		public string AxisXKey { get; set; }
		public string AxisYKey { get; set; }
		public string AxisY2Key { get; set; }
		public string ChartAreaKey { get; set; }
		public ChartType ChartType { get; set; }
		public ChartTypeAppearance ChartTypeAppearance { get; set; }
		public LegendItemType LegendItem { get; set; }
		public bool Visible { get; set; } = true;
		public SeriesCollection Series { get; private set; }
		public ChartLayer ChartLayer { get; private set; }
		/// <summary>Keys of the chart's series this layer draws, separated by '|'.</summary>
		public string SeriesList
		{
			get { return string.Join("|", Series.Select(s => s.Key)); }
			set { seriesList = value; ResolveSeries(); }
		}
		internal void ResolveSeries()
		{
			if (Chart == null || string.IsNullOrEmpty(seriesList)) return;
			bool resolved = true; // else kept for EndInit, the designer adding the series after the layers
			foreach (var key in seriesList.Split('|'))
			{
				var s = Chart.CompositeChart.Series.FromKey(key);
				if (s != null && !Series.Contains(s)) Series.Add(s);
				resolved &= s != null;
			}
			if (resolved) seriesList = null;
		}
	}

	public class ChartLayerCollection : KeyedList<ChartLayerAppearance>
	{
		internal UltraChart.UltraChartBase Chart { get; set; }
		public override int Add(ChartLayerAppearance layer) { layer.Chart = Chart; layer.ResolveSeries(); return base.Add(layer); }
		protected override string KeyOf(ChartLayerAppearance item) { return item.Key; }
	}

	public class CompositeLegend
	{
		public BorderAppearance Border { get; } = new BorderAppearance();
		public Rectangle Bounds { get; set; }
		public MeasureType BoundsMeasureType { get; set; }
		public string ChartLayerList { get; set; }
		public PaintElement PE { get; set; }
	}

	public class SeriesCollection : KeyedList<ISeries>
	{
		protected override string KeyOf(ISeries item) { return item.Key; }
	}

	public class CompositeChartAppearance
	{
		internal CompositeChartAppearance(UltraChart.UltraChartBase chart) { ChartLayers = new ChartLayerCollection { Chart = chart }; Series = new SeriesCollection(); }
		public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
		public ChartLayerCollection ChartLayers { get; private set; }
		public List<CompositeLegend> Legends { get; } = new List<CompositeLegend>();
		public SeriesCollection Series { get; private set; }
	}

	public abstract class DataPointBase
	{
		public string Label { get; set; }
		public bool Empty { get; set; }
		public PaintElement PE { get; set; }
	}

	public class XYDataPoint : DataPointBase
	{
		public XYDataPoint() { }
		public XYDataPoint(double valueX, double valueY, string label, bool empty) { ValueX = valueX; ValueY = valueY; Label = label; Empty = empty; }
		public double ValueX { get; set; }
		public double ValueY { get; set; }
	}

	public class NumericDataPoint : DataPointBase
	{
		public double Value { get; set; }
	}

	public class CandleDataPoint : DataPointBase
	{
		public double Open { get; set; }
		public double Close { get; set; }
		public double High { get; set; }
		public double Low { get; set; }
		public double Volume { get; set; }
		public DateTime Date { get; set; }
	}

	public class DataPointCollection<T> : List<T> where T : DataPointBase { }

	public abstract class SeriesBase : ISeries
	{
		protected SeriesBase() { }
		protected SeriesBase(IChartComponent chart) { }
		public string Key { get; set; }
		public string Label { get; set; }
		public bool Visible { get; set; } = true;
		public PaintElementCollection PEs { get; } = new PaintElementCollection();
		public bool NoUpdate { get; private set; }
		public void SetNoUpdate(bool noUpdate) { NoUpdate = noUpdate; }
	}

	public class XYDataBinding { public string ValueXColumn { get; set; } public string ValueYColumn { get; set; } public string LabelColumn { get; set; } }
	public class NumericDataBinding { public string ValueColumn { get; set; } public string LabelColumn { get; set; } }
	public class CandleDataBinding
	{
		public string OpenColumn { get; set; }
		public string CloseColumn { get; set; }
		public string HighColumn { get; set; }
		public string LowColumn { get; set; }
		public string VolumeColumn { get; set; }
		public string DateColumn { get; set; }
	}

	public class XYSeries : SeriesBase
	{
		public XYSeries() { }
		public XYSeries(IChartComponent chart) : base(chart) { }
		public DataPointCollection<XYDataPoint> Points { get; } = new DataPointCollection<XYDataPoint>();
		public XYDataBinding Data { get; } = new XYDataBinding();
	}

	public class NumericSeries : SeriesBase
	{
		public NumericSeries() { }
		public NumericSeries(IChartComponent chart) : base(chart) { }
		public DataPointCollection<NumericDataPoint> Points { get; } = new DataPointCollection<NumericDataPoint>();
		public NumericDataBinding Data { get; } = new NumericDataBinding();
	}

	public class CandleSeries : SeriesBase
	{
		public CandleSeries() { }
		public CandleSeries(IChartComponent chart) : base(chart) { }
		public DataPointCollection<CandleDataPoint> Points { get; } = new DataPointCollection<CandleDataPoint>();
		public CandleDataBinding Data { get; } = new CandleDataBinding();
	}

	public class GradientEffect { }
	public class EffectsAppearance { public List<object> Effects { get; } = new List<object>(); }

	public class ColorModelAppearance
	{
		public byte AlphaLevel { get; set; }
		public Color ColorBegin { get; set; }
		public Color ColorEnd { get; set; }
		public ColorModels ModelStyle { get; set; }
	}

	public class Margins { public int Top { get; set; } public int Bottom { get; set; } public int Left { get; set; } public int Right { get; set; } }

	public class TitleAppearance
	{
		private string text;
		/// <summary>The chart redrawn when the text changes, as the code sets its titles after changing the data.</summary>
		internal Control Owner { get; set; }
		public string Text { get { return text; } set { text = value; if (Owner != null) Owner.Invalidate(); } }
		public Font Font { get; set; }
		public Color FontColor { get; set; } = Color.Black;
		public int Extent { get; set; } = 26;
		public StringAlignment HorizontalAlign { get; set; }
		public StringAlignment VerticalAlign { get; set; }
		public TextOrientation Orientation { get; set; }
		public bool Visible { get; set; }
		public bool ClipText { get; set; }
		public Margins Margins { get; } = new Margins();
	}

	public class TooltipsAppearance
	{
		public string FormatString { get; set; }
		public Color HighlightFillColor { get; set; }
		public Color HighlightOutlineColor { get; set; }
	}

	public class Location
	{
		public int Column { get; set; }
		public int Row { get; set; }
		public double LocationX { get; set; }
		public double LocationY { get; set; }
		public double ValueX { get; set; }
		public double ValueY { get; set; }
		public LocationType Type { get; set; }
	}

	public abstract class Annotation
	{
		public Location Location { get; } = new Location();
		public Location Offset { get; } = new Location();
		public LocationOffsetMode OffsetMode { get; set; }
	}

	public class LineAnnotation : Annotation
	{
		public Color Color { get; set; } = Color.Black;
		public LineStyle Style { get; } = new LineStyle();
	}

	public class AnnotationsAppearance
	{
		public List<Annotation> Annotations { get; } = new List<Annotation>();
		public bool Visible { get; set; } = true;
		public Annotation this[int index] { get { return Annotations[index]; } }
		public int Count { get { return Annotations.Count; } }
	}
}

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>The chart control: draws the XY series of its layers on its areas' axes.</summary>
	public class UltraChart : Infragistics.UltraChart.UltraChartBase { }

	/// <summary>A mouse tool run by the chart: CanStart on mouse down, then MouseMove until mouse up.</summary>
	public abstract class InteractionTool
	{
		protected InteractionTool(UltraChart ultraChart) { UltraChart = ultraChart; LastInput = new InputState(); }
		public UltraChart UltraChart { get; private set; }
		public InputState LastInput { get; private set; }
		public abstract bool CanStart();
		public virtual void Start() { }
		public virtual void MouseMove() { }
		public virtual void Stop() { }
		public Primitive HitTest(Point point) { return UltraChart.HitTest(point); }
	}

	public class InputState { public Point ViewPoint { get; internal set; } public MouseButtons Button { get; internal set; } }
}

namespace Infragistics.UltraChart
{
	using Infragistics.Win.UltraWinChart;

	public class UltraChartBase : Control, ISupportInitialize, IChartComponent
	{
		private readonly List<InteractionTool> tools = new List<InteractionTool>();
		private InteractionTool activeTool;

		public UltraChartBase()
		{
			CompositeChart = new CompositeChartAppearance(this);
			DoubleBuffered = true;
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.White;
			TitleTop.Owner = TitleLeft.Owner = TitleRight.Owner = this;
		}

		public ChartType ChartType { get; set; }
		public AllAxesAppearance Axis { get; } = new AllAxesAppearance();
		public CompositeChartAppearance CompositeChart { get; private set; }
		public SeriesCollection Series { get { return CompositeChart.Series; } }
		public ColorModelAppearance ColorModel { get; } = new ColorModelAppearance();
		public EffectsAppearance Effects { get; } = new EffectsAppearance();
		public TitleAppearance TitleTop { get; } = new TitleAppearance { Visible = true };
		public TitleAppearance TitleBottom { get; } = new TitleAppearance { Visible = true };
		public TitleAppearance TitleLeft { get; } = new TitleAppearance();
		public TitleAppearance TitleRight { get; } = new TitleAppearance();
		public TooltipsAppearance Tooltips { get; } = new TooltipsAppearance();
		public AnnotationsAppearance Annotations { get; } = new AnnotationsAppearance();
		public BorderAppearance Border { get; } = new BorderAppearance();

		public void AddMouseDownTool(InteractionTool tool) { tools.Add(tool); }
		public void InvalidateLayers() { Invalidate(); }

		public void BeginInit() { }
		public void EndInit() { foreach (var l in CompositeChart.ChartLayers) l.ResolveSeries(); Invalidate(); }

		private int TitleExtent(TitleAppearance t) { return t.Visible && !string.IsNullOrEmpty(t.Text) ? t.Extent : 0; }

		internal Rectangle PlotRectangle(ChartArea area)
		{
			var r = ClientRectangle;
			if (area != null && area.BoundsMeasureType == MeasureType.Percentage)
				r = new Rectangle(r.Width * area.Bounds.X / 100, r.Height * area.Bounds.Y / 100, r.Width * area.Bounds.Width / 100, r.Height * area.Bounds.Height / 100);
			else if (area != null && area.Bounds.Width > 0 && area.Bounds != new Rectangle(0, 0, 100, 100))
				r = area.Bounds;
			int left = TitleExtent(TitleLeft), right = TitleExtent(TitleRight), top = TitleExtent(TitleTop), bottom = TitleExtent(TitleBottom);
			int ax = 40, ay = 30;
			if (area != null)
			{
				var xs = area.Axes.Where(a => a.Visible && a.OrientationType == AxisNumber.X_Axis).ToList();
				var ys = area.Axes.Where(a => a.Visible && a.OrientationType == AxisNumber.Y_Axis).ToList();
				if (xs.Count > 0) ay = xs.Max(a => a.Extent);
				if (ys.Count > 0) ax = ys.Max(a => a.Extent);
			}
			return Rectangle.FromLTRB(r.Left + left + ax, r.Top + top + 5, Math.Max(r.Left + left + ax + 10, r.Right - right - 10), Math.Max(r.Top + top + 15, r.Bottom - bottom - ay));
		}

		/// <summary>The axis range: its custom range, else the span of the visible points drawn on it.</summary>
		internal Tuple<double, double> RangeOf(AxisItem axis)
		{
			var r = FullRangeOf(axis);
			double scale = axis.ScrollScale.Scale;
			if (scale <= 0 || scale >= 1) return r;
			double span = r.Item2 - r.Item1, low = r.Item1 + axis.ScrollScale.Scroll * (1 - scale) * span;
			return Tuple.Create(low, low + scale * span);
		}

		private Tuple<double, double> FullRangeOf(AxisItem axis)
		{
			if (axis.RangeType == AxisRangeType.Custom && axis.RangeMax != axis.RangeMin) return Tuple.Create(axis.RangeMin, axis.RangeMax);
			var values = new List<double>();
			foreach (var layer in CompositeChart.ChartLayers.Where(l => l.Visible))
			{
				bool isX = layer.AxisXKey == axis.Key, isY = layer.AxisYKey == axis.Key;
				if (!isX && !isY) continue;
				foreach (var s in layer.Series.OfType<XYSeries>().Where(s => s.Visible))
					foreach (var p in s.Points.Where(p => !p.Empty)) values.Add(isX ? p.ValueX : p.ValueY);
			}
			if (values.Count == 0) return Tuple.Create(0.0, 1.0);
			double min = Math.Min(0, values.Min()), max = values.Max();
			if (max <= min) max = min + 1;
			return Tuple.Create(min, max + (max - min) * 0.05);
		}

		private IEnumerable<Tuple<ChartLayerAppearance, XYSeries, XYDataPoint, PointF>> DrawnPoints()
		{
			foreach (var layer in CompositeChart.ChartLayers.Where(l => l.Visible))
			{
				var grid = layer.ChartLayer.Grid;
				if (!grid.ContainsKey("X") || !grid.ContainsKey("Y")) continue;
				var x = (IAdvanceAxis)grid["X"];
				var y = (IAdvanceAxis)grid["Y"];
				foreach (var s in layer.Series.OfType<XYSeries>().Where(s => s.Visible))
					foreach (var p in s.Points.Where(p => !p.Empty))
						yield return Tuple.Create(layer, s, p, new PointF((float)x.Map(p.ValueX), (float)y.Map(p.ValueY)));
			}
		}

		internal Primitive HitTest(Point point)
		{
			foreach (var t in DrawnPoints().Reverse()) // the point drawn last is on top
				if (Math.Abs(t.Item4.X - point.X) <= 6 && Math.Abs(t.Item4.Y - point.Y) <= 6) return new DataPoint(t.Item3);
			return null;
		}

		/// <summary>
		/// Only XY series on numeric axes and the NumericSeries of stacked column layers are drawn,
		/// with a fixed color cycle, and the chart's ChartType, ColorModel, grid lines, legends and
		/// annotations are not drawn; Infragistics UltraChart renders all of these.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (var font = new Font(Font.FontFamily, 8f))
			{
				foreach (var area in CompositeChart.ChartAreas)
				{
					var plot = PlotRectangle(area);
					g.DrawRectangle(Pens.Gray, plot);
					foreach (var axis in area.Axes.Where(a => a.Visible && a.Labels.Visible && a.DataType != AxisDataType.String))
					{
						var r = RangeOf(axis);
						for (int i = 0; i <= 5; i++)
						{
							double v = r.Item1 + (r.Item2 - r.Item1) * i / 5;
							string text = v.ToString("0.##");
							if (axis.OrientationType == AxisNumber.X_Axis)
								g.DrawString(text, font, Brushes.Black, plot.Left + plot.Width * i / 5f - 10, plot.Bottom + 2);
							else if (axis.OrientationType == AxisNumber.Y_Axis)
								g.DrawString(text, font, Brushes.Black, plot.Left - axis.Extent + 2, plot.Bottom - plot.Height * i / 5f - 6);
							else if (axis.OrientationType == AxisNumber.Y2_Axis)
								g.DrawString(text, font, Brushes.Black, plot.Right + 2, plot.Bottom - plot.Height * i / 5f - 6);
						}
					}
				}
				// TitleTop is drawn whenever it has text, even with Visible false, and always at
				// the top left; in Infragistics UltraChart a title with Visible false is not
				// shown.
				if (!string.IsNullOrEmpty(TitleTop.Text)) g.DrawString(TitleTop.Text, TitleTop.Font ?? font, Brushes.Black, 4, 4);
				if (!string.IsNullOrEmpty(TitleBottom.Text) && TitleBottom.Visible) g.DrawString(TitleBottom.Text, font, Brushes.Black, Width / 2f, Height - 16);
				if (!string.IsNullOrEmpty(TitleLeft.Text) && TitleLeft.Visible)
				{
					g.TranslateTransform(2, Height / 2f);
					g.RotateTransform(-90);
					g.DrawString(TitleLeft.Text, font, Brushes.Black, 0, 0);
					g.ResetTransform();
				}
				if (!string.IsNullOrEmpty(TitleRight.Text) && TitleRight.Visible) g.DrawString(TitleRight.Text, font, Brushes.Black, Width - 2 - g.MeasureString(TitleRight.Text, font).Width, 18);
			}
			DrawStackColumns(g);
			var colors = new[] { Color.Blue, Color.DarkRed, Color.DarkGreen, Color.DarkOrange, Color.Purple };
			int n = 0;
			foreach (var group in DrawnPoints().GroupBy(t => t.Item2))
			{
				var color = colors[n++ % colors.Length];
				var layer = group.First().Item1;
				var scatter = layer.ChartTypeAppearance as ScatterChartAppearance;
				var points = group.Select(t => t.Item4).ToArray();
				using (var pen = new Pen(color, 2))
				{
					if (scatter != null && scatter.ConnectWithLines && points.Length > 1) g.DrawLines(pen, points);
					if (scatter == null || scatter.Icon != SymbolIcon.None)
						foreach (var p in points) g.FillEllipse(new SolidBrush(color), p.X - 3, p.Y - 3, 6, 6);
				}
			}
		}

		/// <summary>The NumericSeries of stacked column layers, each as one column across the middle third of the plot, stacked from 0.</summary>
		private void DrawStackColumns(Graphics g)
		{
			foreach (var layer in CompositeChart.ChartLayers.Where(l => l.Visible && l.ChartType == ChartType.StackColumnChart))
			{
				var grid = layer.ChartLayer.Grid;
				if (!grid.ContainsKey("Y")) continue;
				var y = (IAdvanceAxis)grid["Y"];
				var plot = PlotRectangle(CompositeChart.ChartAreas.FromKey(layer.ChartAreaKey));
				foreach (var s in layer.Series.OfType<NumericSeries>().Where(s => s.Visible))
				{
					double up = 0, down = 0;
					for (int i = 0; i < s.Points.Count; i++)
					{
						double from = s.Points[i].Value > 0 ? up : down, to = from + s.Points[i].Value;
						if (s.Points[i].Empty || to == from) continue;
						if (to > from) up = to; else down = to;
						float top = (float)y.Map(Math.Max(from, to)), bottom = (float)y.Map(Math.Min(from, to));
						var pe = i < s.PEs.Count ? s.PEs[i] : new PaintElement { Fill = Color.Gray };
						using (var brush = new SolidBrush(Color.FromArgb(pe.FillOpacity, pe.Fill)))
						{
							g.SetClip(plot);
							g.FillRectangle(brush, plot.Left + plot.Width / 3f, Math.Min(top, bottom), plot.Width / 3f, Math.Abs(bottom - top));
							g.ResetClip();
						}
					}
				}
			}
		}

		protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(); }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			foreach (var tool in tools)
			{
				tool.LastInput.ViewPoint = e.Location;
				tool.LastInput.Button = e.Button;
				if (tool.CanStart()) { activeTool = tool; tool.Start(); Capture = true; break; }
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (activeTool == null) return;
			activeTool.LastInput.ViewPoint = e.Location;
			activeTool.MouseMove();
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (activeTool == null) return;
			activeTool.Stop();
			activeTool = null;
			Capture = false;
			Invalidate();
		}
	}
}
