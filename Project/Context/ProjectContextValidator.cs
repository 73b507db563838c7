using System.Collections.Generic;
using SN = BriraRa.Project.Sensors;
namespace BriraRa.Project.Context
{
    /// <summary>
    /// Class to validate the contents of an project to ensure it's consistency.
    /// </summary>
    public class ProjectContextValidator
        : General.IProjectVisitor
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectContextValidator" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public ProjectContextValidator(IProjectContext context)
        {
            this.context = context;
        }

        #endregion

        #region Enumerated Types

        /// <summary>
        /// Enum with values to indicate differences between sensor setups.
        /// </summary>
        [System.Flags]
        enum SensorChanges
        {
            /// <summary>
            /// The none
            /// </summary>
            None = 0,
            /// <summary>
            /// The name
            /// </summary>
            Name = 1,
            /// <summary>
            /// The type
            /// </summary>
            Type = 2,
            /// <summary>
            /// The range
            /// </summary>
            Range = 4,
            /// <summary>
            /// The measure
            /// </summary>
            Measure = 8,
            /// <summary>
            /// The unit
            /// </summary>
            Unit = 16,
            /// <summary>
            /// The phases
            /// </summary>
            Phases = 32,
            /// <summary>
            /// The delta wye
            /// </summary>
            DeltaWye = 64
        } // enum SensorChanges

        #endregion

        #region Fields

        IProjectContext context;
        List<Installation.DataloggerInstallationSetup> installationsWithoutDevice;
        List<Installation.DataloggerInstallationSetup> installationsWithoutSensors;
        Dictionary<ulong, bool> devicesHaveData;
        bool validateDefaultInstallation = true;
        SN.DataloggerSensorsSetup referenceSensors;
        int minPumpFound = int.MaxValue, maxPumpFound;

        // validation results
        bool anyData, anyDevice, anyInstallation, anyLayout, anyLocation;
        bool anySensor, multipleDevices, multipleInstallations;
        bool multipleLayouts, multipleSensors;
        bool customLevelCountFound, percentageLayoutFound;

        #endregion

        #region Operations

        /// <summary>
        /// Runs the validation.
        /// </summary>
        public void Run()
        {
            context.Setup.Accept(this);
        }

        #endregion

        #region Properties


        /// <summary>
        /// Gets a value indicating whether any data is present in this context.
        /// </summary>
        /// <value><c>true</c> if any data is present; otherwise, <c>false</c>.</value>
        public bool AnyData
        {
            get { return anyData; }
        }


        /// <summary>
        /// Gets a value indicating whether any device is present in this context.
        /// </summary>
        /// <value><c>true</c> if any device is present; otherwise, <c>false</c>.</value>
        public bool AnyDevice
        {
            get { return anyDevice; }
        }


        /// <summary>
        /// Gets a value indicating whether any installation is present in this context.
        /// </summary>
        /// <value><c>true</c> if any installation is present; otherwise, <c>false</c>.</value>
        public bool AnyInstallation
        {
            get { return anyInstallation; }
        }


        /// <summary>
        /// Gets a value indicating whether any layout is present in this context.
        /// </summary>
        /// <value><c>true</c> if any layout is present; otherwise, <c>false</c>.</value>
        public bool AnyLayout
        {
            get { return anyLayout; }
        }


        /// <summary>
        /// Gets a value indicating whether any location is present in this context.
        /// </summary>
        /// <value><c>true</c> if any location is present; otherwise, <c>false</c>.</value>
        public bool AnyLocation
        {
            get { return anyLocation; }
        }


        /// <summary>
        /// Gets a value indicating whether any sensor is present in this context.
        /// </summary>
        /// <value><c>true</c> if any sensor is present; otherwise, <c>false</c>.</value>
        public bool AnySensor
        {
            get { return anySensor; }
        }

        /// <summary>
        /// Gets a value indicating whether a custom level count was found.
        /// </summary>
        /// <value><c>true</c> if a custom level count was found; otherwise, <c>false</c>.</value>
        public bool CustomLevelCountFound
        {
            get { return customLevelCountFound; }
        }


