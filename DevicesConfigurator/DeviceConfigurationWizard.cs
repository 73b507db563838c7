/*
 * A WinForms wizard dialog that creates a new DeviceConfiguration, wraps it in a
 * WizardConfigurationModel with the launch options, and opens on a welcome page built on that
 * model. On Load it subscribes to units settings, configurator settings and application command
 * changes. Configurator setting changes rebuild the configuration's validation callback, and unit
 * setting changes refresh its unit options through a timer tick. Footer links open the application
 * options dialog, its Units page, or a property inspector window whose link is shown only while
 * the debug command group is enabled. Dispose closes the inspector, detaches the three
 * subscriptions and disposes the model.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.Context;
using BriraRa.Common.Units;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Models;
using BriraRa.BraveTia.Validation;
using BriraRa.Project.Configuration;

namespace BriraRa.DevicesConfigurator
{
    public class DeviceConfigurationWizard : Wizard.UI.WizardSheet
    {
        #region Fields

        /// <summary>
        /// Created once in the constructor, exposed through Configuration, shared with the model
        /// and the inspector, and updated in place by the settings handlers.
        /// </summary>
        private readonly DeviceConfiguration context;
        /// <summary>
        /// Set to null in PreDispose and disposed there if it implements IDisposable.
        /// </summary>
        private IWizardConfigurationModel model;
        private const string keyConfiguratorPage = "Configurator";
        private const string keyUnitsPage = "Units";
        private WizardInspectorForm inspectorForm;

        private IContainer components;
        private Timer timerUpdateUnits;
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabelWithMnemonic linkLabelOptions;
        private LinkLabelWithMnemonic linkLabelUnits;
        private LinkLabelWithMnemonic linkLabelInspector;

        #endregion
        #region Constructor

        /// <summary>
        /// In design mode this returns right after InitializeComponent, so context and model stay
        /// null and no page is added.
        /// </summary>
        public DeviceConfigurationWizard(bool isStandalone, string fileToOpen = null, bool saveConfiguration = true)
        {
            InitializeComponent();
            if (DesignMode) return;


            // Starts as a taskbar-visible, minimizable window; OnShown undoes both when the wizard
            // has an owner.
            MinimizeBox = true;
            ShowInTaskbar = true;
            context = new DeviceConfiguration();

            model = new WizardConfigurationModel
            {
                Configuration = context,
                FileToOpen = fileToOpen,
                IsStandalone = isStandalone,
                SaveConfiguration = saveConfiguration
            };
            AddInitialPage();
        }

        #endregion

        public DeviceConfiguration Configuration
        {
            get { return context; }
        }

        #region Events

        /// <summary>
        /// An owned wizard acts as a child dialog, so its taskbar entry and minimize box are
        /// removed before the base Shown handling runs.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (Owner != null)
            {

                MinimizeBox = false;
                ShowInTaskbar = false;

            }


            base.OnShown(e);
        }

        private void AddInitialPage()
        {
            AddPage(new WelcomePage(model));

        }

        #endregion

        private void ShowOptions(string key)
        {

            FormAppBase.ApplicationContext.DisplaysToolsOptions(this, key);
        }

        /// <summary>
        /// Reads the debug command group state on every call; hiding the link also closes an open
        /// inspector, and its FormClosed handler then clears inspectorForm.
        /// </summary>
        private void UpdateInspectorVisibility()
        {
            bool showInspector = 
                FormAppBase.ApplicationContext.IsCommandEnabled(BriraRa.Common.Commands.CommandGroups.Debug);


            linkLabelInspector.Visible = showInspector;
            if (!showInspector && inspectorForm != null) inspectorForm.Close();
        }

        private void linkLabelOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowOptions(null);
        }

        private void DeviceConfigurationWizard_Load(object sender, EventArgs e)
        {

            // Every subscription made below is removed again in PreDispose.
            if (DesignMode) return;
           
            UpdateInspectorVisibility();
            
            UnitsSettings.Default.PropertyChanged += UnitsSettings_PropertyChanged;
            ConfiguratorSettings.Default.PropertyChanged += ConfiguratorSettings_PropertyChanged;

            // Builds the callback from the current settings so validation uses them from the
            // start; ConfiguratorSettings_PropertyChanged rebuilds it on later changes.
            context.ValidationCallback = ValidationFactory.CreateFromSettings(this);
            FormAppBase.ApplicationContext.CommandsChanged += ApplicationContext_CommandsChanged;

        }




        private void ApplicationContext_CommandsChanged(object sender, EventArgs e)
        {
            UpdateInspectorVisibility();
        }

        private void ConfiguratorSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            context.ValidationCallback = ValidationFactory.CreateFromSettings(this);


        }

        private void UnitsSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Setting Enabled again while the timer is already running does not queue another
            // tick, so several changes before the tick lead to one UpdateOptionsFromSettings call.
            timerUpdateUnits.Enabled = true;
        }

        private void timerUpdateUnits_Tick(object sender, EventArgs e)
        {
            // Disabling first makes each enable produce a single tick.
            timerUpdateUnits.Enabled = false;
            context.UpdateOptionsFromSettings();

        }

        private void linkLabelUnits_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowOptions(keyUnitsPage);
        }

        private void linkLabelInspector_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UpdateInspectorVisibility();
            // Visibility is re-checked first, so a click after the debug group was disabled does
            // nothing.
            if (!linkLabelInspector.Visible || !linkLabelInspector.Enabled) return;

            if (inspectorForm == null)
            {
                // This local shadows the field; this.context is the wizard's configuration.
                var context = new PropertyInfoContext<DeviceConfigurationWizard, DeviceConfiguration>(this, this.context);
                inspectorForm = new WizardInspectorForm(context);
                inspectorForm.FormClosed += inspectorForm_FormClosed;
                inspectorForm.Show(this);
                // LinkVisited marks the inspector as open and is reset in
                // inspectorForm_FormClosed.
                linkLabelInspector.LinkVisited = true;
            }
            else
            {
                // A second click reuses the open inspector, refreshing its properties instead of
                // creating another window.
                inspectorForm.RefreshProperties();
                inspectorForm.Activate();

            }
        }

        private void inspectorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            inspectorForm.FormClosed -= inspectorForm_FormClosed;
            inspectorForm = null;
            linkLabelInspector.LinkVisited = false;
        }

        #region Cleanup
        /// <summary>
        /// The FormClosed handler is detached and the field cleared before Close, so closing during
        /// disposal does not run inspectorForm_FormClosed or touch the link label.
        /// </summary>
        private void PreDispose()
        {

            if (inspectorForm != null)
            {
                inspectorForm.FormClosed -= inspectorForm_FormClosed;
                var form = inspectorForm;
                inspectorForm = null;
                form.Close();
            }
            UnitsSettings.Default.PropertyChanged -= UnitsSettings_PropertyChanged;
            ConfiguratorSettings.Default.PropertyChanged -= ConfiguratorSettings_PropertyChanged;
            FormAppBase.ApplicationContext.CommandsChanged -= ApplicationContext_CommandsChanged;

            var disposable = model as IDisposable;
            model = null;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PreDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(DeviceConfigurationWizard));
            timerUpdateUnits = new Timer(components);
            linkLabelInspector = new LinkLabelWithMnemonic();
            linkLabelUnits = new LinkLabelWithMnemonic();
            linkLabelOptions = new LinkLabelWithMnemonic();
            flowLayoutPanel1 = new FlowLayoutPanel();
            panelBottom.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonPanel
            // 
            resources.ApplyResources(buttonPanel, "buttonPanel");
            // 
            // panelBottom
            // 
            panelBottom.Controls.Add(flowLayoutPanel1);
            resources.ApplyResources(panelBottom, "panelBottom");
            panelBottom.Controls.SetChildIndex(flowLayoutPanel1, 0);
            panelBottom.Controls.SetChildIndex(buttonPanel, 0);
            // 
            // timerUpdateUnits
            // 
            timerUpdateUnits.Tick += timerUpdateUnits_Tick;
            // 
            // linkLabelInspector
            // 
            resources.ApplyResources(linkLabelInspector, "linkLabelInspector");
            linkLabelInspector.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLabelInspector.Name = "linkLabelInspector";
            linkLabelInspector.TabStop = true;
            linkLabelInspector.LinkClicked += linkLabelInspector_LinkClicked;
            // 
            // linkLabelUnits
            // 
            resources.ApplyResources(linkLabelUnits, "linkLabelUnits");
            linkLabelUnits.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLabelUnits.Name = "linkLabelUnits";
            linkLabelUnits.TabStop = true;
            linkLabelUnits.LinkClicked += linkLabelUnits_LinkClicked;
            // 
            // linkLabelOptions
            // 
            resources.ApplyResources(linkLabelOptions, "linkLabelOptions");
            linkLabelOptions.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLabelOptions.Name = "linkLabelOptions";
            linkLabelOptions.TabStop = true;
            linkLabelOptions.LinkClicked += linkLabelOptions_LinkClicked;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Controls.Add(linkLabelOptions);
            flowLayoutPanel1.Controls.Add(linkLabelUnits);
            flowLayoutPanel1.Controls.Add(linkLabelInspector);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // DeviceConfigurationWizard
            // 
            resources.ApplyResources(this, "$this");
            DoubleBuffered = true;
            MaximizeBox = false;
            Name = "DeviceConfigurationWizard";
            Load += DeviceConfigurationWizard_Load;
            panelBottom.ResumeLayout(false);
            panelBottom.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
