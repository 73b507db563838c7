/*
 * A tool window showing the wizard's device configuration in a property grid, for checking what the
 * pages have set. RefreshProperties reads the configuration again.
 */
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Common.WinForms;
using BriraRa.DevicesConfigurator;
using BriraRa.Project.Configuration;

namespace BriraRa.BraveTia.Configurator
{
    public class WizardInspectorForm : Form
    {
        /// <summary>
        /// Supplies the owner window, whose title and right edge name and place this window, and
        /// the configuration object the grid shows.
        /// </summary>
        private readonly PropertyInfoContext<DeviceConfigurationWizard, DeviceConfiguration> context;
        private readonly PropertyGrid propertyGrid;

        public WizardInspectorForm(PropertyInfoContext<DeviceConfigurationWizard, DeviceConfiguration> context)
        {
            this.context = context;
            this.propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, Name = "propertyGrid" };
            this.Controls.Add(this.propertyGrid);
            this.ClientSize = new Size(360, 520);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = context.Owner.Text;
            // Takes effect only because StartPosition is Manual; it places the window against the
            // owner's right edge, top aligned, so an owner with Right 800 and Top 100 puts it at
            // (800, 100).
            this.Location = new Point(context.Owner.Right, context.Owner.Top);
            this.propertyGrid.SelectedObject = context.Data;
            // Runs after SelectedObject is set, because the grid has no items to expand before an
            // object is selected.
            this.propertyGrid.ExpandItemWithInitialExpandedAttribute();
        }

        /// <summary>
        /// Redraws the values of the object selected in the constructor; the selected object itself
        /// is not changed here.
        /// </summary>
        public void RefreshProperties()
        {
            this.Text = this.context.Owner.Text;
            this.propertyGrid.Refresh();
        }
    }
}
