/*
 * Implements an editor for pump curves in which each pump speed holds up to ten user-entered
 * flow/head points, a fitted curve computed by the setup's selected method, and an optional
 * estimated curve for a chosen speed and pump count. The chart lives in a separate
 * FormPumpCurveViewer that this form keeps positioned over panelViewerFormHole; that panel is
 * painted in the TransparencyKey colour, so the chart shows through a hole in the controls. Combo
 * item i, user-point series i and fitted-curve series i always describe the same speed, and every
 * add, delete or selection keeps those three lists aligned. Chart points are held in display
 * units, while PumpCurveSpeedPoints and PumpCurveSetup hold base units, so every transfer goes
 * through flowConverter or lengthConverter. The preventUpdate counter stops control events raised
 * by code from re-entering the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using DCL = Infragistics.Win.UltraWinChart;
using MCE = BriraRa.PumpCurveEditor;
using MLCE = BriraRa.ChartExtensions;
using MLC = BriraRa.Common;
using MLCU = BriraRa.Common.Units;
using MLCUC = BriraRa.Common.Units.Converters;
using MLCWF = BriraRa.Common.WinForms;
using MLDC = BriraRa.DevicesConfigurator;
using MLDW = BriraRa.BraveTia;
using MLDWC = BriraRa.BraveTia.Configurator;
using MLPCU = BriraRa.BraveTia.PumpCurvesUI;
using MLP = BriraRa.Project;
using MLPC = BriraRa.Project.PumpCurves;
using I2UC = Infragistics.UltraChart;
using BriraRa.Common.WinForms;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core;

namespace BriraRa.PumpCurveEditor
{
	public partial class FormPumpCurveControls : Form
	{
		/// <summary>
		/// Caps both the points in one speed's series and the number of speeds the Add speed link
		/// allows.
		/// </summary>
		private const int maxPointsPerCurve = 10;

		/// <summary>
		/// Exposes the protected ProcessCmdKey so code outside the form can push a key through this
		/// form's command-key handling.
		/// </summary>
		public bool ForwardProcessCmdKey(ref Message msg, Keys keyData)
		{
			return this.ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// Exposes the protected ProcessDialogKey in the same way, returning whether the key was
		/// handled.
		/// </summary>
		public bool ForwardProcessDialogKey(Keys keyData)
		{
			return this.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Separate owned form that draws the chart; it is created only on the first post-show
		/// timer step, so it is null until then.
		/// </summary>
		private FormPumpCurveViewer formViewer;
		private MLDC.PumpCurvesManager manager;
		private MLCU.UnitManager unitManager;
		private MLCUC.LengthUnitConverter lengthConverter;
		private MLCUC.FlowUnitConverter flowConverter;
		private DCL.UltraChart ultraChartPumpCurve;
		/// <summary>
		/// Setup taken from the manager in the constructor; ranges, method selection, impeller size
		/// and curve options are all read from it.
		/// </summary>
		private MLPC.PumpCurveSetup pumpCurveSetup;

		/// <summary>
		/// Nesting counter rather than a flag, so blocks that raise it can call each other and
		/// updates resume only once the outermost block decrements it back to zero.
		/// </summary>
		private int preventUpdate;

		/// <summary>
		/// True when this form is the application's main window: OK is hidden, Cancel becomes
		/// Close, and both buttons close the form themselves.
		/// </summary>
		private bool usesAsMainForm;

		/// <summary>
		/// True only while ShowAlone's ShowDialog call is running; it lets an opacity change hide
		/// the owner forms.
		/// </summary>
		private bool canShowAlone;
		/// <summary>
		/// True while the owner chain is hidden, so an opacity change hides it only once.
		/// </summary>
		private bool isShownAlone;
		/// <summary>
		/// Shows the editor modally; when the saved viewer opacity is below 100 the parent and its
		/// owners are hidden first, so only the desktop shows through the translucent chart. The
		/// finally block restores them and reactivates this form even if ShowDialog throws.
		/// </summary>
		public DialogResult ShowAlone(Form parentForm)
		{
			if (MLPCU.PumpCurvesSettings.Default.PumpCurveViewerOpacity != 100)
			{
				SetExistingFormsVisibility(parentForm, false);
			}
			DialogResult result = DialogResult.None;
			canShowAlone = true;
			try
			{
				result = this.ShowDialog(parentForm);
			}
			finally
			{
				canShowAlone = false;
				SetExistingFormsVisibility(parentForm, true);
				this.Activate();
			}
			return result;
		}
		/// <summary>
		/// Walks from initialForm up through each Owner and sets Visible on every form in the
		/// chain, so initialForm must not be null. Passing false records that the chain is hidden.
		/// </summary>
		private void SetExistingFormsVisibility(Form initialForm, bool newVisibility)
		{
			Form f = initialForm;
			do
			{
				f.Visible = newVisibility;
				f = f.Owner;
			} while (f != null);
			isShownAlone = !newVisibility;
		}

		#region PumpSpeedCombo
		/// <summary>
		/// Combo entry pairing the displayed speed label with the model data for that speed;
		/// ToString supplies the text the ComboBox shows.
		/// </summary>
		private class ComboItem
		{
			public string Name { get; set; }
			public MLPC.PumpCurveSpeedPoints Data { get; set; }

			public override string ToString()
			{
				return Name;
			}
		}
		#endregion

		#region Chart
		/// <summary>
		/// Series of layer 0, redrawn by UpdateEstimation for the estimation speed and pump count.
		/// </summary>
		private XYSeries estimationSeries;
		/// <summary>
		/// Point shown in the flow/head fields; null disables those fields and Delete point.
		/// </summary>
		private XYDataPoint selectedPoint;
		/// <summary>
		/// Fitted-curve series paired with selectedUserSeries; both come from the same layer index.
		/// </summary>
		private XYSeries selectedPumpCurveSeries;
		private XYSeries selectedUserSeries;
		private ChartLayerAppearance layerEstimation;
		private ChartLayerAppearance layerPumpCurve;
		private ChartLayerAppearance layerUserPoints;
		private ChartArea mainChartArea;
		private AxisItem axisFlow;
		private AxisItem axisHead;
		/// <summary>
		/// Mouse tool that lets points be dragged; its OnDragMove feeds the selected-point fields
		/// and fitted curve.
		/// </summary>
		private MLCE.EditDataPointTool editDataPointTool;

		private void AddChartEventHandlers()
		{
			this.ultraChartPumpCurve.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraChartPumpCurve_MouseDoubleClick);
		}
		
		/// <summary>
		/// Appends a point, given in display units, to the selected speed and makes it the selected
		/// point. The point count is re-read after the add so the selector's Maximum and Value both
		/// equal the new count; Maximum is raised first so that Value fits. Example: with 3 points,
		/// adding one sets both to 4, and Add point turns off once the count reaches 10.
		/// </summary>
		private void AddDataPointToSelectedSerie(double newX, double newY)
		{
			if(this.selectedUserSeries == null)
			{
				MessageBox.Show(this, MLDW.PumpCurvesUI.PumpCurvesResources.StringSelectSpeed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if(this.selectedUserSeries.Points.Count >= maxPointsPerCurve)
			{
				MessageBox.Show(this, String.Format(MLDW.PumpCurvesUI.PumpCurvesResources.StringMaxPointsPerCurve, maxPointsPerCurve), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			XYDataPoint newPoint = new XYDataPoint(newX, newY, "", false);
			this.UpdateSelectedPointControlsValues(newPoint);
			this.selectedUserSeries.Points.Add(newPoint);
			try
			{
				this.preventUpdate++;
				decimal pointCount = this.selectedUserSeries.Points.Count;
				this.numericUpDownSelectedPoint.Maximum = pointCount;
				this.numericUpDownSelectedPoint.Value = pointCount;
				this.numericUpDownSelectedPoint.Minimum = 1;
				this.UpdateSeletedPointEnabling();
				this.UpdateSelectedRegression();
				this.timerUpdateChart.Enabled = true;
			}
			finally
			{
				this.preventUpdate--;
			}
		}
		/// <summary>
		/// Passes the speeds already in the combo to the dialog, then adds the speed it returns
		/// when closed with OK.
		/// </summary>
		private void AddNewSpeed()
		{
			FormAddPumpSpeed dlg = new FormAddPumpSpeed(this.comboBoxPumpSpeed.Items.Cast<ComboItem>().Select(m => m.Data.Speed).AsEnumerable(), null);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.AddNewSpeed(dlg.PumpSpeed);
			}
		}
		/// <summary>
		/// Starts a new speed with no points; the overload below does the chart and combo work.
		/// </summary>
		private void AddNewSpeed(double pumpSpeedToAdd)
		{
			MLPC.PumpCurveSpeedPoints newPumpCurve = new MLPC.PumpCurveSpeedPoints()
			{
				Speed = pumpSpeedToAdd,
			};
			AddNewSpeed(newPumpCurve);
		}
		/// <summary>
		/// Creates a user-point series and a fitted-curve series and appends them to their layers
		/// at the same index as the new combo item, which keeps the three lists aligned. Stored
		/// points are converted to display units, and the last one loaded becomes the selected
		/// point (null when there are none). preventUpdate is raised so that selecting the new
		/// combo item does not run the selection handler; the selection state is set here directly
		/// instead.
		/// </summary>
		private void AddNewSpeed(MLPC.PumpCurveSpeedPoints pumpCurve)
		{
			double pumpSpeedToAdd = pumpCurve.Speed;
			try
			{
				this.preventUpdate++;
				string newSpeedName = String.Format(MLDW.PumpCurvesUI.PumpCurvesResources.StringSpeed, pumpSpeedToAdd);
				XYSeries addedUserSeries = new XYSeries((IChartComponent)this.ultraChartPumpCurve);
				addedUserSeries.Label = newSpeedName;
				XYSeries addedPumpCurveSeries = new XYSeries((IChartComponent)this.ultraChartPumpCurve);
				this.ultraChartPumpCurve.Series.AddRange(new ISeries[] { addedUserSeries, addedPumpCurveSeries });
				this.selectedPoint = null;
				this.selectedUserSeries = addedUserSeries;
				this.selectedPumpCurveSeries = addedPumpCurveSeries;
				this.layerUserPoints.Series.Add(addedUserSeries);
				this.layerPumpCurve.Series.Add(addedPumpCurveSeries);
				ComboItem item = new ComboItem()
				{
					Data = pumpCurve,
					Name = newSpeedName
				};
				this.comboBoxPumpSpeed.Items.Add(item);
				this.comboBoxPumpSpeed.SelectedItem = item;
				// Stays 0 when Points is null, which resets the point selector to 0..0.
				int count = 0;
				if (pumpCurve.Points != null)
				{
					count = pumpCurve.Points.Count;
					for (int i = 0; i != count; i++)
					{
						MLPC.PumpCurvePoint point = pumpCurve.Points[i];
						XYDataPoint newPoint = new XYDataPoint(flowConverter.ConvertTo(point.Flow), lengthConverter.ConvertTo(point.Head), "", false);
						this.selectedPoint = newPoint;
						this.selectedUserSeries.Points.Add(newPoint);
					}
				}
				this.UpdateSelectedPointRangeAndValue(count);
				this.UpdateSelectedPointControlsValues(this.selectedPoint);
				this.UpdateSpeedControlsEnabling();
			}
			finally
			{
				this.preventUpdate--;
			}
		}

		/// <summary>
		/// Hides the fitted curve and removes its points, leaving the series in its layer so layer
		/// indices stay aligned with the combo.
		/// </summary>
		private void ClearPumpCurveSeries(XYSeries pumpCurveSeries)
		{
			try
			{
				this.preventUpdate++;
				pumpCurveSeries.Visible = false;
				pumpCurveSeries.Points.Clear();
			}
			finally
			{
				this.preventUpdate--;
			}
		}
		/// <summary>
		/// With no selected series there is no curve to clear, so only the speed and point controls
		/// are re-enabled to match.
		/// </summary>
		private void ClearSelectedRegression()
		{
			if (this.selectedPumpCurveSeries != null)
			{
				this.ClearPumpCurveSeries(this.selectedPumpCurveSeries);
			}
			else
			{
				this.UpdateSpeedControlsEnabling();
			}
		}
		
		/// <summary>
		/// Returns the flow axis maximum when it is non-zero; otherwise it uses the largest
		/// non-empty flow among the selected speed's points times pumpCount. Example: with an axis
		/// maximum of 0, points at 10, 25 and 18, and pumpCount 2, the result is 50. The value is
		/// in display units and relies on selectedUserSeries being set when the axis maximum is 0.
		/// </summary>
		private double ComputeSelectedSeriesDisplayRange(int pumpCount = 1)
		{
			// Compute the max range of the selected series
			double flowMax = this.axisFlow.RangeMax;
			if (flowMax == 0)
			{
				foreach (XYDataPoint point in this.selectedUserSeries.Points)
				{
					if (!point.Empty)
					{
						double x = point.ValueX * pumpCount;
						if (x > flowMax)
						{
							flowMax = x;
						}
					}
				}
			}
			return flowMax;
		}
		/// <summary>
		/// Removes the speed from every curve method, then removes the combo item and both layer
		/// series at the same index. The next speed selected is the one that moved into that index,
		/// or the previous one if the last was removed. Example: with 3 speeds, deleting index 2
		/// selects index 1, while deleting the only speed leaves index -1 and no selection.
		/// </summary>
		private void DeletePumpSpeedAt(int index)
		{
			ComboItem cbo = this.comboBoxPumpSpeed.Items[index] as ComboItem;
			if (cbo != null)
			{
				foreach (MLPC.PumpCurveMethodData method in this.pumpCurveSetup.AllPumpCurveMethods)
				{
					method.PumpCurve.RemoveData(cbo.Data);
				}
			}
			this.selectedPoint = null;
			this.selectedUserSeries = null;
			this.selectedPumpCurveSeries = null;
			this.comboBoxPumpSpeed.Items.RemoveAt(index);
			this.layerUserPoints.Series.RemoveAt(index);
			this.layerPumpCurve.Series.RemoveAt(index);
			if (index == this.comboBoxPumpSpeed.Items.Count) index--;
			if (index < 0)
			{
				this.UpdateSpeedControlsEnabling();
			}
			else
			{
				this.selectedUserSeries = this.layerUserPoints.Series[index] as XYSeries;
				this.selectedPumpCurveSeries = this.layerPumpCurve.Series[index] as XYSeries;
				this.comboBoxPumpSpeed.SelectedIndex = index;
			}
			this.UpdateSelectedPointRangeAndValue((this.selectedUserSeries != null) ? this.selectedUserSeries.Points.Count : 0);
			this.UpdateSeletedPointEnabling();
			this.UpdateSelectedRegression();
			this.timerUpdateChart.Enabled = true;
		}
		
		/// <summary>
		/// Edits the setup through a temporary manager on the same directory. On OK only the
		/// settings are copied back, then the axes, the selected fitted curve and the estimation
		/// are redrawn. On cancel during the initial setup the chart is still built and the setup's
		/// initial speed is added, so the editor is not left without a speed.
		/// </summary>
		private void DisplaySetup(bool initialSetup)
		{
			MLDC.PumpCurvesManager managerForSetup = new MLDC.PumpCurvesManager(manager.Directory);
			managerForSetup.CurrentSetup = this.pumpCurveSetup;
			using (var dlg = new FormPumpCurveSetup(managerForSetup, this.unitManager, initialSetup))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					this.pumpCurveSetup.CopySettingsOnlyFrom(managerForSetup.CurrentSetup);
					this.UpdateChartFromSetup(initialSetup);
					this.UpdateSelectedRegression();
					this.UpdateEstimation();
				}
				else
				{
					if (initialSetup)
					{
						this.UpdateChartFromSetup(initialSetup);
					}
				}
			}
		}
		/// <summary>
		/// Refills targetSeries with 251 or fewer samples from the estimator. The sampled flow span
		/// is the estimator's zero-head flow times pumpCount, replaced by the display range when
		/// that flow is NaN, not positive, or smaller. Example: an estimated flow of 100 with a
		/// display range of 120 samples 0 to 120 in steps of 0.48. Head-based sampling skips points
		/// whose computed flow is NaN; values are converted from base to display units.
		/// </summary>
		private void DrawPumpCurve(XYSeries targetSeries, MLPC.PumpCurveEstimatorBase estimator, int pumpCount = 1)
		{
			targetSeries.Points.Clear();
			double estimationFlow; // flow when head = 0
			double estimationHead; // head when flow = 0
			estimator.GetFlowHeadRanges(out estimationFlow, out estimationHead);
			estimationFlow = estimationFlow * pumpCount;
			double seriesDisplayFlow = this.flowConverter.ConvertFrom(ComputeSelectedSeriesDisplayRange(pumpCount));
			if (double.IsNaN(estimationFlow) || (estimationFlow <= 0) || (seriesDisplayFlow > estimationFlow))
			{
				estimationFlow = seriesDisplayFlow;
			}
			estimator.Reference = this.pumpCurveSetup.ReferenceCurve;
			if (this.pumpCurveSetup.GenerateCurveFromHead)
			{
				double deltaHead = estimationHead / 250.0;
				foreach (MLPC.PumpCurvePoint pt in estimator.GetLinePointsFromHead(0.0, estimationHead, deltaHead))
				{
					if (!double.IsNaN(pt.Flow))
					{
						XYDataPoint newPoint = new XYDataPoint(flowConverter.ConvertTo(pt.Flow * pumpCount), lengthConverter.ConvertTo(pt.Head), "", false);
						targetSeries.Points.Add(newPoint);
					}
				}
			}
			else
			{
				double deltaFlow = estimationFlow / 250.0;
				foreach (MLPC.PumpCurvePoint pt in estimator.GetLinePointsFromFlow(0.0, estimationFlow, deltaFlow))
				{
					XYDataPoint newPoint = new XYDataPoint(flowConverter.ConvertTo(pt.Flow * pumpCount), lengthConverter.ConvertTo(pt.Head), "", false);
					targetSeries.Points.Add(newPoint);
				}
			}
		}
		/// <summary>
		/// Runs under preventUpdate from the unit-change handler. Each speed's chart points are
		/// rewritten from the stored base-unit points, and each fitted curve is recomputed and
		/// redrawn, so no value is converted twice. Speeds whose Points is null are left untouched.
		/// </summary>
		private void HandleUnitChanged()
		{
			this.LoadImpellerSize();
			this.UpdateHeadRange();
			this.UpdateFlowRange();
			MLPC.PumpCurveMethodData selectedCurveMethod = this.pumpCurveSetup.SelectedCurveMethodData;
			// Update all series to reflect unit change
			for (int serieIndex = 0; serieIndex < this.comboBoxPumpSpeed.Items.Count; serieIndex++)
			{
				XYSeries userSeries = this.layerUserPoints.Series[serieIndex] as XYSeries;
				XYSeries pumpCurveSeries = this.layerPumpCurve.Series[serieIndex] as XYSeries;
				MLPC.PumpCurveSpeedPoints pumpCurve = (this.comboBoxPumpSpeed.Items[serieIndex] as ComboItem).Data;
				// There must be points to display the series
				if (pumpCurve.Points != null)
				{
					this.UpdateUserSeriesUnits(pumpCurve, userSeries);
					// There must be a selected curve method to be able to compute the curve
					if (selectedCurveMethod != null)
					{
						MLPC.PumpCurveEstimatorBase estimator = selectedCurveMethod.PumpCurve.GetEstimator(pumpCurve.Speed);
						this.DrawPumpCurve(pumpCurveSeries, estimator);
						pumpCurveSeries.Visible = true;
					}
				}
			}
			if (this.selectedPoint != null)
			{
				this.UpdateSelectedPointControlsValues(this.selectedPoint);
			}
			this.UpdateEstimation();
		}
		/// <summary>
		/// Relies on the viewer chart having the estimation, fitted-curve and user-point layers at
		/// indices 0, 1 and 2, and flow and head as axes 0 and 1 of the first area. Axis ranges are
		/// applied before the drag tool is attached.
		/// </summary>
		private void InitializeChart()
		{
			ChartLayerCollection layers = this.ultraChartPumpCurve.CompositeChart.ChartLayers;
			this.layerEstimation = layers[0];
			this.layerPumpCurve = layers[1];
			this.layerUserPoints = layers[2];
			this.mainChartArea = this.ultraChartPumpCurve.CompositeChart.ChartAreas[0];
			this.axisFlow = this.mainChartArea.Axes[0];
			this.axisHead = this.mainChartArea.Axes[1];
			this.estimationSeries = this.layerEstimation.Series[0] as XYSeries;
			this.UpdateHeadRange();
			this.UpdateFlowRange();
			this.editDataPointTool = new MLCE.EditDataPointTool(this.ultraChartPumpCurve);
			this.ultraChartPumpCurve.AddMouseDownTool(this.editDataPointTool);
			this.editDataPointTool.OnDragMove += new EventHandler<MLCE.DataPointEventArgs>(editDataPointTool_OnDragMove);
		}
		
		/// <summary>
		/// Each speed's fitted curve is drawn right after it is added, while it is still the
		/// selected speed that UpdateSelectedRegression works on.
		/// </summary>
		private void LoadExistingCurves()
		{
			foreach (MLPC.PumpCurveSpeedPoints speed in manager.CurrentCurves)
			{
				this.AddNewSpeed(speed);
				this.UpdateSelectedRegression();
			}
		}
		/// <summary>
		/// Fills the impeller controls under preventUpdate so that their change handlers do not
		/// write back into the setup. The maximum is 3.0 base length units converted to the display
		/// unit, and the decimal places follow the unit manager.
		/// </summary>
		private void LoadImpellerSize()
		{
			try
			{
				this.preventUpdate++;
				bool hasImpellerSize = this.pumpCurveSetup.ImpellerSize.HasValue;
				this.checkBoxImpellerSize.Checked = hasImpellerSize;
				this.numericUpDownImpellerSize.Maximum = (decimal)this.lengthConverter.ConvertTo(3.0);
				this.numericUpDownImpellerSize.DecimalPlaces = this.unitManager.ComputeSmallLengthDecimals();
				if (hasImpellerSize)
				{
					this.numericUpDownImpellerSize.SetValueRestrictedToRange(lengthConverter.ConvertTo(this.pumpCurveSetup.ImpellerSize.Value));
				}
				this.labelImpellerSizeUnit.Text = this.lengthConverter.UnitSymbol;
				this.UpdateImpellerSizeEnabling();
			}
			finally
			{
				this.preventUpdate--;
			}
		}
		private void RemoveChartEventHandlers()
		{
			if (this.ultraChartPumpCurve != null)
			{
				this.ultraChartPumpCurve.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(this.ultraChartPumpCurve_MouseDoubleClick);
			}
		}
		
		/// <summary>
		/// The selector's Maximum always equals the selected speed's point count, so a new point is
		/// allowed only below 10 points and only when a speed is selected.
		/// </summary>
		private void UpdateAddPointEnabling()
		{
			this.linkLabelAddPoint.Enabled = (this.selectedPumpCurveSeries != null) && (this.numericUpDownSelectedPoint.Maximum < new decimal(maxPointsPerCurve)); 
		}
		/// <summary>
		/// With initialSetup the setup's initial speed is added, which gives a new curve file its
		/// first speed.
		/// </summary>
		private void UpdateChartFromSetup(bool initialSetup)
		{
			this.UpdateFlowRange();
			this.UpdateHeadRange();
			this.UpdateLineAppearance();
			if (initialSetup)
			{
				this.AddNewSpeed(this.pumpCurveSetup.InitialSpeed);
			}
		}
		/// <summary>
		/// The estimation is shown only when at least one speed exists, the pump count (0 to 4) is
		/// above zero, and a curve method is selected; otherwise the series is hidden but keeps its
		/// previous points.
		/// </summary>
		private void UpdateEstimation()
		{
			int pumpCount = (int)this.numericUpDownEstimationPumpCount.Value;
			bool visible = (this.comboBoxPumpSpeed.Items.Count > 0) && (pumpCount > 0);
			if (visible)
			{
				this.estimationSeries.Points.Clear();
				double speed = (double)this.numericUpDownEstimationSpeed.Value;
				MLPC.PumpCurveMethodData selectedCurveMethod = this.pumpCurveSetup.SelectedCurveMethodData;
				visible = selectedCurveMethod != null;
				if (visible)
				{
					MLPC.PumpCurveEstimatorBase estimator = selectedCurveMethod.PumpCurve.GetEstimator(speed);
					DrawPumpCurve(this.estimationSeries, estimator, pumpCount);
					this.estimationSeries.Visible = true;
				}
			}
			if (!visible)
			{
				this.estimationSeries.Visible = false;
			}
		}
		/// <summary>
		/// Setup limits are in base units and are converted before being applied to the flow axis.
		/// </summary>
		private void UpdateFlowRange()
		{
			this.UpdateRange(this.axisFlow, this.flowConverter.ConvertTo(this.pumpCurveSetup.FlowMinimum), this.flowConverter.ConvertTo(this.pumpCurveSetup.FlowMaximum));
			this.UpdateInterval(this.axisFlow, this.flowConverter.ConvertTo(this.pumpCurveSetup.FlowInterval));
		}
		private void UpdateHeadRange()
		{
			this.UpdateRange(this.axisHead, this.lengthConverter.ConvertTo(this.pumpCurveSetup.HeadMinimum), lengthConverter.ConvertTo(this.pumpCurveSetup.HeadMaximum));
			this.UpdateInterval(this.axisHead, this.lengthConverter.ConvertTo(this.pumpCurveSetup.HeadInterval));
		}
		private void UpdateImpellerSizeEnabling()
		{
			this.labelImpellerSizeUnit.Enabled = this.numericUpDownImpellerSize.Enabled = checkBoxImpellerSize.Checked;
		}
		/// <summary>
		/// An interval of 0 falls back to automatic Smart tick marks instead of a fixed tick
		/// spacing.
		/// </summary>
		private void UpdateInterval(AxisAppearance axis, double interval)
		{
			if (interval != 0)
			{
				axis.TickmarkStyle = AxisTickStyle.DataInterval;
				axis.TickmarkInterval = interval;
			}
			else
			{
				axis.TickmarkStyle = AxisTickStyle.Smart;
			}
		}
		/// <summary>
		/// Segment display uses thin lines with square markers at each sample; otherwise it draws a
		/// 3-pixel line without markers.
		/// </summary>
		private void UpdateLineAppearance()
		{
			ScatterChartAppearance lineAppearance = this.layerPumpCurve.ChartTypeAppearance as ScatterChartAppearance;
			lineAppearance.LineAppearance.Thickness = this.pumpCurveSetup.DisplayCurveSegmentsPoints ? 1 : 3;
			lineAppearance.Icon = this.pumpCurveSetup.DisplayCurveSegmentsPoints ? SymbolIcon.Square : SymbolIcon.None;
		}
		/// <summary>
		/// Rebuilds the model's point list from the chart series in series order, converting
		/// display units back to base units. It does nothing if either argument is null.
		/// </summary>
		private void UpdatePumpCurveSpeedPoints(MLPC.PumpCurveSpeedPoints pumpSpeed, XYSeries series)
		{
			if ((series != null) && (pumpSpeed != null))
			{
				pumpSpeed.Points = null;
				List<MLPC.PumpCurvePoint> pointList = new List<MLPC.PumpCurvePoint>(series.Points.Count);
				foreach (XYDataPoint point in series.Points)
				{
					pointList.Add(new MLPC.PumpCurvePoint()
					{
						Flow = this.flowConverter.ConvertFrom(point.ValueX),
						Head = this.lengthConverter.ConvertFrom(point.ValueY),
					});

				}
				pumpSpeed.Points = pointList;
			}
		}
		/// <summary>
		/// A custom range is used only when max exceeds min; for example, 0 and 0 from an unset
		/// setup switch the axis to automatic.
		/// </summary>
		private void UpdateRange(AxisAppearance axis, double rangeMin, double rangeMax)
		{
			if (rangeMax > rangeMin)
			{
				axis.RangeType = AxisRangeType.Custom;
				axis.RangeMin = rangeMin;
				axis.RangeMax = rangeMax;
			}
			else
			{
				axis.RangeType = AxisRangeType.Automatic;
			}
		}
		/// <summary>
		/// Sets the flow and head fields under preventUpdate, so their ValueChanged handlers do not
		/// write the values back into the point; null shows zeros.
		/// </summary>
		private void UpdateSelectedPointControlsValues(XYDataPoint newSelection)
		{
			try
			{
				this.preventUpdate++;
				this.selectedPoint = newSelection;
				if (newSelection != null)
				{
					this.numericUpDownPointFlow.SetValueRestrictedToRange(newSelection.ValueX);
					this.numericUpDownPointHead.SetValueRestrictedToRange(newSelection.ValueY);
				}
				else
				{
					this.numericUpDownPointFlow.Value = 0;
					this.numericUpDownPointHead.Value = 0;
				}
			}
			finally
			{
				this.preventUpdate--;
			}
		}
		/// <summary>
		/// Keeps the order needed for a valid range: for count &gt; 0, Maximum is set before Value;
		/// for 0, Minimum is lowered before Value and Maximum is set last. Both branches select the
		/// last point, or 0 when there is none.
		/// </summary>
		private void UpdateSelectedPointRangeAndValue(int count)
		{
			if (count > 0)
			{
				this.numericUpDownSelectedPoint.Maximum = count;
				this.numericUpDownSelectedPoint.Value = count;
				this.numericUpDownSelectedPoint.Minimum = 1;
			}
			else
			{
				this.numericUpDownSelectedPoint.Minimum = 0;
				this.numericUpDownSelectedPoint.Value = 0;
				this.numericUpDownSelectedPoint.Maximum = 0;
			}
		}
		/// <summary>
		/// The point selector is enabled only when its Minimum and Maximum differ, that is with two
		/// or more points; with 0 or 1 points there is nothing to choose between.
		/// </summary>
		private void UpdateSeletedPointEnabling()
		{
			bool enabled = this.selectedPoint != null;
			this.labelPointHead.Enabled = enabled;
			this.numericUpDownPointHead.Enabled = enabled;
			this.labelPointFlow.Enabled = enabled;
			this.numericUpDownPointFlow.Enabled = enabled;
			this.linkLabelDeletePoint.Enabled = enabled;
			enabled = this.numericUpDownSelectedPoint.Minimum != this.numericUpDownSelectedPoint.Maximum;
			this.labelSelectedPoint.Enabled = enabled;
			this.numericUpDownSelectedPoint.Enabled = enabled;
			this.UpdateAddPointEnabling();
		}
		/// <summary>
		/// Finds the dragged point by reference in every user series and takes the index of the
		/// matching series as the speed index. It then updates the selector, the selected series
		/// pair and the combo under preventUpdate, so the combo handler does not clear the
		/// selection. If nothing matches, only the flow/head fields change.
		/// </summary>
		private void UpdateSelectedPointFromSeriesPoint(XYDataPoint movedPoint)
		{			
			int serieIndex = 0;
			bool found = false;
			foreach (XYSeries userSeries in this.layerUserPoints.Series)
			{
				int pointCount = userSeries.Points.Count;
				for (int pointIndex = 0; pointIndex != pointCount; pointIndex++)
				{
					XYDataPoint currentPoint = userSeries.Points[pointIndex];
					if (movedPoint == currentPoint)
					{
						try
						{
							this.preventUpdate++;
							this.numericUpDownSelectedPoint.Maximum = pointCount;
							this.numericUpDownSelectedPoint.Value = 1 + pointIndex;
							this.numericUpDownSelectedPoint.Minimum = 1;
						}
						finally
						{
							this.preventUpdate--;
						}
						this.selectedPoint = movedPoint;
						found = true;
						break;
					}
				}
				if (found)
				{
					this.selectedUserSeries = userSeries;
					this.selectedPumpCurveSeries = this.layerPumpCurve.Series[serieIndex] as XYSeries;
					break;
				}
				serieIndex++;
			}
			if (found)
			{
				try
				{
					this.preventUpdate++;
					this.comboBoxPumpSpeed.SelectedIndex = serieIndex;
				}
				finally
				{
					this.preventUpdate--;
				}
			}
			this.UpdateSelectedPointControlsValues(movedPoint);
		}
		/// <summary>
		/// Writes the flow/head fields into the selected point (the selector is 1-based) between
		/// SetNoUpdate(true) and SetNoUpdate(false). It then refits and schedules a redraw.
		/// </summary>
		private void UpdateSelectedPointValues()
		{
			int pointIndex = (int)this.numericUpDownSelectedPoint.Value - 1;
			this.selectedUserSeries.SetNoUpdate(true);
			this.selectedUserSeries.Points[pointIndex].ValueX = (double)this.numericUpDownPointFlow.Value;
			this.selectedUserSeries.Points[pointIndex].ValueY = (double)this.numericUpDownPointHead.Value;
			this.selectedUserSeries.SetNoUpdate(false);
			this.UpdateSelectedRegression();
			this.timerUpdateChart.Enabled = true;
		}
		/// <summary>
		/// Syncs the selected speed's model points from its chart series and passes them to every
		/// curve method, so that switching methods later finds current data. It then draws the
		/// fitted curve of the selected method, or clears it when there are no points or no method.
		/// </summary>
		private void UpdateSelectedRegression()
		{
			ComboItem cbo = this.comboBoxPumpSpeed.SelectedItem as ComboItem;
			MLPC.PumpCurveSpeedPoints pumpCurve = (cbo != null) ? cbo.Data : null;
			if (pumpCurve != null)
			{
				this.UpdatePumpCurveSpeedPoints(pumpCurve, this.selectedUserSeries);
				foreach (MLPC.PumpCurveMethodData method in this.pumpCurveSetup.AllPumpCurveMethods)
				{
					method.PumpCurve.UpdateData(pumpCurve);
				}
				MLPC.PumpCurveMethodData selectedCurveMethod = pumpCurveSetup.SelectedCurveMethodData;
				if ((pumpCurve.Points != null) && (selectedCurveMethod != null))
				{
					MLPC.PumpCurveEstimatorBase estimator = selectedCurveMethod.PumpCurve.GetEstimator(pumpCurve.Speed);
					this.UpdateSelectedRegression(estimator);
				}
				else
				{
					this.ClearSelectedRegression();
				}
			}
			else
			{
				this.ClearSelectedRegression();
			}
		}
		private void UpdateSelectedRegression(MLPC.PumpCurveEstimatorBase estimator)
		{
			this.UpdateSelectedRegressionPumpCurve(estimator);
		}
		private void UpdateSelectedRegressionPumpCurve(MLPC.PumpCurveEstimatorBase estimator)
		{
			this.DrawPumpCurve(this.selectedPumpCurveSeries, estimator);
			this.selectedPumpCurveSeries.Visible = true;
		}
		/// <summary>
		/// Add speed reuses maxPointsPerCurve as the limit on the number of speeds; OK needs at
		/// least one speed.
		/// </summary>
		private void UpdateSpeedControlsEnabling()
		{
			bool hasRegressions = this.layerUserPoints.Series.Count >= 1;
			this.comboBoxPumpSpeed.Enabled = hasRegressions;
			this.linkLabelAddSpeed.Enabled = this.comboBoxPumpSpeed.Items.Count < maxPointsPerCurve; 
			this.linkLabelDeleteSpeed.Enabled = hasRegressions;
			this.UpdateSeletedPointEnabling();
			this.buttonOK.Enabled = hasRegressions;
		}		
		/// <summary>
		/// Rewrites existing chart points in place from the base-unit model. It expects the series
		/// to hold at least as many points as the model, and restores SetNoUpdate(false) even on
		/// failure.
		/// </summary>
		private void UpdateUserSeriesUnits(MLPC.PumpCurveSpeedPoints pumpCurve, XYSeries userSeries)
		{
			userSeries.SetNoUpdate(true);
			try
			{
				for (int pointIndex = 0, pointCount = pumpCurve.Points.Count; pointIndex != pointCount; pointIndex++)
				{
					XYDataPoint newPoint = userSeries.Points[pointIndex];
					MLPC.PumpCurvePoint sourcePoint = pumpCurve.Points[pointIndex];
					newPoint.ValueX = this.flowConverter.ConvertTo(sourcePoint.Flow);
					newPoint.ValueY = lengthConverter.ConvertTo(sourcePoint.Head);
				}
			}
			finally
			{
				userSeries.SetNoUpdate(false);
			}
		}
		/// <summary>
		/// Converts the hole panel's client bounds to screen coordinates so the separate viewer
		/// window sits exactly over the transparent area.
		/// </summary>
		private void UpdateViewerBounds()
		{
			if (this.formViewer != null)
			{
				Rectangle rect = this.RectangleToScreen(panelViewerFormHole.Bounds);
				this.formViewer.Bounds = rect;
			}
		}
		/// <summary>
		/// Saves the percent value to the settings and applies it as a fraction; for example, 60
		/// becomes an opacity of 0.6.
		/// </summary>
		private void UpdateViewerOpacity()
		{
			int newOpacity = (int)this.numericUpDownOpacity.Value;
			MLPCU.PumpCurvesSettings.Default.PumpCurveViewerOpacity = newOpacity;
			if (this.formViewer != null)
			{
				this.formViewer.Opacity = newOpacity / 100.0;
			}
		}
		/// <summary>
		/// The impeller field is enabled only while its checkbox is checked, so a size of 0 or less
		/// is rejected only when it is in use. The speeds are saved in combo order.
		/// </summary>
		private bool ValidateAndSaveCurves()
		{
			if (this.numericUpDownImpellerSize.Enabled && (this.numericUpDownImpellerSize.Value <= 0))
			{
				MessageBox.Show(this.ParentForm, MLDWC.TelveTiaResources.WarningInvalidImpellerSize, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.numericUpDownImpellerSize.Focus();
				return false;
			}
			this.manager.CurrentCurves = this.comboBoxPumpSpeed.Items.Cast<ComboItem>().Select(m=>m.Data).ToList();
			this.manager.CurrentSetup = this.pumpCurveSetup;
			this.manager.SaveCurrentCurve();
			return true;
		}
		#endregion

		#region Events
		/// <summary>
		/// Next step of the staged viewer start-up run by timerPostShow; null once start-up is
		/// finished.
		/// </summary>
		private System.Action showViewerAction;
		private void FormPumpCurveControls_Load(object sender, System.EventArgs e)
		{
			if (this.DesignMode) return;
			if (this.usesAsMainForm)
			{
				// As main form there is no dialog to accept, so OK is hidden and Cancel takes the
				// text of the hidden labelClose.
				this.buttonOK.Visible = false;
				this.buttonCancel.Text = this.labelClose.Text;
			}
			this.numericUpDownOpacity.Value = MLPCU.PumpCurvesSettings.Default.PumpCurveViewerOpacity;
			// The designer title is a format string that receives the setup name.
			this.Text = String.Format(this.Text, this.pumpCurveSetup.Name);
			this.LoadImpellerSize();
			// Unsubscribed in Dispose so the shared unit manager does not keep this form alive.
			this.unitManager.OnUnitChanged += unitManager_OnUnitChanged;
		}
		private void unitManager_OnUnitChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.preventUpdate++;
				this.HandleUnitChanged();
			}
			finally
			{
				this.preventUpdate--;
			}
		}
		private void FormPumpCurveControls_Move(object sender, System.EventArgs e)
		{
			this.UpdateViewerBounds();
		}
		private void FormPumpCurveControls_Resize(object sender, System.EventArgs e)
		{
			this.UpdateViewerBounds();
		}
		private void FormPumpCurveControls_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			this.UpdateViewerBounds();
		}
		/// <summary>
		/// Delays building the viewer by 350 ms after the form first appears; each tick then runs
		/// one step of the start-up sequence.
		/// </summary>
		private void FormPumpCurveControls_Shown(object sender, System.EventArgs e)
		{
			this.timerPostShow.Interval = 350;
			this.timerPostShow.Enabled = true;
			this.showViewerAction = ShowViewerStep1;
		}
		/// <summary>
		/// Creates and shows the viewer, hooks the chart, places it over the hole and loads the
		/// saved curves. The interval is then shortened to 20 ms for step two.
		/// </summary>
		private void ShowViewerStep1()
		{
			this.timerPostShow.Interval = 20;
			this.formViewer = new FormPumpCurveViewer(this);
			this.ultraChartPumpCurve = formViewer.Chart;
			this.AddChartEventHandlers();
			this.UpdateViewerBounds();
			this.InitializeChart();
			this.LoadExistingCurves();
			this.UpdateViewerOpacity();
			this.formViewer.Show(this);
			showViewerAction = ShowViewerStep2;
		}
		/// <summary>
		/// Making the panel the TransparencyKey colour turns it into a see-through hole, which is
		/// done only now that the viewer is behind it. A curve set with no speeds is treated as an
		/// initial setup.
		/// </summary>
		private void ShowViewerStep2()
		{
			panelViewerFormHole.BackColor = this.TransparencyKey;
			// Display the setup dialog
			bool initialSetup = !manager.CurrentCurves.Any();
			if (this.usesAsMainForm)
			{
				this.DisplaySetup(initialSetup);
			}
			else
			{
				this.UpdateChartFromSetup(initialSetup);
			}
			this.showViewerAction = null;
		}
		/// <summary>
		/// Runs the step under preventUpdate, so control changes made during start-up do not
		/// trigger the editing handlers.
		/// </summary>
		private void ShowViewerNextStep()
		{
			this.preventUpdate++;
			try
			{
				showViewerAction();
			}
			finally
			{
				this.preventUpdate--;
			}
		}
		/// <summary>
		/// The timer turns itself off after the step that clears showViewerAction.
		/// </summary>
		private void timerPostShow_Tick(object sender, System.EventArgs e)
		{
			this.ShowViewerNextStep();
			if (showViewerAction == null) timerPostShow.Enabled = false;
		}
		/// <summary>
		/// The dragged point becomes the selection; the curve is refitted now, and the chart redraw
		/// is deferred to the 20 ms timer.
		/// </summary>
		private void editDataPointTool_OnDragMove(object sender, MLCE.DataPointEventArgs e)
		{
			this.UpdateSelectedPointFromSeriesPoint(e.DataPoint);
			this.UpdateSelectedRegression();
			this.timerUpdateChart.Enabled = true;
		}

		/// <summary>
		/// Ignored while code is changing the selection. For a user change, the series at the same
		/// index become selected, the last point of that speed is chosen and the fitted curve is
		/// redrawn.
		/// </summary>
		private void comboBoxPumpSpeed_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				int selectedIndex = this.comboBoxPumpSpeed.SelectedIndex;
				this.selectedPoint = null;
				if (selectedIndex >= 0)
				{
					this.selectedUserSeries = this.layerUserPoints.Series[selectedIndex] as XYSeries;
					this.selectedPumpCurveSeries = this.layerPumpCurve.Series[selectedIndex] as XYSeries;
				}
				else
				{
					this.selectedUserSeries = null;
					this.selectedPumpCurveSeries = null;
				}
				try
				{
					this.preventUpdate++;
					this.UpdateSelectedPointRangeAndValue((this.selectedUserSeries != null) ? this.selectedUserSeries.Points.Count : 0);
				}
				finally
				{
					this.preventUpdate--;
				}
				this.UpdateSeletedPointEnabling();
				this.UpdateSelectedRegression();
			}
		}
		private void linkLabelAddSpeed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.AddNewSpeed();
		}
		/// <summary>
		/// Asks for confirmation with the speed value; preventUpdate is held across the deletion so
		/// that the combo changes it makes do not run the selection handler.
		/// </summary>
		private void linkLabelDeleteSpeed_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				this.preventUpdate++;
				int serieToRemove = this.comboBoxPumpSpeed.SelectedIndex;
				if (serieToRemove >= 0)
				{
					ComboItem item = this.comboBoxPumpSpeed.SelectedItem as ComboItem;
					string message = String.Format(MLDW.PumpCurvesUI.PumpCurvesResources.ConfirmDeleteSpeed, item.Data.Speed);
					if (MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
					{
						this.DeletePumpSpeedAt(serieToRemove);
					}
				}
			}
			finally
			{
				this.preventUpdate--;
			}
		}
		private void numericUpDownSpeed_ValueChanged(object sender, System.EventArgs e)
		{
		}
		private void numericUpDownEstimationPumpCount_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.UpdateEstimation();
			}
		}
		/// <summary>
		/// With a pump count of 0 the estimation stays hidden, so a speed change has nothing to
		/// redraw.
		/// </summary>
		private void numericUpDownEstimationSpeed_ValueChanged(object sender, System.EventArgs e)
		{
			if ((this.preventUpdate == 0) && (this.numericUpDownEstimationPumpCount.Value > 0))
			{
				this.UpdateEstimation();
			}
		}
		/// <summary>
		/// The selector is 1-based, so value 1 is the series' first point.
		/// </summary>
		private void numericUpDownSelectedPoint_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				int pointIndex = (int)this.numericUpDownSelectedPoint.Value - 1;
				XYDataPoint selectedPoint = this.selectedUserSeries.Points[pointIndex];
				this.UpdateSelectedPointControlsValues(selectedPoint);
				this.UpdateSelectedRegression();
			}
		}
		private void linkLabelAddPoint_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.AddDataPointToSelectedSerie((double)this.numericUpDownPointFlow.Value, (double)this.numericUpDownPointHead.Value);
		}
		/// <summary>
		/// After removal the same position stays selected, or the previous one if the last point
		/// was removed. Example: with 3 points and point 3 selected, the selector drops to 2 and
		/// shows the new last point; with point 1 selected it stays at 1 and shows the former
		/// second point. Removing the only point sets the selector to 0..0 and clears the fields.
		/// </summary>
		private void linkLabelDeletePoint_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			int pointIndex = (int)this.numericUpDownSelectedPoint.Value - 1;
			if (pointIndex >= 0)
			{
				this.selectedUserSeries.Points.RemoveAt(pointIndex);
				try
				{
					this.preventUpdate++;
					if (this.selectedUserSeries.Points.Count == 0)
					{
						this.numericUpDownSelectedPoint.Minimum =
						this.numericUpDownSelectedPoint.Value =
						this.numericUpDownSelectedPoint.Maximum = decimal.Zero;
						this.UpdateSelectedPointControlsValues(null);
					}
					else
					{
						if (this.numericUpDownSelectedPoint.Value > this.selectedUserSeries.Points.Count)
						{
							pointIndex--;
							this.numericUpDownSelectedPoint.Value--;
						}
						this.numericUpDownSelectedPoint.Maximum--;
						this.UpdateSelectedPointControlsValues(this.selectedUserSeries.Points[pointIndex]);
					}
					this.UpdateSeletedPointEnabling();
					this.UpdateSelectedRegression();
					this.timerUpdateChart.Enabled = true;
				}
				finally
				{
					this.preventUpdate--;
				}
			}
		}
		private void numericUpDownPointHead_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.UpdateSelectedPointValues();
			}
		}
		private void numericUpDownPointFlow_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.UpdateSelectedPointValues();
			}
		}
		/// <summary>
		/// Converts the pixel position to axis values through the user-point layer's grid, clamps
		/// negatives to 0 and adds the result as a point to the selected speed.
		/// </summary>
		private void ultraChartPumpCurve_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ChartLayer layer = this.layerUserPoints.ChartLayer;
			Infragistics.UltraChart.Core.IAdvanceAxis xAxis = layer.Grid["X"] as Infragistics.UltraChart.Core.IAdvanceAxis;
			Infragistics.UltraChart.Core.IAdvanceAxis yAxis = layer.Grid["Y"] as Infragistics.UltraChart.Core.IAdvanceAxis;
			double x = Math.Max(0, (double)xAxis.MapInverse(e.X));
			double y = Math.Max(0, (double)yAxis.MapInverse(e.Y));
			AddDataPointToSelectedSerie(x, y);
		}
		/// <summary>
		/// One-shot timer: it turns itself off so that several edits within 20 ms produce a single
		/// estimation update and chart repaint.
		/// </summary>
		private void timerUpdateChart_Tick(object sender, System.EventArgs e)
		{
			timerUpdateChart.Enabled = false;
			this.UpdateEstimation();
			this.ultraChartPumpCurve.InvalidateLayers();
		}

		/// <summary>
		/// Recomputes the fitted curve and the estimation when no code-driven update is in
		/// progress.
		/// </summary>
		private void comboBoxMethod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.UpdateSelectedRegression();
				this.UpdateEstimation();
			}
		}
		/// <summary>
		/// Redraws the selected speed's fitted curve with the selected method when that speed has
		/// points.
		/// </summary>
		private void checkBoxGraphFromHead_CheckedChanged(object sender, System.EventArgs e)
		{
			ComboItem cbo = this.comboBoxPumpSpeed.SelectedItem as ComboItem;
			MLPC.PumpCurveMethodData selectedCurveMethod = pumpCurveSetup.SelectedCurveMethodData;
			if ((cbo != null) && (cbo.Data.Points != null) && (selectedCurveMethod != null))
			{
				MLPC.PumpCurveEstimatorBase estimator = selectedCurveMethod.PumpCurve.GetEstimator(cbo.Data.Speed);
				this.UpdateSelectedRegression(estimator);
			}
		}
		/// <summary>
		/// While shown through ShowAlone, the first opacity change hides the owner chain; it is
		/// restored when ShowAlone returns.
		/// </summary>
		private void numericUpDownOpacity_ValueChanged(object sender, System.EventArgs e)
		{
			if (canShowAlone && !isShownAlone)
			{
				this.SetExistingFormsVisibility(this.Owner, false);
			}
			this.UpdateViewerOpacity();
		}
		private void linkLabelSetup_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.DisplaySetup(false);
		}
		/// <summary>
		/// In a modal dialog, setting DialogResult closes the form; as main form it has to be
		/// closed explicitly.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (this.ValidateAndSaveCurves())
			{
				this.DialogResult = DialogResult.OK;
				if (this.usesAsMainForm)
				{
					this.Close();
				}
			}
		}
		/// <summary>
		/// As a modal dialog, the button's Cancel DialogResult closes the form; as main form it has
		/// to be closed explicitly.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if (this.usesAsMainForm)
			{
				this.Close();
			}
		}

		private void linkLabelOptions_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the application's options at the Units page; a unit change comes back through
			// unitManager_OnUnitChanged.
			MLC.Context.FormAppBase.ApplicationContext.DisplaysToolsOptions(this, "Units");
		}
		private void checkBoxImpellerSize_CheckedChanged(object sender, System.EventArgs e)
		{
			if (preventUpdate == 0)
			{
				SaveImpellerSize();
				UpdateImpellerSizeEnabling();
			}
		}
		private void numericUpDownImpellerSize_ValueChanged(object sender, System.EventArgs e)
		{
			if (preventUpdate == 0)
			{
				SaveImpellerSize();
			}
		}
		/// <summary>
		/// Stores the impeller size in base length units, or null when the checkbox is cleared.
		/// </summary>
		private void SaveImpellerSize()
		{
			if (this.checkBoxImpellerSize.Checked)
			{
				this.pumpCurveSetup.ImpellerSize = this.lengthConverter.ConvertFrom((double)this.numericUpDownImpellerSize.Value);
			}
			else
			{
				this.pumpCurveSetup.ImpellerSize = null;
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The viewer is an owned form and is disposed here explicitly; event subscriptions are
			// removed first so no handler runs on a disposed form.
			if (disposing)
			{
				if (editDataPointTool != null)
				{
					editDataPointTool.OnDragMove -= this.editDataPointTool_OnDragMove;
				}
				this.RemoveChartEventHandlers();
				if (formViewer != null)
				{
					formViewer.Dispose(); // owned forms are not disposed with their owner under Mono
				}
				this.unitManager.OnUnitChanged -= this.unitManager_OnUnitChanged;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The length and flow converters are taken once from the unit manager and used for every
		/// unit conversion in the form.
		/// </summary>
		public FormPumpCurveControls(MLDC.PumpCurvesManager manager, MLCU.UnitManager unitManager, bool usesAsMainForm = false)
		{
			// Built in
			InitializeComponent();

			// Store references
			this.manager = manager;
			this.unitManager = unitManager;
			this.usesAsMainForm = usesAsMainForm;
			this.lengthConverter = unitManager.LengthUnitConverter;
			this.flowConverter = unitManager.FlowUnitConverter;
			this.pumpCurveSetup = manager.CurrentSetup;

			if (usesAsMainForm)
			{
				this.ShowInTaskbar = true;
			}
		}
	}
}