        /// <summary>
        /// Gets the minimum pump count found in any layout.
        /// </summary>
        /// <value>The minimum pump count found in any layout.</value>
        public int MinPumpFound
        {
            get { return minPumpFound; }
        }


        /// <summary>
        /// Gets the maximum pump count found in any layout.
        /// </summary>
        /// <value>The maximum pump count found in any layout.</value>
        public int MaxPumpFound
        {
            get { return maxPumpFound; }
        }


        /// <summary>
        /// Gets a value indicating whether multiple devices were found.
        /// </summary>
        /// <value><c>true</c> if this context has multiple devices; otherwise, <c>false</c>.</value>
        public bool MultipleDevices
        {
            get { return multipleDevices; }
        }


        /// <summary>
        /// Gets a value indicating whether multiple installations were found.
        /// </summary>
        /// <value><c>true</c> if multiple installations are found; otherwise, <c>false</c>.</value>
        public bool MultipleInstallations
        {
            get { return multipleInstallations; }
        }


        /// <summary>
        /// Gets a value indicating whether multiple layouts were found.
        /// </summary>
        /// <value><c>true</c> if this context has multiple layouts; otherwise, <c>false</c>.</value>
        public bool MultipleLayouts
        {
            get { return multipleLayouts; }
        }


        /// <summary>
        /// Gets a value indicating whether multiple sensors were found.
        /// </summary>
        /// <value><c>true</c> if multiple sensors are found; otherwise, <c>false</c>.</value>
        public bool MultipleSensors
        {
            get { return multipleSensors; }
        }


        /// <summary>
        /// Gets a value indicating whether a layout using volume percentages was found.
        /// </summary>
        /// <value><c>true</c> if a layout using volume percentages was found; otherwise, <c>false</c>.</value>
        public bool PercentageLayoutFound
        {
            get { return percentageLayoutFound; }
        }

        #endregion

        #region IProjectVisitor Members

        public void Visit(General.EmptyProjectSetup element)
        {
        } // Visit()


        public void Visit(General.MaidDataFilesProject element)
        {
        } // Visit()


        public void Visit(Device.DeviceProjectSetup element)
        {
            // mark us as having a device
            anyDevice = true;

            // validate the default installation if we're not visiting a location
            if (validateDefaultInstallation && element.Installation != null)
            {
                // mark us as having an installation
                anyInstallation = true;
                ValidateInstallation(element, true, false);
            } // if

            // check if the device has data
            CheckDeviceHasData(element.Device);
        } // Visit()


        public void Visit(Installation.InstallationProjectSetup element)
        {
            // mark us as having an installation
            anyInstallation = true;
            ValidateInstallation(element);
        } // Visit()


        public void Visit(LiftStation.LayoutProjectSetup element)
        {
            anyLayout = true;
        } // Visit()


        public void Visit(Location.LocationProjectSetup element)
        {
            // mark us as having a location
            anyLocation = true;
            ValidateLocation(element.Station);

            // check for multiple installations
            if (element.Installations.Count > 1)
                multipleInstallations = true;

            // create sets to hold device & sensor ids
            var deviceIds = new SortedSet<uint>();
            var sensorIds = new SortedSet<int>();

            // iterate over the installations and validate everything
            foreach (Installation.InstallationProjectSetup installation in element.Installations)
            {
                // mark us as having an installation
                anyInstallation = true;
                ValidateInstallation(installation, validateLocation: false);

                // save the device id to the set
                var deviceId = installation.Installation.DataloggerDeviceId;
                if (deviceId.HasValue)
                    deviceIds.Add(deviceId.Value);

                // save the configuration id to the set
                var configId = installation.Installation.DataloggerConfigurationId;
                if (configId.HasValue)
                    sensorIds.Add(configId.Value);
            } // foreach

            // check if we have multiple devices/sensors
            if (deviceIds.Count > 1)
                multipleDevices = true;
            if (sensorIds.Count > 1)
                multipleSensors = true;
        } // Visit()


        public void Visit(SN.SensorsProjectSetup element)
        {
            // mark us as having sensor setup
            anySensor = true;
        } // Visit()

        #endregion

        #region Helpers

