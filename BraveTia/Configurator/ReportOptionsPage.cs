using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;

namespace BriraRa.BraveTia.Configurator
{
    /// <summary>
    /// Report Options Page of Configuration Wizard
    /// </summary>
    public partial class ReportOptionsPage : Wizard.UI.InternalWizardPage
    {
        private readonly DeviceConfiguration configuration;

        /// <summary>
        /// Creates a new instance of <see cref="ReportOptionsPage"/>.
        /// </summary>
        /// <param name="model">The wizard model.</param>
        public ReportOptionsPage(IWizardConfigurationModel model)
        {
            InitializeComponent();
            configuration = model.Configuration;
        }

        private bool HasOverflowDetection
        {
            get
            {
                return configuration.dSettings.openChannelFlowSettings.AnalogOverflow ||
                (configuration.SelectedProduct.IsFunctionAvailable(FunctionCode.DigitalInOverflow));
            }
        }

        /// <summary>
        /// Loads settings from context form and updates the currently active control.
        /// </summary>
        private void LoadSettings()
        {
            MinimumEventDurationSeconds = configuration.dSettings.minEventDurationInReports;
        }

        /// <summary>
        /// Gets or sets the minimum event duration.
        /// </summary>
        /// <value>The minimum event duration in seconds.</value>
        private TimeSpan MinimumEventDuration
        {
            get
            {
                return dateTimePickerMinimumEventDuration.Value.TimeOfDay;
            }
            set
            {
                DateTime time = new DateTime(2000, 1, 1);
                dateTimePickerMinimumEventDuration.Value = time.Add(value);
            }
        }

        /// <summary>
        /// Gets or sets the minimum event duration in seconds.
        /// </summary>
        /// <value>The minimum event duration in seconds.</value>
        private uint MinimumEventDurationSeconds
        {
            get
            {
                return (uint)MinimumEventDuration.TotalSeconds;
            }
            set
            {
                MinimumEventDuration = new TimeSpan(0, 0, (int)value);
            }
        }

        /// <summary>
        /// Saves all settings to the context the user entered into the currently active control.
        /// </summary>
        private void SaveSettings()
        {
            configuration.dSettings.minEventDurationInReports = MinimumEventDurationSeconds;
        }

        #region [Eventhandler for Form]

        private void ReportOptionsPage_SetActive(object sender, CancelEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            BannerImage = configuration.BannerImage;
            LoadSettings();
        }

        private void ReportOptionsPage_Leave(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// If the Page should be displayed.
        /// </summary>
        /// <remarks>
        /// Need to be connected to PreActivate event in designer.
        /// </remarks>
        private void ReportOptionsPage_PreActivate(object sender, CancelEventArgs e)
        {
            if (!ConfiguratorSettings.Default.ReportsPage)
            {
                e.Cancel = true;
                return;
            }

            if (!HasOverflowDetection)
            {
                e.Cancel = true;
            }
        }
        #endregion [Eventhandler for Form]
    }
}
