using System;
using System.Data;
using System.Drawing;
using System.Collections;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Core.Events;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// This is the layer for drawing the line
	/// </summary>
	public class LineLayer : ChartLayer, IMultiEmptyStyles
	{
		private delegate string getLayerID();

		/// <summary>
		/// Holds the spline tension used during rendering.
		/// </summary>
		protected float splineTension;

		/// <summary>
		/// Holds the layer id method delegate
		/// </summary>
		private getLayerID goGetLayerID;

		private ArrayList _EmptyStylesUsed = new ArrayList();

		/// <summary>
		/// Returns a list of EmptyStyles used during the rendering of the line layers.
		/// </summary>
		internal ArrayList EmptyStylesUsed
		{
			get
			{
				return _EmptyStylesUsed;
			}
		}

		/// <summary>
		/// Returns a list of EmptyStyles used during the rendering of the line layers.
		/// </summary>
		ArrayList IMultiEmptyStyles.EmptyStylesUsed
		{
			get
			{
				return this.EmptyStylesUsed;
			}
		}

		/// <summary>
		/// Base classes should override this method to provide primitive
		/// interpolation services to the ultrachart core
		/// </summary>
		/// <param name="primitives">The Primitive Collection that the Interpolate Event applies to.</param>
		/// <param name="type">The Type of value to expect from the GetValue method of the InterpolateValuesEventArgs for any given row and column.</param>
		/// <param name="arrayWidth">For interpolations of Arrays such as object[] the width will tell the interpolation method what size object[] to expect from the GetValue method.  Normally this would be 2 (two columns and x val and a y val)</param>
		/// <returns></returns>
		protected internal override InterpolateValuesEventArgs InterpolateValues(PrimitiveCollection primitives, System.Type type, int arrayWidth)
		{
			if ( type == typeof (object[]))
				return ChartLayer.InterpolateNumericTimeValues(primitives, type, this);
			return base.InterpolateValues (primitives, type, arrayWidth);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">The IChartComponent that provides appearance and data.</param>
		/// <param name="core">The ChartCore class that holds the Environment.</param>
		public LineLayer(IChartComponent component, ChartCore core) : base (component, core)
		{
			goGetLayerID = new getLayerID(this.getLayerStandardID);

			if (core != null)
			{
				if (core.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnLineChart
					|| core.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ScatterLineChart)
					goGetLayerID = new getLayerID(this.getLayerHybridID);
			}
		}

		/// <summary>
		/// Returns a string from the resources that explains why the data is invalid for this particular layer. 
		/// </summary>
		/// <returns></returns>
		public override string GetDataInvalidMessage()
		{
			if (Stacked)
			{

				double dataMin = ChartData.GetDataMin();
				double dataMax = ChartData.GetDataMax();

				// dataMin and dataMax are neither both non-negative nor both non-positive
				if (!(dataMin >= 0 && dataMax >= 0) && !(dataMin <= 0 && dataMax <= 0))
					return SR.GetString("SR_1073"); //"Data for StackLine chart can not include both negative and positive values."
			}
			// if we are dealing with numeric time series they must provide a datetime object that is convertible.
			Infragistics.UltraChart.Data.Series.SeriesCollection sc = ChartData as Infragistics.UltraChart.Data.Series.SeriesCollection;

			if (sc != null)
			{
				bool passedSeriesValidation = false;
				foreach(ISeries item in sc)
				{
					passedSeriesValidation |= item is NumericTimeSeries;
				}

				if (!passedSeriesValidation)
					return Infragistics.UltraChart.Resources.SR.GetString("SR_20071_1");
			}

			return SR.GetString("SR_1014");//"Data for line chart must be numeric or convertable to numeric."
		}

		private string getLayerStandardID()
		{	
			return base.LayerID;
		}

		private string getLayerHybridID()
		{
			return ((int)3).ToString("D2");
		}

		/// <summary>
		/// Essentially the same as the getLayerID method, only this is for hybrid charts.
		/// </summary>
		public override string LayerID
		{
			get
			{
				return goGetLayerID();
			}
			set
			{
				base.LayerID = value;
			}
		}

		/// <summary>
		/// Returns the appearance objects for this specific type of chart
		/// </summary>
		/// <returns></returns>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance app = base.GetAppearance ();

			if (app != null)
				return app;

			// if the chart itself is an line chart
			if (this.Core.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.LineChart 
				|| this.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.StackLineChart)

				// Get the line chart appearance from the control
				return component.GetChartAppearance(Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Line);
			if (this.Core.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ScatterLineChart)
				return ((ScatterLineAppearance)component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).Line;

			return ((ColumnLineChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).Line;
		}

		/// <summary>
		/// The FillSceneGraph overload for LineLayer
		/// </summary>
		/// <param name="scene">This is the existing SceneGraph to add primitives.</param>
		public override void FillSceneGraph( SceneGraph scene )
		{
			// Call the parents fill scene method to set the grid and allow for
			// any appearance configuration.
			base.FillSceneGraph(scene);

			// Get the appearance as a line chart appearance.
			LineChartAppearance app = (LineChartAppearance)this.GetAppearance();
			bool usingHybrisChartType = this.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ScatterLineChart
				|| this.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnLineChart;
			
			
			// Get the x and y axis for mapping.
			IAdvanceAxis x = (IAdvanceAxis)(usingHybrisChartType ? Grid["X2"] : Grid["X"]);
			IAdvanceAxis y = (IAdvanceAxis)(usingHybrisChartType ? Grid["Y2"] : Grid["Y"]);

			// Reset list empty list style.
			this.EmptyStylesUsed.Clear();

			// Be sure that both axis are of an advance axis type.
			if ( x == null || y == null )
				return;

			// Assign the nullhandling type.
			this.NullHandling = app.NullHandling;
			
			// If we are stacked get the stack style to draw the lines in.
			if ( app != null && this.Stacked )
			{
				// Get the front line style from the lines stack appearance.
				StackAppearance stackApp;
				stackApp = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Stack) as StackAppearance;

				// Make sure the chart has a stack parameter
				if(stackApp != null)
				{
					// Set the line caps
					Infragistics.UltraChart.Shared.Styles.LineStyle ls;
					ls = new Infragistics.UltraChart.Shared.Styles.LineStyle(app.StartStyle, app.EndStyle,  app.DrawStyle);
					ls.MidPointAnchors = app.MidPointAnchors;

					// This function is generic for all stack type charts
					AreaLayer.FillSceneGraphStacked( this, stackApp.StackStyle, app.NullHandling, y, x, this.splineTension, scene, app.Thickness, ls );

					// Bail out of this function because we are done stacking the chart.
					return;
				}
			}
			
			// Get the number of rows.
			int rowCount = data.GetRowCount();

			// Get the number of columns.
			int colCount = data.GetColumnCount();
			
			// Determine the baseline of the chart
			// Get the max from the y axis
			double ymax = (double)y.Maximum;
			// Get the min from the y axis
			double ymin = (double)y.Minimum;

			// Determine the baseline of the chart
			double baseLine = 0;
			if ( ymax >= 0 && ymin >= 0 )	baseLine = ymin;
			else if ( ymax <= 0 && ymin <= 0 )	baseLine = ymax;
			else if ( ymax >= 0 && ymin <= 0 ) baseLine = 0;

			// Map the base line to the y axis
			baseLine = y.Map( baseLine );

			// create a new primitive collection for the line
			PrimitiveCollection lineUnderConstruction = new PrimitiveCollection();

			// pop off the SeriesCollection if present;
			SeriesCollection sc = ChartData as SeriesCollection;

			// Get the data point appearance
			DataAppearance dapp = (DataAppearance)this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Data );

			// save off the grid
			Rectangle clipRectangle = this.ChartCore.GridLayerBounds;
			clipRectangle = this.ChartCore.CorrectChartLayerBounds(clipRectangle);

			// This is the loop that goes through all the rows
			for( int i = 0; i < rowCount; i++ )
			{
				// To get the number of columns
				IProvideDataPoints currentDataPoints = null;
				ISeries currentSeries = null;
				if (sc != null && sc.Count > i )
				{
					currentSeries = sc[i];
					if ( currentSeries != null )
						currentDataPoints = currentSeries.GetPoints();
				}
				if ( currentDataPoints != null && x is TimeAxis )
					colCount = currentDataPoints.Count;

				// clear the poly line of any last set of points
				lineUnderConstruction.Clear();

				// initialize the number of interpolated points in the line
				bool isAnyNullPoints = false;

				// This is the loop that goes through columns
				for( int j = 0; j < colCount; ++j)
				{
					// data is in row,column form.  These arrays get the current value of the 
					// current point within the dataset and also keep track of the columnnumbers
					this.Core.Environment["DATA_COLUMN"] = j;
					this.Core.Environment["DATA_ROW"] = i;
					
					NumericDataPoint currentPoint = null;
					NumericTimeDataPoint timePoint = null;
					if ( currentDataPoints != null )
					{
						currentPoint = currentDataPoints[j] as NumericDataPoint;
						timePoint = currentDataPoints[j] as NumericTimeDataPoint;
						if ( x is TimeAxis && timePoint == null )
							continue;
					}

					// If the current point is not defined then we are either doing the simple format.  To
					// interpret this simple format we can assume that we are dealing with something other then the
					// 1 to 1 timeline and numeric value because we do not have a EntityX and EntityValue.
					if ( currentPoint == null && timePoint == null )
					{
						// For chart data that is not yet time support we will do
						// an on demand construction of a one to one data point to preservere
						// backward compatibility.
						if( app.TreatDateTimeAsString == false )
						{
							timePoint = new NumericTimeDataPoint();
							timePoint.Label = ChartData.GetColumnLabel(j) as string;
							timePoint.TimeValue = Infragistics.UltraChart.Data.Util.DateTimeFromObject(ChartData.GetColumnLabel(j));
							
							// The timeValue conversion might have been solved without the object being a DateTime type.
							// This is because the datetime might be a timespan of the january 0 1900 or some string which
							// can be convertable using the DateTime class.
							if ( timePoint.TimeValue == DateTime.MinValue )
								continue;

							// Holds the converted result
							double test = Double.NaN;
							
							// We are going to try to use a numeric value from the datasource.  This
							// may be any object returned from the first object in the ValueList
							// for the chart
							object chartData = ChartData.GetObjectValue(i,j);
							
							// Evaluate the recovered value from the datasource.
							if ( chartData is double )
								timePoint.NumericValue = test = (double)chartData;
							else if ( chartData != null && Double.TryParse(chartData.ToString(), System.Globalization.NumberStyles.Any, null, out test ))
								timePoint.NumericValue = test;
							else
								timePoint.NumericValue = Double.NaN;
							
							// final assessment on the data for the datapoint
							timePoint.Empty = timePoint.TimeValue == DateTime.MinValue || double.IsNaN(timePoint.NumericValue);
							
						}
						else
						{
							currentPoint = new NumericDataPoint();
							currentPoint.Label = ChartData.GetColumnLabel(j) as string;

							// If the data is empty set the empty flag, we don't need to worry about null handling at this point.
							currentPoint.Empty = ChartData.GetObjectValue(i,j) == null;

							// Don't get the value if the data is empty.  This is because 
							// chartdata can throw and exception if the data is empty.
							if ( currentPoint.Empty == false )
								currentPoint.Value = ChartData.GetValue(i,j);

						}
					}
							
					// create a generic data point container for the NumericDataPoint.
					IDataPoint item = null;
					if ( timePoint != null )
						item = timePoint;
					else
						item = currentPoint;

					// If the data is empty hanlde it accordingly
					if ( item.Empty )
					{
						switch( this.NullHandling )
						{
							case Shared.Styles.NullHandling.DontPlot:
								// This method will also reset the line under construction
								RenderPointsToScene(app, scene, lineUnderConstruction,i, (int)baseLine, currentSeries); 
								continue;
							case Shared.Styles.NullHandling.Zero:
								EmptyValues = true;
								if ( currentPoint != null )
									currentPoint.Value = 0;
								if ( timePoint != null )
									timePoint.NumericValue = 0;
								break;
							case Shared.Styles.NullHandling.InterpolateSimple:							
							case Shared.Styles.NullHandling.InterpolateCustom:
								EmptyValues = isAnyNullPoints = true;
								break;
						}
					}

					// create a new primitive.
					DataPoint b1 = new DataPoint();

					// Assign the point member to the coordinates on the grid.
					if ( item.Empty )
					{
						// Set the line to empty because if empty values occurred then
						// we must handle them in the future, by having the line to empty it
						// we can know why the line values are empty later on.
						b1.Empty = true;

						// Determine the new value for the point so that we are always consistent
						// with the behavior set by the NullHandling property which may have changed
						// the value to be zero.
						if (this.NullHandling == Shared.Styles.NullHandling.Zero)
						{
							object mapx, mapy;
							if (timePoint != null)
							{
								if ( x is TimeAxis)
									mapx = timePoint.TimeValue;
								else
									mapx = j;
								mapy = timePoint.NumericValue;
							}
							else
							{
								mapx = j;
								mapy = currentPoint.Value;
							}
							b1.point.X = (int)x.Map(mapx);
							b1.point.Y = (int)y.Map(mapy);

							// Assign the the datapoint value to that of the data value.
							if (timePoint != null)
								b1.Value = timePoint.NumericValue;
							else
								b1.Value = currentPoint.Value;
						}
						else
						{
							b1.point = Point.Empty;
						    b1.Value = null;
						}

						// Set the line point to not have hit test, tooltip or skin because it
						// will be considered a skip.
						b1.Caps = Primitives.PCaps.Skin;
					}
					else
					{
						// Assign the x and y data points
						object dataX, dataY;
						if (timePoint != null)
						{
							if ( x is TimeAxis )
								dataX = timePoint.TimeValue;
							else
								dataX = j;
							dataY = timePoint.NumericValue;
						}
						else
						{
							dataX = j;
							dataY = currentPoint.Value;
						}
						
						b1.point.X = (int)x.Map(dataX);
						b1.point.Y = (int)y.Map(dataY);

						// Assign the the datapoint value to that of the data value.
						if (timePoint != null)
							b1.Value = timePoint.NumericValue;
						else
							b1.Value = currentPoint.Value;
							
						// Set the caps to HitTest, Skin, and Tooltip so that the skinner method
						// will be called, the hit test method will include it, and the tooltip
						// method will include the line.
						b1.Caps = Primitives.PCaps.HitTest | Primitives.PCaps.Skin | Primitives.PCaps.Tooltip; 
					}
					
					// Other Primitive basic initializations.
					b1.Row = i;
					b1.Column = j;
					b1.Chart = this.ChartCore.ChartType;
					b1.Layer = this;
					b1.DataPoint = item;
					b1.Series = currentSeries;
					
					// Add the line to the list of points.
					double chartDataValue;
					if (timePoint != null)
						chartDataValue = timePoint.NumericValue;
					else
						chartDataValue = currentPoint.Value;

					if ( dapp.UseMinMax == false || (!(chartDataValue < dapp.MinValue) && !(chartDataValue > dapp.MaxValue)))
						lineUnderConstruction.Add(b1);

					// Check for Text items that fall within this point
					GraphicsContext context3 = new GraphicsContext();
					context3.SetClipBounds( new Rectangle(this.ChartCore.GridLayerBounds.X,
						0,
						this.ChartCore.GridLayerBounds.Width + this.ChartCore.GridLayerBounds.X,
						this.ChartCore.GridLayerBounds.Height + this.ChartCore.GridLayerBounds.Y ) );

					scene.Add( context3 );
					for ( int chartTextIndex = 0; chartTextIndex < app.ChartText.Count; chartTextIndex++)
					{
						if ( app.ChartText[chartTextIndex].Match(i,j) && app.ChartText[chartTextIndex].Visible &&
							y.ItemVisible(b1.Value))
							putText( b1, scene, app.ChartText[chartTextIndex] );
					}

					// re-clip the data for the components
					GraphicsContext context4 = new GraphicsContext();
					context4.SetClipBounds( clipRectangle );
					scene.Add( context4 );

				// end of columns loop
				} 
			
				// If there are any empty points in the line, interpolate the line
				if (isAnyNullPoints)
				{
					if ( x is TimeAxis)
						lineUnderConstruction = InterpolatePrimitives(lineUnderConstruction, typeof(object[]), 2);
					else
						lineUnderConstruction = InterpolatePrimitives(lineUnderConstruction, typeof(double));
				}

				if ( lineUnderConstruction.Count == 1 )
				{
					// This is here to support single data points on a line chart.
					// It will draw a section line from the point to (maxX, Y) such that the screen sees it
					// as a 2 data point point.
					DataPoint copy = (DataPoint)lineUnderConstruction[0];

					DataPoint extension = new DataPoint();
					extension.point.X = (int)x.MapMaximum;
					extension.point.Y = copy.point.Y;
					extension.Row = copy.Row;
					extension.Column = copy.Column;
					extension.Caps = copy.Caps;
					extension.Chart = copy.Chart;
					extension.Layer = copy.Layer;
					extension.Value = copy.Value;
					extension.DataPoint = copy.DataPoint;

					lineUnderConstruction.Add(extension);
				}

				// This method will render and reset the line under construction
				RenderPointsToScene(app, scene, lineUnderConstruction,i, (int)baseLine, currentSeries);
			}
			
			// Revert back the clip to the chart original size.
			GraphicsContext ctx = new GraphicsContext();
			ctx.ResetClip();
			scene.Add( ctx );
		}

		private PaintElement GetPE(
			int row, 
			LineChartAppearance lineApp, 
			Primitives.Primitive line, 
			IDataPoint point, 
			ISeries series )
		{
			PaintElement pe;

			pe = base.GetPE(line,point,series, true).Clone();

			if ( lineApp.LineAppearances != null && lineApp.LineAppearances.Count > 0 )
				pe.StrokeWidth = lineApp.LineAppearances[row % lineApp.LineAppearances.Count].Thickness;
			else
				pe.StrokeWidth = lineApp.Thickness;

			return pe;

		}


		private Shared.Styles.LineStyle GetLineStyle (LineChartAppearance lineApp)
		{
			Shared.Styles.LineStyle ls;
			ls = new Shared.Styles.LineStyle(lineApp.StartStyle, lineApp.EndStyle,  lineApp.DrawStyle);
			ls.MidPointAnchors = lineApp.MidPointAnchors;

			return ls;
		}

		internal static void ApplyCurrentLineStyle(LineAppearance currentLineApp, Primitive prim, IList scene)
		{
			DataPoint[] dpoints = null;
			Polyline line = prim as Polyline;
			Polygon poly = prim as Polygon;

			if ( line != null )
			{
				line.splineTension = currentLineApp.SplineTension;
				dpoints = line.points;
			}
			else if ( poly != null )
			{
				poly.splineTension = currentLineApp.SplineTension;
				dpoints = poly.DataPoints;
			}
			else
				return;


			if ( !( prim.Layer is AreaLayer ) || line == null )
			{
				PointSet set;
				if ( currentLineApp.IconAppearance.Icon == Shared.Styles.SymbolIcon.Character )
					set = new PointSet( dpoints, 
						currentLineApp.IconAppearance.CharacterFont,
						currentLineApp.IconAppearance.Character );
				else
				{
					Shared.Styles.SymbolIcon icon;
					Shared.Styles.SymbolIconSize iconSize;
					if ( currentLineApp.IconAppearance.Icon == Shared.Styles.SymbolIcon.Random )
						icon = (Shared.Styles.SymbolIcon)ChartCore.RANDOM.Next(2,8);
					else
						icon = currentLineApp.IconAppearance.Icon;

					if ( currentLineApp.IconAppearance.IconSize == Shared.Styles.SymbolIconSize.Auto )
					{
						if ( prim.Series != null )
						{
							int pointsInSeries = prim.Series.GetPoints().Count;
							if ( pointsInSeries < 6 )
								iconSize = Shared.Styles.SymbolIconSize.Large;
							else if ( pointsInSeries < 11) 
								iconSize = Shared.Styles.SymbolIconSize.Medium;
							else
								iconSize = Shared.Styles.SymbolIconSize.Small;
						}
						else
							iconSize = Shared.Styles.SymbolIconSize.Medium;
					}
					else
						iconSize = currentLineApp.IconAppearance.IconSize;

					set = new PointSet( dpoints, icon, iconSize );
				}

				if ( currentLineApp.IconAppearance.PE != null && 
					currentLineApp.IconAppearance.PE.ElementType != Shared.Styles.PEElementType.None )
					set.PE = currentLineApp.IconAppearance.PE;
				else
					set.PE = prim.PE;

				scene.Add(set);
			}
		}

		/// <summary>
		/// Derived classes can overload this to provide different types of line drawing.
		/// </summary>
		/// <param name="line">Line to add to the scene.</param>
		/// <param name="row">Row the poly line is from.</param>
		/// <param name="empty">If the Polyline contains any empty points this parameter should be set to true.</param>
		/// <param name="scene">Scene to add the poly line to.</param>
		protected virtual void AddLineToScene( Polyline line, int row, bool empty, SceneGraph scene )
		{
			AddLineToScene( line, row, empty, scene, null );
		}

		/// <summary>
		/// Derived classes can overload this to provide different types of line drawing.
		/// </summary>
		/// <param name="line">Line to add to the scene.</param>
		/// <param name="row">Row the poly line is from.</param>
		/// <param name="empty">If the Polyline contains any empty points this parameter should be set to true.</param>
		/// <param name="scene">Scene to add the poly line to.</param>
		/// <param name="series">The series which contains the dataPoints used to bulid the line.</param>
		protected virtual void AddLineToScene( Polyline line, int row, bool empty, SceneGraph scene, ISeries series )
		{
			// Get the appearance to determine which appearance to use when drawing the Polyline.
			LineChartAppearance app = this.GetAppearance() as LineChartAppearance;

			// set the row to be clickable and draggable
			line.Column = line.Row = row;
			
			if ( empty )
			{
				// Get the appearance for the empty points, determine which appearance.
				EmptyAppearance eapp;

				if ( app.EmptyStyles.Count > 0 )
				{
					eapp = app.EmptyStyles[row % app.EmptyStyles.Count];

					// if the empty style is being used for pe or for point then
					// add it to the list of current styles used
					if (!this.EmptyStylesUsed.Contains(eapp) && (eapp.EnablePE || eapp.EnablePoint))
						this.EmptyStylesUsed.Add(eapp);				
				}
				else
					eapp = this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Empty ) 
						as EmptyAppearance;

				// Get the paint element for the appearance.
				if ( eapp.EnablePE )
					line.PE = eapp.PE.Clone();
				else
					line.PE = GetPE(row,app,line, line.DataPoint, series);

				// set the line style, this function will let derived classes override the behavior
				// of the line drawing.
				if ( eapp.EnableLineStyle )
					line.lineStyle = eapp.LineStyle.Clone();
				else if ( app.LineAppearances.Count > 0 )
					line.lineStyle = app.LineAppearances[row % app.LineAppearances.Count].LineStyle;
				else
					line.lineStyle = GetLineStyle( app );

				if ( app.LineAppearances.Count > 0 )
					ApplyCurrentLineStyle(app.LineAppearances[row % app.LineAppearances.Count],line, scene);
				else if ( app is SplineChartAppearance )
					line.splineTension = ((SplineChartAppearance)app).SplineTension;



				// If there is a need to represent the separte points
				// then create a pointSet for it.
				ArrayList pointSet = new ArrayList();
				for(int i = 0; i < line.points.Length; i++)
				{
					if ( line.points[i] != null && line.points[i].Empty )
					{
						DataPoint tinyCopy = new DataPoint(line.points[i].point);
						pointSet.Add(tinyCopy);
					}
				}

				// create the point set and add it to the scene.
				if ( eapp.EnablePoint )
				{
					// Add the pointset
					DataPoint[] emptyPoints = new DataPoint[pointSet.Count];
					pointSet.CopyTo(emptyPoints);
					Primitives.PointSet points =  eapp.GetPointSet(emptyPoints);
					scene.Add( points );
				}
			}
			else
			{
				line.PE = GetPE(row,app,line, line.DataPoint, series);

				if ( app.LineAppearances.Count > 0 )
				{
					LineAppearance currentLineApp = app.LineAppearances[row % app.LineAppearances.Count];

					// set and apply 
					line.lineStyle = currentLineApp.LineStyle;
					ApplyCurrentLineStyle(currentLineApp,line, scene);
				}
				else
				{
					line.lineStyle = GetLineStyle( app );
					line.splineTension = this.splineTension;
				}
			}
				
			
			// Set the caps to Skin and HitTest so that the polyline can be filled.
			line.Caps = Primitives.PCaps.HitTest | Primitives.PCaps.Skin | Primitives.PCaps.Tooltip;
			line.Chart = Shared.Styles.ChartType.LineChart;
			line.Path = this.Path;
			line.Chart = this.ChartCore.ChartType;
			line.Layer = this;
							
			line.HighLightLine = app.HighLightLines;

			// Add the line to the list of primitives.
			scene.Add(line);
		}

		/// <summary>
		/// This method deals with rendering the line primtiives into the scene graph.
		/// </summary>
		/// <param name="lineApp"></param>
		/// <param name="scene"></param>
		/// <param name="pointsForLineUnderConstruction"></param>
		/// <param name="row"></param>
		/// <param name="baseLineDataMapped"></param>
		protected virtual void RenderPointsToScene(LineChartAppearance lineApp, 
			SceneGraph scene, 
			PrimitiveCollection pointsForLineUnderConstruction, 
			int row, 
			int baseLineDataMapped )
		{
			RenderPointsToScene( lineApp, 
				scene, 
				pointsForLineUnderConstruction, 
				row, 
				baseLineDataMapped, 
				null );
		}


		/// <summary>
		/// This method deals with rendering the line primtiives into the scene graph.
		/// </summary>
		/// <param name="lineApp"></param>
		/// <param name="scene"></param>
		/// <param name="pointsForLineUnderConstruction"></param>
		/// <param name="row"></param>
		/// <param name="baseLineDataMapped"></param>
		/// <param name="series">The series which contains the datapoints for rendering the line.</param>
		protected virtual void RenderPointsToScene(LineChartAppearance lineApp, 
			SceneGraph scene, 
			PrimitiveCollection pointsForLineUnderConstruction, 
			int row, 
			int baseLineDataMapped,
			ISeries series)
		{
			// Add the item to the scene graph.  It is extremely important
			// that if the line is all null that it is nor entered into the 
			// scene graph because this will produce a null reference.
			if ( pointsForLineUnderConstruction.Count > 0 )
			{
				// Get the first data point of the series.
				IDataPoint iDataPoint = null;

				if ( series != null )
				{
					IProvideDataPoints idp = series.GetPoints();
					if ( idp != null && idp.Count > 0 )
						iDataPoint = idp[0];
				}

				// convert the primitiveCollection into an array format 
				DataPoint[] dps = ((DataPoint[])pointsForLineUnderConstruction.ToArray(typeof(DataPoint)));
				bool usingHybrisChartType = this.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ScatterLineChart
					|| this.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnLineChart;
				IAdvanceAxis x = (IAdvanceAxis)(usingHybrisChartType ? Grid["X2"] : Grid["X"]);

				bool useViewLess = this is SplineLayer;

				PointsVisibilityFilter filter = new PointsVisibilityFilter(dps, x, useViewLess);

				dps = filter.GetVisiblePoints();

				// Line Appearance
				Shared.Styles.LineStyle ls, lsEmpty;

				ls = new Shared.Styles.LineStyle(lineApp.StartStyle, lineApp.EndStyle,  lineApp.DrawStyle);
				ls.MidPointAnchors = lineApp.MidPointAnchors;
					
				// Split the points into consecutive sets of empty and non-empty points,
				// each set is rendered as its own line.  Empty sets are joined to the
				// neighbouring non-empty points so that the line stays connected.
				int lineSetIndex = 0;
				int setCount = 0;
				ArrayList lineSets = new ArrayList();
				while(lineSetIndex < dps.Length)
				{
					// Use this polyline as the starting point for polyline array elements
					PrimitiveCollection points = new PrimitiveCollection();
					lineSets.Add(points);

					// Get the current line set empty value
					bool currentEmpty = dps[lineSetIndex].Empty;
					bool lineSetBreak = false;
					while(!lineSetBreak)
					{

						lineSetBreak = lineSetIndex == dps.Length - 1 || 
							dps[lineSetIndex].Empty != dps[lineSetIndex+1].Empty;

						points.Add(dps[lineSetIndex]);

						lineSetIndex++;
					}

					int correctVisibilityIndexForLayer;

					if ( currentEmpty )
					{
						// This can only occur if we are not the same series
						// back some
						if (setCount > 0 )
						{
							correctVisibilityIndexForLayer = pointsForLineUnderConstruction.IndexOf(points[0]) - 1;
							correctVisibilityIndexForLayer = correctVisibilityIndexForLayer - filter.StartIndex;

							points.Insert(0, dps[correctVisibilityIndexForLayer]);
						}
						
						if ( lineSetIndex < dps.Length )
							points.Add( dps[lineSetIndex] );
					}

					DataPoint[] lineSetArray = new DataPoint[points.Count];
					points.CopyTo(lineSetArray);

					// Can not add a Polyline to the screen with one point.
					if ( points.Count != 1 )
					{

						// Create a polyline object and give it the data points and line apperance.
						Polyline pl = new Polyline(lineSetArray);

						// incorporate this change so that the line has access the series which we used to build it.
						pl.Series = series;
						pl.DataPoint = iDataPoint;

						// Now call the overloadable method to add the line to the scene.
						this.AddLineToScene(pl, row, currentEmpty, scene, series);
					}

					setCount++;

				}

				

				// Clear the collection
				pointsForLineUnderConstruction.Clear();
						
				
			}
		}

		/// <summary>
		/// Overload the putText method to return an item index based on the array of points.
		/// Structure of array will be:
		/// row,column,row,column,row,column
		/// </summary>
		/// <param name="b1"> </param>
		/// <param name="scene"> </param>
		/// <param name="chartTextAppearance"></param>
		protected internal override void putText(DataPoint b1, SceneGraph scene, ChartTextAppearance chartTextAppearance)
		{
			// Basic class impelementation.
			base.putText( b1, scene, chartTextAppearance );
			string fmtStr = chartTextAppearance.ItemFormatString;
			
			// Add the value to the context
			this.ChartCore.Environment["DATA_VALUE"] = b1.Value;
			if ( b1.DataPoint != null )
				this.ChartCore.Environment["ITEM_LABEL"] = b1.DataPoint.Label;
			
			string value = Util.LabelFormatter.replaceKeywords(this.Core.Environment, fmtStr);

			// Get a generic label style.
			Shared.Styles.LabelStyle ls = new Shared.Styles.LabelStyle();
			ls.ClipText = true;
			ls.Font = chartTextAppearance.ChartTextFont;
			ls.FontColor = chartTextAppearance.FontColor;
			ls.VerticalAlign = chartTextAppearance.VerticalAlign;
			ls.HorizontalAlign = chartTextAppearance.HorizontalAlign;

			// Create the primitive.
			Primitives.Text txt = new Infragistics.UltraChart.Core.Primitives.Text(
				b1.point, value, ls );

			scene.Add(txt);
		}

		/// <summary>
		/// Overload the ValidateDataForChart Method
		/// </summary>
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();

			// check for negative and positive data
			if ( Stacked )
			{
				double dataMin = ChartData.GetDataMin();
				double dataMax = ChartData.GetDataMax();
				
				// dataMin and dataMax are neither both non-negative nor both non-positive
				if ( !( dataMin >= 0 && dataMax >= 0 ) && !( dataMin <= 0 && dataMax <= 0 ) )
					dataIsValid = false;
			}

			// check for DateTime strings
			LineChartAppearance app;

			app = this.GetAppearance() as LineChartAppearance;

			if ( app != null )
			{
				if ( !app.TreatDateTimeAsString )
				{
					// We must at least find one member that can be converted to DateTime format
					// if the dateTime Column conversion is true.
					Infragistics.UltraChart.Data.Series.SeriesCollection sc = this.ChartData as 
						Infragistics.UltraChart.Data.Series.SeriesCollection;

					if ( sc != null )
					{
						bool passedNumericTimeSeriesTest = false;
						foreach( ISeries item in sc )
						{
							if ( item is NumericTimeSeries )
								passedNumericTimeSeriesTest = true;
						}
						dataIsValid &= passedNumericTimeSeriesTest;
						return;
					}
			
				
					if ( ChartData != null )
					{
						int colCount = ChartData.GetColumnCount();
						bool passedCheck = false;
						for(int i = 0; i < colCount; i++ )
						{
							if ( Infragistics.UltraChart.Data.Util.DateTimeFromObject(ChartData.GetColumnLabel(i)) != DateTime.MinValue )
							{
								passedCheck = true;
								break;
							}
						}

						if ( !passedCheck )
							dataIsValid = false;
					}
				
				}
			}
		}
	}
}