        /// <summary>
        /// Checks whether a device has data.
        /// </summary>
        /// <param name="device">The device setup.</param>
        void CheckDeviceHasData(Device.DataloggerDeviceSetup device)
        {
            var hasData = false;

            // first check if the dictionary exists
            if (devicesHaveData == null)
                devicesHaveData = new Dictionary<ulong, bool>();
            else if (devicesHaveData.ContainsKey(device.DataloggerDeviceId))
                hasData = true;

            // check if we need to count
            if (!hasData)
            {
                var haveData = device.HaveData;
                if (haveData == null)
                {
                    // count how many pages the device has
                    uint pagecount;
                    context.EventsDatabase.GetPageCount(device.DataloggerDeviceId, out pagecount);
                    if (pagecount > 0)
                        haveData = anyData = true;
                    else
                        haveData = false;
                } // if

                // save the information
                if (haveData.Value)
                    anyData = true;
                devicesHaveData.Add(device.DataloggerDeviceId, haveData.Value);
            } // if
        } // CheckDeviceHasData()


        /// <summary>
        /// Checks for an installation without a device.
        /// </summary>
        /// <param name="project">The installation setup.</param>
        void CheckInstallationHasDevice(General.SimpleProjectSetupBase project)
        {
            var inst = project.Installation;
            var dev = project.Device;

            // if the installation has a valid device
            if (inst.DataloggerDeviceId.HasValue)
            {
                anyDevice = true;
                CheckDeviceHasData(dev);
            }
            else
            {
                // save the installation id
                if (installationsWithoutDevice == null)
                    installationsWithoutDevice = new List<Installation.DataloggerInstallationSetup>();
                installationsWithoutDevice.Add(inst);
            }
        } // CheckInstallationHasDevice()


        /// <summary>
        /// Checks for an installation without sensors.
        /// </summary>
        /// <param name="project">The installation setup.</param>
        void CheckInstallationSensors(General.SimpleProjectSetupBase project)
        {
            var inst = project.Installation;
            var sensors = project.Sensors;

            // if the installation has a valid sensor id
            if (sensors != null && sensors.Configuration.DataloggerConfigurationId != 0)
            {
                // check if we have a reference sensor setup
                if (referenceSensors == null)
                {
                    referenceSensors = sensors;
                    anySensor = true;
                }
                else // check for any changes against reference sensors
                    CheckSensorsCompatibilityWithReference(sensors);
            }
            else
            {
                // save the installation id
                if (installationsWithoutSensors == null)
                    installationsWithoutSensors = new List<Installation.DataloggerInstallationSetup>();
                installationsWithoutSensors.Add(inst);
            }
        } // CheckInstallationSensors()


        /// <summary>
        /// Checks for a custom layout.
        /// </summary>
        /// <param name="layout"></param>
        void CheckLayout(LiftStation.StationLayoutSetup layout)
        {
            if (layout.UsesFirstVolumePercentages)
            {
                percentageLayoutFound = true;
                return;
            } // if

            // check min/max pumps
            if (layout.PumpCount < minPumpFound) minPumpFound = layout.PumpCount;
            if (layout.PumpCount > maxPumpFound) maxPumpFound = layout.PumpCount;

            // check for custom level counts
            if (layout.ActualLevelCount != layout.PumpCount + 1)
                customLevelCountFound = true;
        } // CheckLayout()


        /// <summary>
        /// Checks the compatibility of a sensors against the reference sensors.
        /// </summary>
        /// <param name="sensors">The DataloggerSensorsSetup instance.</param>
        void CheckSensorsCompatibilityWithReference(SN.DataloggerSensorsSetup sensors)
        {
            // compare field by field
            FindChanges(referenceSensors.Analog, sensors.Analog);
            FindChanges(referenceSensors.Digital1, sensors.Digital1);
            FindChanges(referenceSensors.Digital2, sensors.Digital2);
            FindChanges(referenceSensors.Digital3, sensors.Digital3);
            FindChanges(referenceSensors.Motor1, sensors.Motor1);
            FindChanges(referenceSensors.Motor2, sensors.Motor2);
            FindChanges(referenceSensors.Motor3, sensors.Motor3);
            FindChanges(referenceSensors.Power1, sensors.Power1);
            FindChanges(referenceSensors.Power2, sensors.Power2);
            FindChanges(referenceSensors.Power3, sensors.Power3);
            FindChanges(referenceSensors.Pulse4, sensors.Pulse4);
        } // CheckSensorsCompatibilityWithReference()


