/*
 * Lets the user pick units for nine kinds of measurement, each shown by its own sub-panel, and
 * stores the choice in UnitsSettings.Default. Outside design mode the constructor loads the stored
 * units into the sub-panels. All nine sub-panel change events go to one handler, which marks the
 * panel modified only after loading is done. Two links fill every sub-panel with a fixed
 * international or US preset. When changes are applied, the sub-panel values are written back into
 * the settings once the base class accepts them.
 */
using System;
using BriraRa.Common.Units.Converters;
using System.Windows.Forms;
using BriraRa.Common.Options;
using BriraRa.Common.WinForms;

namespace BriraRa.Common.Units.Panels
{
    public partial class SelectUnitsPanel : BaseOptionsPanel
    {
        #region fields
        
        /// <summary>
        /// Stays false until InitializeUnitsFromSettings has copied every stored unit into the
        /// sub-panels, so change events raised while loading do not mark the panel modified; in
        /// design mode it never becomes true.
        /// </summary>
        private bool settingsLoaded;

        #endregion

        #region construction
        
        /// <summary>
        /// The sub-panels must exist before settings can be pushed into them, so loading follows
        /// InitializeComponent; in design mode the user settings are never read.
        /// </summary>
        public SelectUnitsPanel()
        {
            InitializeComponent();
            if (!this.DesignMode)
                InitializeUnitsFromSettings();
        }
        
        #endregion

        #region properties
        
        /// <summary>
        /// Each Current... property reads its sub-panel directly; the setter compares first, so
        /// assigning the unit already shown leaves the modified state alone, e.g. setting
        /// SquaredMeters while SquaredMeters is selected does nothing.
        /// </summary>
        public AreaUnit CurrentAreaUnit
        {
            get { return this.areaUnitPanel.CurrentAreaUnit; }
            set
            {
                if (value != this.areaUnitPanel.CurrentAreaUnit)
                {
                    this.areaUnitPanel.CurrentAreaUnit = value;
                    // The panel is marked modified directly here, apart from whatever the
                    // sub-panel's own change event does through Panel_UnitChanged.
                    this.SetModified();
                }
            }
        }

        public FlowUnit CurrentFlowUnit
        {
            get { return this.flowUnitPanel.CurrentFlowUnit; }
            set
            {
                if (value != this.flowUnitPanel.CurrentFlowUnit)
                {
                    this.flowUnitPanel.CurrentFlowUnit = value;
                    this.SetModified();
                }
            }
        }

        public GreenhouseGasUnit CurrentGreenhouseGasUnit
        {
            get { return this.greenhouseGasUnitPanel.CurrentGreenhouseGasUnit; }
            set
            {
                if (value != this.greenhouseGasUnitPanel.CurrentGreenhouseGasUnit)
                {
                    this.greenhouseGasUnitPanel.CurrentGreenhouseGasUnit = value;
                    this.SetModified();
                }
            }
        }

        public LengthUnit CurrentLengthUnit
        {
            get { return this.lengthUnitPanel.CurrentLengthUnit; }
            set
            {
                if (value != this.lengthUnitPanel.CurrentLengthUnit)
                {
                    this.lengthUnitPanel.CurrentLengthUnit = value;
                    this.SetModified();
                }
            }
        }

        public PressureUnit CurrentPressureUnit
        {
            get { return this.pressureUnitPanel.CurrentPressureUnit; }
            set
            {
                if (value != this.pressureUnitPanel.CurrentPressureUnit)
                {
                    this.pressureUnitPanel.CurrentPressureUnit = value;
                    this.SetModified();
                }
            }
        }

        public RainUnit CurrentRainUnit
        {
            get { return this.rainUnitPanel.CurrentRainUnit; }
            set
            {
                if (value != this.rainUnitPanel.CurrentRainUnit)
                {
                    this.rainUnitPanel.CurrentRainUnit = value;
                    this.SetModified();
                }
            }
        }

        public TemperatureUnit CurrentTemperatureUnit
        {
            get { return this.temperatureUnitPanel.CurrentTemperatureUnit; }
            set
            {
                if (value != this.temperatureUnitPanel.CurrentTemperatureUnit)
                {
                    this.temperatureUnitPanel.CurrentTemperatureUnit = value;
                    this.SetModified();
                }
            }
        }

        public VolumeUnit CurrentVolumeUnit
        {
            get { return this.volumeUnitPanel.CurrentVolumeUnit; }
            set
            {
                if (value != this.volumeUnitPanel.CurrentVolumeUnit)
                {
                    this.volumeUnitPanel.CurrentVolumeUnit = value;
                    this.SetModified();
                }
            }
        }

        public VolumeEfficiencyUnit CurrentVolumeEfficiencyUnit
        {
            get { return this.volumeEfficiencyUnitPanel.CurrentVolumeEfficiencyUnit; }
            set
            {
                if (value != this.volumeEfficiencyUnitPanel.CurrentVolumeEfficiencyUnit)
                {
                    this.volumeEfficiencyUnitPanel.CurrentVolumeEfficiencyUnit = value;
                    this.SetModified();
                }
            }
        }

        #endregion

        #region methods
        
