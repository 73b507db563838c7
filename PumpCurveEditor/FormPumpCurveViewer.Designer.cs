namespace BriraRa.PumpCurveEditor
{
  partial class FormPumpCurveViewer
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPumpCurveViewer));
            Infragistics.UltraChart.Resources.Appearance.ChartArea chartArea1 = new Infragistics.UltraChart.Resources.Appearance.ChartArea();
            Infragistics.UltraChart.Resources.Appearance.AxisItem axisItem1 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
            Infragistics.UltraChart.Resources.Appearance.AxisItem axisItem2 = new Infragistics.UltraChart.Resources.Appearance.AxisItem();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance chartLayerAppearance1 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
            Infragistics.UltraChart.Resources.Appearance.ScatterChartAppearance scatterChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.ScatterChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance chartLayerAppearance2 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
            Infragistics.UltraChart.Resources.Appearance.ScatterChartAppearance scatterChartAppearance2 = new Infragistics.UltraChart.Resources.Appearance.ScatterChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance chartLayerAppearance3 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
            Infragistics.UltraChart.Resources.Appearance.ScatterChartAppearance scatterChartAppearance3 = new Infragistics.UltraChart.Resources.Appearance.ScatterChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance chartLayerAppearance4 = new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance();
            Infragistics.UltraChart.Resources.Appearance.CompositeLegend compositeLegend1 = new Infragistics.UltraChart.Resources.Appearance.CompositeLegend();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.XYSeries xySeries1 = new Infragistics.UltraChart.Resources.Appearance.XYSeries();
            Infragistics.UltraChart.Resources.Appearance.XYDataPoint xyDataPoint2 = new Infragistics.UltraChart.Resources.Appearance.XYDataPoint();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement5 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.XYSeries xySeries2 = new Infragistics.UltraChart.Resources.Appearance.XYSeries();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            this.ultraChartPumpCurve = new Infragistics.Win.UltraWinChart.UltraChart();
            ((System.ComponentModel.ISupportInitialize)(this.ultraChartPumpCurve)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraChartPumpCurve
            // 
            this.ultraChartPumpCurve.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.Composite;
            this.ultraChartPumpCurve.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement2.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement2.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.ultraChartPumpCurve.Axis.PE = paintElement2;
            this.ultraChartPumpCurve.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ultraChartPumpCurve.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ultraChartPumpCurve.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.ultraChartPumpCurve.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ultraChartPumpCurve.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ultraChartPumpCurve.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.X.MajorGridLines.Visible = true;
            this.ultraChartPumpCurve.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ultraChartPumpCurve.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.X.MinorGridLines.Visible = false;
            this.ultraChartPumpCurve.Axis.X.Visible = true;
            this.ultraChartPumpCurve.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.ultraChartPumpCurve.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ultraChartPumpCurve.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.ultraChartPumpCurve.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ultraChartPumpCurve.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.X2.Labels.Visible = false;
            this.ultraChartPumpCurve.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ultraChartPumpCurve.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.X2.MajorGridLines.Visible = true;
            this.ultraChartPumpCurve.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ultraChartPumpCurve.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.X2.MinorGridLines.Visible = false;
            this.ultraChartPumpCurve.Axis.X2.Visible = false;
            this.ultraChartPumpCurve.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ultraChartPumpCurve.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ultraChartPumpCurve.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ultraChartPumpCurve.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.ultraChartPumpCurve.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.ultraChartPumpCurve.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ultraChartPumpCurve.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ultraChartPumpCurve.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.Y.MajorGridLines.Visible = true;
            this.ultraChartPumpCurve.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ultraChartPumpCurve.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.Y.MinorGridLines.Visible = false;
            this.ultraChartPumpCurve.Axis.Y.Visible = true;
            this.ultraChartPumpCurve.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.ultraChartPumpCurve.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ultraChartPumpCurve.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.ultraChartPumpCurve.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ultraChartPumpCurve.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.Y2.Labels.Visible = false;
            this.ultraChartPumpCurve.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ultraChartPumpCurve.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.Y2.MajorGridLines.Visible = true;
            this.ultraChartPumpCurve.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ultraChartPumpCurve.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.Y2.MinorGridLines.Visible = false;
            this.ultraChartPumpCurve.Axis.Y2.Visible = false;
            this.ultraChartPumpCurve.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.Z.Labels.ItemFormatString = "";
            this.ultraChartPumpCurve.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ultraChartPumpCurve.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ultraChartPumpCurve.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ultraChartPumpCurve.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.Z.MajorGridLines.Visible = true;
            this.ultraChartPumpCurve.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ultraChartPumpCurve.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.Z.MinorGridLines.Visible = false;
            this.ultraChartPumpCurve.Axis.Z.Visible = false;
            this.ultraChartPumpCurve.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.Z2.Labels.ItemFormatString = "";
            this.ultraChartPumpCurve.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.ultraChartPumpCurve.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.ultraChartPumpCurve.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ultraChartPumpCurve.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.Axis.Z2.Labels.Visible = false;
            this.ultraChartPumpCurve.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.ultraChartPumpCurve.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.Z2.MajorGridLines.Visible = true;
            this.ultraChartPumpCurve.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.ultraChartPumpCurve.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.ultraChartPumpCurve.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.ultraChartPumpCurve.Axis.Z2.MinorGridLines.Visible = false;
            this.ultraChartPumpCurve.Axis.Z2.Visible = false;
            resources.ApplyResources(this.ultraChartPumpCurve, "ultraChartPumpCurve");
            this.ultraChartPumpCurve.ColorModel.AlphaLevel = ((byte)(150));
            this.ultraChartPumpCurve.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.ultraChartPumpCurve.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.ultraChartPumpCurve.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            axisItem1.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
            axisItem1.Extent = 30;
            axisItem1.Key = "axisFlow";
            axisItem1.Labels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            axisItem1.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
            axisItem1.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            axisItem1.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            axisItem1.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            axisItem1.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            axisItem1.Labels.VerticalAlign = System.Drawing.StringAlignment.Near;
            axisItem1.MajorGridLines.AlphaLevel = ((byte)(255));
            axisItem1.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            axisItem1.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            axisItem1.MajorGridLines.Visible = true;
            axisItem1.MinorGridLines.AlphaLevel = ((byte)(255));
            axisItem1.MinorGridLines.Color = System.Drawing.Color.LightGray;
            axisItem1.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            axisItem1.MinorGridLines.Visible = false;
            axisItem1.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.X_Axis;
            axisItem1.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.GroupBySeries;
            axisItem2.DataType = Infragistics.UltraChart.Shared.Styles.AxisDataType.Numeric;
            axisItem2.Extent = 50;
            axisItem2.Key = "axisHead";
            axisItem2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            axisItem2.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
            axisItem2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            axisItem2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            axisItem2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            axisItem2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            axisItem2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            axisItem2.MajorGridLines.AlphaLevel = ((byte)(255));
            axisItem2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            axisItem2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            axisItem2.MajorGridLines.Visible = true;
            axisItem2.MinorGridLines.AlphaLevel = ((byte)(255));
            axisItem2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            axisItem2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            axisItem2.MinorGridLines.Visible = false;
            axisItem2.OrientationType = Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis;
            axisItem2.SetLabelAxisType = Infragistics.UltraChart.Core.Layers.SetLabelAxisType.GroupBySeries;
            chartArea1.Axes.Add(axisItem1);
            chartArea1.Axes.Add(axisItem2);
            paintElement3.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            chartArea1.GridPE = paintElement3;
            chartArea1.Key = "areaMain";
            chartArea1.PE = paintElement1;
            this.ultraChartPumpCurve.CompositeChart.ChartAreas.Add(chartArea1);
            chartLayerAppearance1.AxisXKey = "axisFlow";
            chartLayerAppearance1.AxisYKey = "axisHead";
            chartLayerAppearance1.ChartAreaKey = "areaMain";
            chartLayerAppearance1.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.ScatterChart;
            scatterChartAppearance1.ConnectWithLines = true;
            scatterChartAppearance1.Icon = Infragistics.UltraChart.Shared.Styles.SymbolIcon.Circle;
            scatterChartAppearance1.LineAppearance.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dash;
            scatterChartAppearance1.LineAppearance.SplineTension = 0F;
            chartLayerAppearance1.ChartTypeAppearance = scatterChartAppearance1;
            chartLayerAppearance1.Key = "chartLayerEstimation";
            chartLayerAppearance1.SeriesList = "seriesForEstimation";
            chartLayerAppearance2.AxisXKey = "axisFlow";
            chartLayerAppearance2.AxisYKey = "axisHead";
            chartLayerAppearance2.ChartAreaKey = "areaMain";
            chartLayerAppearance2.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.ScatterChart;
            scatterChartAppearance2.ConnectWithLines = true;
            scatterChartAppearance2.Icon = Infragistics.UltraChart.Shared.Styles.SymbolIcon.Triangle;
            scatterChartAppearance2.IconSize = Infragistics.UltraChart.Shared.Styles.SymbolIconSize.Small;
            scatterChartAppearance2.LineAppearance.SplineTension = 0F;
            chartLayerAppearance2.ChartTypeAppearance = scatterChartAppearance2;
            chartLayerAppearance2.Key = "chartLayerPumpCurve";
            chartLayerAppearance3.AxisXKey = "axisFlow";
            chartLayerAppearance3.AxisYKey = "axisHead";
            chartLayerAppearance3.ChartAreaKey = "areaMain";
            chartLayerAppearance3.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.ScatterChart;
            scatterChartAppearance3.IconSize = Infragistics.UltraChart.Shared.Styles.SymbolIconSize.XXLarge;
            scatterChartAppearance3.LineAppearance.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            scatterChartAppearance3.LineAppearance.SplineTension = 0F;
            scatterChartAppearance3.LineAppearance.Thickness = 1;
            chartLayerAppearance3.ChartTypeAppearance = scatterChartAppearance3;
            chartLayerAppearance3.Key = "chartLayerUser";
            chartLayerAppearance4.AxisXKey = "axisFlow";
            chartLayerAppearance4.AxisYKey = "axisHead";
            chartLayerAppearance4.ChartAreaKey = "areaMain";
            chartLayerAppearance4.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.ScatterChart;
            chartLayerAppearance4.Key = "chartLayerScalebars";
            chartLayerAppearance4.SeriesList = "seriesForScalebars";
            this.ultraChartPumpCurve.CompositeChart.ChartLayers.AddRange(new Infragistics.UltraChart.Resources.Appearance.ChartLayerAppearance[] {
            chartLayerAppearance1,
            chartLayerAppearance2,
            chartLayerAppearance3,
            chartLayerAppearance4});
            compositeLegend1.Border.Color = System.Drawing.Color.Silver;
            compositeLegend1.Bounds = new System.Drawing.Rectangle(75, 5, 20, 20);
            compositeLegend1.BoundsMeasureType = Infragistics.UltraChart.Shared.Styles.MeasureType.Percentage;
            compositeLegend1.ChartLayerList = "chartLayerEstimation|chartLayerUser";
            paintElement4.Fill = System.Drawing.Color.WhiteSmoke;
            paintElement4.FillOpacity = ((byte)(128));
            compositeLegend1.PE = paintElement4;
            this.ultraChartPumpCurve.CompositeChart.Legends.Add(compositeLegend1);
            xySeries1.Data.ValueXColumn = null;
            xySeries1.Data.ValueYColumn = null;
            xySeries1.Key = "seriesForScalebars";
            xyDataPoint2.Empty = true;
            paintElement5.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            xyDataPoint2.PE = paintElement5;
            xySeries1.Points.Add(xyDataPoint2);
            xySeries2.Data.ValueXColumn = null;
            xySeries2.Data.ValueYColumn = null;
            xySeries2.Key = "seriesForEstimation";
            xySeries2.Visible = false;
            this.ultraChartPumpCurve.CompositeChart.Series.AddRange(new Infragistics.UltraChart.Data.Series.ISeries[] {
            xySeries1,
            xySeries2});
            this.ultraChartPumpCurve.Effects.Effects.Add(gradientEffect1);
            this.ultraChartPumpCurve.Name = "ultraChartPumpCurve";
            this.ultraChartPumpCurve.TitleBottom.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.TitleBottom.Text = resources.GetString("resource.Text");
            this.ultraChartPumpCurve.TitleLeft.Extent = 40;
            this.ultraChartPumpCurve.TitleLeft.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.ultraChartPumpCurve.TitleLeft.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.ultraChartPumpCurve.TitleLeft.Text = resources.GetString("resource.Text1");
            this.ultraChartPumpCurve.TitleLeft.VerticalAlign = System.Drawing.StringAlignment.Near;
            this.ultraChartPumpCurve.TitleLeft.Visible = true;
            this.ultraChartPumpCurve.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.ultraChartPumpCurve.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraChartPumpCurve);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormPumpCurveViewer";
            this.Opacity = 0.7D;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormPumpCurveViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraChartPumpCurve)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion

    private Infragistics.Win.UltraWinChart.UltraChart ultraChartPumpCurve;
  }
}
