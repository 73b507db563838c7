/*
 * Shows the pump curve chart in a window that never keeps input for itself. The constructor stores
 * the controls form. ProcessCmdKey activates that form on every command key, and WndProc retargets
 * WM_NCACTIVATE to its handle. The Load handler relabels the estimation series.
 */
using System;
using System.Windows.Forms;

using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

using BriraRa.BraveTia.PumpCurvesUI;

namespace BriraRa.PumpCurveEditor
{
  public partial class FormPumpCurveViewer : Form
  {
    private FormPumpCurveControls formControls;

    public FormPumpCurveViewer(FormPumpCurveControls formControls)
    {
      InitializeComponent();
      // Must be non-null, since ProcessCmdKey and WndProc use it without a check.
      this.formControls = formControls;
    }

    /// <summary>
    /// The chart that shows the pump curve.
    /// </summary>
    public Infragistics.Win.UltraWinChart.UltraChart Chart
    {
      get { return this.ultraChartPumpCurve; }
    }


    /// <summary>
    /// Process keyboard commands.
    /// Let a parent process them.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Let the parent do keyboard command processing.
      formControls.Activate();
      // The controls form is activated first, and the key still goes on to this form's base
      // handling.
      return base.ProcessCmdKey(ref msg, keyData);
    }


    protected override bool ProcessDialogKey(Keys keyData)
    {
      return base.ProcessDialogKey(keyData);
    }


    /// <summary>
    /// Prevent form from being activated
    /// </summary>
    protected override bool ShowWithoutActivation
    {
      get { return true; }
    }


    /// <summary>
    /// Redirect non-client activation messages to the controls form
    /// </summary>
    /// <param name="m"></param>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    protected override void WndProc(ref Message m)
    {
      const int WM_NCACTIVATE = 0x0086;

      switch (m.Msg)
      {
        // Forward non-client activation to the controls form
        case WM_NCACTIVATE:
          // Only the handle changes, and the message still reaches base processing below.
          m.HWnd = formControls.Handle;
          break;
      }

      base.WndProc(ref m);
    }




    private void FormPumpCurveViewer_Load(object sender, EventArgs e)
    {
      // The key must match the designer's "seriesForEstimation" key, or this lookup fails.
      this.ultraChartPumpCurve.Series.FromKey("seriesForEstimation").Label = 
                              PumpCurvesResources.SeriesEstimation;
    }
  }
}