        /// <summary>
        /// Base validation runs first; if it returns false, the settings are left untouched and
        /// false is passed up. On success all nine units are written into the shared settings
        /// instance and true is returned.
        /// </summary>
        protected override bool DoApplyChanges(EnsurePanelVisibleDelegate ensureVisible)
        {
            if (!base.DoApplyChanges(ensureVisible))
                return false;

            // Values are only assigned to this instance; no save call is made here.
            var settings = UnitsSettings.Default;
            settings.UnitArea = this.areaUnitPanel.CurrentAreaUnit;
            settings.UnitFlow = this.flowUnitPanel.CurrentFlowUnit;
            settings.UnitGreenhouseGas = this.greenhouseGasUnitPanel.CurrentGreenhouseGasUnit;
            settings.UnitLength = this.lengthUnitPanel.CurrentLengthUnit;
            settings.UnitPressure = this.pressureUnitPanel.CurrentPressureUnit;
            settings.UnitRain = this.rainUnitPanel.CurrentRainUnit;
            settings.UnitTemperature = this.temperatureUnitPanel.CurrentTemperatureUnit;
            settings.UnitVolume = this.volumeUnitPanel.CurrentVolumeUnit;
            settings.UnitVolumeEfficiency = this.volumeEfficiencyUnitPanel.CurrentVolumeEfficiencyUnit;

            return true;
        }

        /// <summary>
        /// Initializes this dialog's units from those set in the application's user settings
        /// </summary>
        private void InitializeUnitsFromSettings()
        {
            // The nine units are read in the same order DoApplyChanges writes them, so loading and
            // then applying with no edits writes back the same values.
            var settings = UnitsSettings.Default;
            this.areaUnitPanel.CurrentAreaUnit = settings.UnitArea;
            this.flowUnitPanel.CurrentFlowUnit = settings.UnitFlow;
            this.greenhouseGasUnitPanel.CurrentGreenhouseGasUnit = settings.UnitGreenhouseGas;
            this.lengthUnitPanel.CurrentLengthUnit = settings.UnitLength;
            this.pressureUnitPanel.CurrentPressureUnit = settings.UnitPressure;
            this.rainUnitPanel.CurrentRainUnit = settings.UnitRain;
            this.temperatureUnitPanel.CurrentTemperatureUnit = settings.UnitTemperature;
            this.volumeUnitPanel.CurrentVolumeUnit = settings.UnitVolume;
            this.volumeEfficiencyUnitPanel.CurrentVolumeEfficiencyUnit = settings.UnitVolumeEfficiency;

            // Set last, so Panel_UnitChanged counts changes as user edits only from this point on.
            this.settingsLoaded = true;
        }

        #endregion

        #region event handlers
        
        /// <summary>
        /// One handler serves all nine sub-panel change events, as wired in InitializeComponent.
        /// </summary>
        private void Panel_UnitChanged(object sender, EventArgs e)
        {
            if (this.settingsLoaded)
            {
                this.SetModified();

                // visited state is automatically set when clicking the link to set predefined setups,
                // so I need to reset that when the user has changed the settings to a different system
                // of measurement
                this.linkLabelInternational.LinkVisited = false;
                this.linkLabelUnitedStates.LinkVisited = false;
            }
        }

        /// <summary>
        /// Fills every sub-panel with the international preset. This handler never calls
        /// SetModified itself; the panel is marked modified only through Panel_UnitChanged, so it
        /// relies on the sub-panels raising their change events.
        /// </summary>
        private void linkLabelInternational_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.areaUnitPanel.CurrentAreaUnit = AreaUnit.SquaredMeters;
            this.flowUnitPanel.CurrentFlowUnit = FlowUnit.CubicMetersPerHour;
            this.greenhouseGasUnitPanel.CurrentGreenhouseGasUnit = GreenhouseGasUnit.Tons;
            this.lengthUnitPanel.CurrentLengthUnit = LengthUnit.Meters;
            this.pressureUnitPanel.CurrentPressureUnit = PressureUnit.KiloPascal;
            this.rainUnitPanel.CurrentRainUnit = RainUnit.Millimeters;
            this.temperatureUnitPanel.CurrentTemperatureUnit = TemperatureUnit.Celsius;
            this.volumeUnitPanel.CurrentVolumeUnit = VolumeUnit.CubicMeters;
            this.volumeEfficiencyUnitPanel.CurrentVolumeEfficiencyUnit = VolumeEfficiencyUnit.LitersPerKiloWattHour;

            // Must follow the nine assignments: any change event they raise reaches
            // Panel_UnitChanged, which clears both visited flags, so setting this earlier would be
            // undone.
            this.linkLabelInternational.LinkVisited = true;
        }

        /// <summary>
        /// Fills the same nine sub-panels with the US preset, following the same flow as the
        /// international link.
        /// </summary>
        private void linkLabelUnitedStates_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.areaUnitPanel.CurrentAreaUnit = AreaUnit.SquaredFeet;
            this.flowUnitPanel.CurrentFlowUnit = FlowUnit.CubicFeetPerSecond;
            this.greenhouseGasUnitPanel.CurrentGreenhouseGasUnit = GreenhouseGasUnit.USTons;
            this.lengthUnitPanel.CurrentLengthUnit = LengthUnit.Feet;
            this.pressureUnitPanel.CurrentPressureUnit = PressureUnit.PSI;
            this.rainUnitPanel.CurrentRainUnit = RainUnit.Inches;
            this.temperatureUnitPanel.CurrentTemperatureUnit = TemperatureUnit.Fahrenheit;
            this.volumeUnitPanel.CurrentVolumeUnit = VolumeUnit.USGallons;
            this.volumeEfficiencyUnitPanel.CurrentVolumeEfficiencyUnit = VolumeEfficiencyUnit.USGallonsPerKiloWattHour;

            // Set last for the same reason as in the international handler, so the flag survives
            // any change events raised by the assignments above.
            this.linkLabelUnitedStates.LinkVisited = true;
        }
        
        #endregion
    }
}