        /// <summary>
        /// Finds the changes between to analog setups.
        /// </summary>
        /// <param name="setup1">The setup to compare against.</param>
        /// <param name="setup2">The setup to compare.</param>
        /// <returns>Returns the difference between the setups.</returns>
        static SensorChanges FindChanges(SN.DataloggerAnalogSetup setup1, SN.DataloggerAnalogSetup setup2)
        {
            var changes = SensorChanges.None;

            return changes;
        } // FindChanges()


        /// <summary>
        /// Finds the changes between to digital setups.
        /// </summary>
        /// <param name="setup1">The setup to compare against.</param>
        /// <param name="setup2">The setup to compare.</param>
        /// <returns>Returns the difference between the setups.</returns>
        static SensorChanges FindChanges(SN.DataloggerDigitalSetup setup1, SN.DataloggerDigitalSetup setup2)
        {
            var changes = SensorChanges.None;

            return changes;
        } // FindChanges()


        /// <summary>
        /// Finds the changes between to motor setups.
        /// </summary>
        /// <param name="setup1">The setup to compare against.</param>
        /// <param name="setup2">The setup to compare.</param>
        /// <returns>Returns the difference between the setups.</returns>
        static SensorChanges FindChanges(SN.DataloggerMotorSetup setup1, SN.DataloggerMotorSetup setup2)
        {
            var changes = SensorChanges.None;

            if (setup1.Delta != setup2.Delta)
                changes |= SensorChanges.DeltaWye;

            return changes;
        } // FindChanges()


        /// <summary>
        /// Finds the changes between to power setups.
        /// </summary>
        /// <param name="setup1">The setup to compare against.</param>
        /// <param name="setup2">The setup to compare.</param>
        /// <returns>Returns the difference between the setups.</returns>
        static SensorChanges FindChanges(SN.DataloggerPowerSetup setup1, SN.DataloggerPowerSetup setup2)
        {
            var changes = SensorChanges.None;

            return changes;
        } // FindChanges()


        /// <summary>
        /// Finds the changes between to pulse setups.
        /// </summary>
        /// <param name="setup1">The setup to compare against.</param>
        /// <param name="setup2">The setup to compare.</param>
        /// <returns>Returns the difference between the setups.</returns>
        static SensorChanges FindChanges(SN.DataloggerPulseSetup setup1, SN.DataloggerPulseSetup setup2)
        {
            // compare the two setups as in the base class
            return FindChanges((SN.DataloggerDigitalSetup)setup1, (SN.DataloggerDigitalSetup)setup2);
        } // FindChanges()


        /// <summary>
        /// Validates the contents of an installation setup.
        /// </summary>
        /// <param name="project">The installation to validate.</param>
        /// <param name="validateLocation">If <c>true</c> validate the location inside this installation.</param>
        /// <param name="validateDevice">If <c>true</c> check whether this installation has a valid device.</param>
        void ValidateInstallation(General.SimpleProjectSetupBase project, bool validateLocation = true, bool validateDevice = true)
        {
            // check if this installation has a device
            if (validateDevice)
                CheckInstallationHasDevice(project);

            // check if the installation has a sensor configuration id
            CheckInstallationSensors(project);

            // check if this installation has a valid location setup
            if (validateLocation && project.Station != null)
                ValidateLocation(project.Station);
        } // ValidateInstallation()


        /// <summary>
        /// Validates the contents of a location.
        /// </summary>
        /// <param name="station">The station setup.</param>
        void ValidateLocation(LiftStation.StationSetup station)
        {
            // mark that we have a location and any layouts
            anyLocation = true;
            if (station.Layouts.Count > 0)
                anyLayout = true;
            if (station.Layouts.Count > 1)
                multipleLayouts = true;

            // check each layout for pump counts and custom settings
            foreach (LiftStation.StationLayoutSetup layout in station.Layouts)
                CheckLayout(layout);
        } // ValidateLocation()

        #endregion
    } // class ProjectContextValidator
} // namespace BriraRa.Project.Context
