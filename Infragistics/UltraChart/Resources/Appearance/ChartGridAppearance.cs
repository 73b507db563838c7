#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinChart;

using Diag=System.Diagnostics;
#endregion Using directives

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A class that contains all the information to define all facets of the axis grid.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartGridAppearance : ChartTypeAppearance
	{

		/// <summary>
		/// The backdrop for the chart, or the paint element that defines the backdrop.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_20063_17")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public virtual PaintElement PE
		{
			get { return _PE; }
			set
			{
				this._PE =value;
				if( null != value )
				{
					value.SetComponent( this.ChartComponent );
				}
				this.UpdateAll(false, true);
			}
		}
		#region ShouldSerialize and Reset PE

		/// <summary>
		/// Determine if we should serialize (write out) the PE (designer specific method)
		/// </summary>
		/// <returns>TRUE if we should serialize; otherwise FALSE</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializePE()
		{
			return null != this.PE && false == this.PE.Match( DEFAULT_PE );
		}

		/// <summary>
		/// Reset the PE to its default value (designer specific method)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetPE()
		{
			this.PE = DEFAULT_PE.Clone();
		}

		#endregion
		private readonly static PaintElement DEFAULT_PE = new PaintElement();

		private PaintElement _PE;
		private AxisAppearance axisX = null, axisX2 = null;
		private AxisAppearance axisY = null, axisY2 = null;
		private AxisAppearance axisZ = null, axisZ2 = null;
		private ChartAxisFormatSource cafs = null;
		private EventHandler chartTypeChangedHandler = null;

		static ChartGridAppearance()
		{
			// set default paint element values
			DEFAULT_PE.Fill = DefaultConstants.D_Grid3DXYPlaneColor;
			DEFAULT_PE.ElementType = PaintElementType.None;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ChartGridAppearance() : this(null)
		{
			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="component"></param>
		public ChartGridAppearance(IChartComponent component) : base(component)
		{
			this.cafs = new ChartAxisFormatSource();

			this.chartTypeChangedHandler = new EventHandler( this.handleChartTypeChanged );

			this.initialize(component);

			if (component != null)
			{
				component.Subscribe("+ChartTypeChanged", this.chartTypeChangedHandler);
			}

			this._PE = DEFAULT_PE.Clone();
			this._PE.ChartComponent = component;
		}


		/// <summary>
		/// Sets the associated chart component.
		/// </summary>
		/// <param name="component">Reference to a ChartComponent object.</param>
		public override void SetComponent(IChartComponent component)
		{
			if ((this.component != null))
			{
				this.component.Subscribe("-ChartTypeChanged", this.chartTypeChangedHandler);
			}

			base.SetComponent(component);

			if (component != null)
			{
				this.component.Subscribe("+ChartTypeChanged", this.chartTypeChangedHandler);

				this.axisX.SetComponent(component);
				this.axisX2.SetComponent(component);
				this.axisY.SetComponent(component);
				this.axisY2.SetComponent(component);
				this.axisZ.SetComponent(component);
				this.axisZ2.SetComponent(component);
			}
		}

		private void initialize(IChartComponent component)
		{
			// create axis seciton
			this.axisX = new AxisAppearance(component, AxisNumber.X_Axis);
			this.axisY = new AxisAppearance(component, AxisNumber.Y_Axis);
			this.axisX2 = new AxisAppearance(component, AxisNumber.X2_Axis);
			this.axisY2 = new AxisAppearance(component, AxisNumber.Y2_Axis);
			this.axisZ = new AxisAppearance(component, AxisNumber.Z_Axis);
			this.axisZ2 = new AxisAppearance(component, AxisNumber.Z2_Axis);

			// make all these baseCahrtAxis
			this.axisX.BaseChartAxis = 
				this.axisY.BaseChartAxis = 
				this.axisZ.BaseChartAxis = 
				this.axisX2.BaseChartAxis = 
				this.axisY2.BaseChartAxis = 
				this.axisZ2.BaseChartAxis = true;
			
			this.X.Labels.SetNoUpdate(true);
			this.X.Labels.Orientation = TextOrientation.VerticalLeftFacing;
			this.X.Labels.SeriesLabels.SetNoUpdate(true);
			this.X.Labels.SeriesLabels.Orientation = TextOrientation.Horizontal;
			this.X.Labels.SeriesLabels.Format = AxisSeriesLabelFormat.SeriesLabel;
			this.X.Labels.SeriesLabels.SetNoUpdate(false);
			this.X.Labels.SetNoUpdate(false);

			this.Y.Labels.SetNoUpdate(true);
			this.Y.Labels.LabelStyle.HorizontalAlign = StringAlignment.Far;
			this.Y.Labels.Orientation = TextOrientation.Horizontal;
			this.Y.Labels.SeriesLabels.SetNoUpdate(true);
			this.Y.Labels.SeriesLabels.Orientation = TextOrientation.VerticalLeftFacing;
			this.Y.Labels.SeriesLabels.Format = AxisSeriesLabelFormat.SeriesLabel;
			this.Y.Labels.SeriesLabels.SetNoUpdate(false);
			this.Y.Labels.SetNoUpdate(false);

			this.X2.Labels.SetNoUpdate(true);
			this.X2.Labels.Visible = this.X2.Visible;
			this.X2.Labels.Orientation = TextOrientation.VerticalLeftFacing;
			this.X2.Labels.SeriesLabels.SetNoUpdate(true);
			this.X2.Labels.SeriesLabels.Orientation = TextOrientation.Horizontal;
			this.X2.Labels.SeriesLabels.Format = AxisSeriesLabelFormat.SeriesLabel;
			this.X2.Labels.SeriesLabels.SetNoUpdate(false);
			this.X2.Labels.LabelStyle.HorizontalAlign = StringAlignment.Far;
			this.X2.Labels.SetNoUpdate(false);
			
			this.Y2.Labels.SetNoUpdate(true);
			this.Y2.Labels.Visible = this.Y2.Visible;
			this.Y2.Labels.LabelStyle.HorizontalAlign = StringAlignment.Near;
			this.Y2.Labels.Orientation = TextOrientation.Horizontal;
			this.Y2.Labels.SeriesLabels.SetNoUpdate(true);
			this.Y2.Labels.SeriesLabels.Orientation = TextOrientation.VerticalLeftFacing;
			this.Y2.Labels.SeriesLabels.Format = AxisSeriesLabelFormat.SeriesLabel;
			this.Y2.Labels.SeriesLabels.SetNoUpdate(false);
			this.Y2.Labels.SetNoUpdate(false);

			this.Z2.Labels.SetNoUpdate(true);
			this.Z2.Labels.Visible = this.Z2.Visible;
			this.Z2.Labels.SetNoUpdate(false);
		}

		private void handleChartTypeChanged(object sender, EventArgs e)
		{
			ChartType ct = (sender as IChartComponent).ChartType;

			this.axisX.Visible = this.cafs.IsVisible(ct, AxisNumber.X_Axis);
			this.axisY.Visible = this.cafs.IsVisible(ct, AxisNumber.Y_Axis);
			this.axisZ.Visible = this.cafs.IsVisible(ct, AxisNumber.Z_Axis);
			this.axisX2.Visible = this.cafs.IsVisible(ct, AxisNumber.X2_Axis);
			this.axisY2.Visible = this.cafs.IsVisible(ct, AxisNumber.Y2_Axis);
			this.axisZ2.Visible = this.cafs.IsVisible(ct, AxisNumber.Z2_Axis);

			this.axisX2.Labels.Visible = this.axisX2.Visible;
			this.axisY2.Labels.Visible = this.axisY2.Visible;
			this.axisZ2.Labels.Visible = this.axisZ2.Visible;

			this.axisX.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.X_Axis);
			this.axisX.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.X_Axis);
			this.axisY.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.Y_Axis);
			this.axisY.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.Y_Axis);
			this.axisZ.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.Z_Axis);
			this.axisZ.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.Z_Axis);

			this.axisX2.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.X2_Axis);
			this.axisX2.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.X2_Axis);
			this.axisY2.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.Y2_Axis);
			this.axisY2.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.Y2_Axis);
			this.axisZ2.Labels.Orientation = this.cafs.LabelOrientation(ct, AxisNumber.Z2_Axis);
			this.axisZ2.Labels.SeriesLabels.Orientation = ChartAxisFormatSource.GroupLabelOrientation(ct, AxisNumber.Z2_Axis);

			this.axisX.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.X_Axis);
			this.axisX.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.X_Axis);
			this.axisY.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.Y_Axis);
			this.axisY.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.Y_Axis);
			this.axisZ.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.Z_Axis);
			this.axisZ.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.Z_Axis);

			this.axisX2.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.X2_Axis);
			this.axisX2.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.X2_Axis);
			this.axisY2.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.Y2_Axis);
			this.axisY2.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.Y2_Axis);
			this.axisZ2.Labels.SeriesLabels.HorizontalAlign = this.cafs.SeriesLabelHorizontalAlign(ct, AxisNumber.Z2_Axis);
			this.axisZ2.Labels.HorizontalAlign = this.cafs.HorizontalAlign(ct, AxisNumber.Z2_Axis);

			this.axisX.Labels.SeriesLabels.Format =
				ChartAxisFormatSource.SeriesLabelFormat(ct, AxisNumber.X_Axis);
			this.axisY.Labels.SeriesLabels.Format =
				ChartAxisFormatSource.SeriesLabelFormat(ct, AxisNumber.Y_Axis);
			this.axisX2.Labels.SeriesLabels.Format =
				ChartAxisFormatSource.SecondarySeriesLabelFormat(ct, AxisNumber.X_Axis);
			this.axisY2.Labels.SeriesLabels.Format =
				ChartAxisFormatSource.SecondarySeriesLabelFormat(ct, AxisNumber.Y_Axis);
		}

		private AxisAppearance initAxis(AxisAppearance axis, IChartComponent component)
		{
			if (component != null)
			{
				bool setNoUpdate = axis.GetNoUpdate();
				axis.SetNoUpdate(true);
				axis.Visible = this.cafs.IsVisible(component.ChartType, axis.axisNumber);
				axis.SetNoUpdate(setNoUpdate);
			}

			return axis;
		}

		#region X

		/// <summary>
		/// The X-Axis.
		/// </summary>
		[LocalizedDescription("SR_58")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public AxisAppearance X
		{
			get { return this.axisX; }
			set
			{
				if (value == null)
				{
					
					this.axisX = new AxisAppearance(this.component, AxisNumber.X_Axis);
					

					this.initAxis(this.axisX, this.component);

					value = this.axisX;
				}
				else
				{
					this.axisX = value;
					this.axisX.SetAxisNumber(AxisNumber.X_Axis);
					this.axisX.SetComponent(this.component);
				}

				value.BaseChartAxis = true;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates if the property should be serialized at DesignTime
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeX()
		{
			return this.axisX.ShouldSerialize();
		}

		/// <summary>
		/// Resets the X object to its default configuration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetX()
		{
			this.X.Reset();
		}

		#endregion X
        
		#region X2

		/// <summary>
		/// The X2-Axis.
		/// </summary>
		/// <value>An <see cref="AxisAppearance"/> object for the X2-Axis.</value>
		/// <remarks>
		/// <p class="body">This property contains all of the settings for the
		/// X2-Axis, including the tick marks, labels, and values.</p>
		/// </remarks>
		[LocalizedDescription("SR_58")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public AxisAppearance X2
		{
			get { return this.axisX2; }
			set
			{
				if (value == null)
				{
					this.axisX2 = new AxisAppearance(this.component, AxisNumber.X2_Axis);

					
					this.initAxis(this.axisX2, this.component);
					
					value = this.axisX2;
				}
				else
				{
					this.axisX2 = value;
					this.axisX2.SetAxisNumber(AxisNumber.X2_Axis);
					this.axisX2.SetComponent(this.component);
				}

				value.BaseChartAxis = true;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates if the property should be serialized at DesignTime
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeX2()
		{
			return this.axisX2.ShouldSerialize();
		}

		/// <summary>
		/// Resets the X2 object to its default configuration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetX2()
		{
			this.X2.Reset();
		}

		#endregion X2
        
		#region Y

		/// <summary>
		/// The Y-Axis.
		/// </summary>
		/// <value>An <see cref="AxisAppearance"/> object for the Y-Axis.</value>
		/// <remarks>
		/// <p class="body">This property contains all of the settings for the
		/// Y-Axis, including the tick marks, labels, and values.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_59")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public AxisAppearance Y
		{
			get { return this.axisY; }
			set
			{
				if (value == null)
				{
					this.axisY = new AxisAppearance(this.component, AxisNumber.Y_Axis);
					
					this.initAxis(this.axisY, this.component);
					
					value = this.axisY;
				}
				else
				{
					this.axisY = value;
					this.axisY.SetAxisNumber(AxisNumber.Y_Axis);
					this.axisY.SetComponent(this.component);
				}

				value.BaseChartAxis = true;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates if the property should be serialized at DesignTime
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeY()
		{
			return this.axisY.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Y object to its default configuration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetY()
		{
			this.Y.Reset();
		}

		#endregion Y
        
		#region Y2

		/// <summary>
		/// The Y2-Axis.
		/// </summary>
		/// <value>An <see cref="AxisAppearance"/> object for the Y2-Axis.</value>
		/// <remarks>
		/// <p class="body">This property contains all of the settings for the
		/// Y2-Axis, including the tick marks, labels, and values.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_59")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public AxisAppearance Y2
		{
			get { return this.axisY2; }
			set
			{
				if (value == null)
				{
					this.axisY2 = new AxisAppearance(this.component, AxisNumber.Y2_Axis);
					
					this.initAxis(this.axisY2, this.component);
					
					value = this.axisY2;
				}
				else
				{
					this.axisY2 = value;
					this.axisY2.SetAxisNumber(AxisNumber.Y2_Axis);
					this.axisY2.SetComponent(this.component);
				}

				value.BaseChartAxis = true;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates if the property should be serialized at DesignTime
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeY2()
		{
			return this.axisY2.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Y2 object to its default configuration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetY2()
		{
			this.Y2.Reset();
		}

		#endregion Y2
        
		#region Z

		/// <summary>
		/// The Z-Axis.
		/// </summary>
		/// <value>An <see cref="AxisAppearance"/> object for the Z-Axis.</value>
		/// <remarks>
		/// <p class="body">This property contains all of the settings for the
		/// Z-Axis, including the tick marks, labels, and values.</p>
		/// </remarks>
		[LocalizedDescription("SR_60")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public AxisAppearance Z
		{
			get { return this.axisZ; }
			set
			{
				if (value == null)
				{
					this.axisZ = new AxisAppearance(this.component, AxisNumber.Z_Axis);

					
					this.initAxis(this.axisZ, this.component);
					
					value = this.axisZ;
				}
				else
				{
					this.axisZ = value;
					this.axisZ.SetAxisNumber(AxisNumber.Z_Axis);
					this.axisZ.SetComponent(this.component);
				}
				value.BaseChartAxis = true;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates if the property should be serialized at DesignTime
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeZ()
		{
			return this.axisZ.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Z object to its default configuration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetZ()
		{
			this.Z.Reset();
		}

		#endregion Z
        
		#region Z2

		/// <summary>
		/// The Z2-Axis.
		/// </summary>
		/// <value>An <see cref="AxisAppearance"/> object for the Z2-Axis.</value>
		/// <remarks>
		/// <p class="body">This property contains all of the settings for the
		/// Z2-Axis.</p>
		/// </remarks>
		[LocalizedDescription("SR_60")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public AxisAppearance Z2
		{
			get { return this.axisZ2; }
			set
			{
				if (value == null)
				{
					value = this.axisZ2 = new AxisAppearance(this.component, AxisNumber.Z2_Axis);

					this.initAxis(this.axisZ2, this.component);

					value = this.axisZ2;
				}
				else
				{
					this.axisZ2 = value;
					this.axisZ2.SetAxisNumber(AxisNumber.Z2_Axis);
					this.axisZ2.SetComponent(this.component);
				}

				value.BaseChartAxis = true;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates if the property should be serialized at DesignTime
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeZ2()
		{
			return this.axisZ2.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Z2 object to its default configuration.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetZ2()
		{
			this.Z2.Reset();
		}

		#endregion Z2
        
		#region ShouldSerialize


		/// <summary>
		/// Indicates if the property should be serialized at DesignTime
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			bool result = false;

			result =
				this.ShouldSerializePE() ||
				this.ShouldSerializeX() ||
				this.ShouldSerializeY() ||
				this.ShouldSerializeZ() ||
				this.ShouldSerializeX2() ||
				this.ShouldSerializeY2() ||
				this.ShouldSerializeZ2();

			return result;
		}

		#endregion ShouldSerialize

		/// <summary>
		/// Returns the class name.
		/// </summary>
		/// <returns>String containing the class name.</returns>
		public override string ToString()
		{
			return SR.GetString("SR_57");
		}

		#region BackColor
		/// <summary>
		/// Specifies the color of the background area inside the border of the chart.
		/// </summary>
		[DefaultValue(typeof(Color), "Cornsilk")]
		[LocalizedDescription("SR_186")]
		[NotifyParentProperty(true)]
		public Color BackColor
		{
			get
			{
				if (null == this.PE)
				{
					this.PE = DEFAULT_PE.Clone();
				}
				return Color.FromArgb((int)this.PE.FillOpacity, this.PE.Fill);
			}
			set
			{
				if (null == this.PE)
				{
					this.PE = DEFAULT_PE.Clone();
				}
				this.PE.Fill = value;
				this.PE.FillOpacity = value.A;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates if the property should be serialized at DesignTime
		/// </summary>
		/// <returns>True if the property should be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColor()
		{
			return false;
		}

		/// <summary>
		/// Resets the BackColor property to the default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor()
		{
			this.BackColor = DefaultConstants.D_Grid3DXYPlaneColor;
		}
		#endregion // BackColor
        
		#region Reset

		/// <summary>
		/// Resets the object to the default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset()
		{
			this.ResetPE();
			this.ResetX();
			this.ResetX2();
			this.ResetY();
			this.ResetY2();
			this.ResetZ();
			this.ResetZ2();
		}

		#endregion Reset
        
	}
}
