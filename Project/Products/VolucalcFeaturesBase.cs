/*
 * Models the lift station flow products whose IO layout and options depend on the device serial
 * number. Construction keeps the connector list and starts on its last entry.
 * AdjustConfigurationForSerial then picks the first or second connector, refreshes the expansion
 * port and drops the cached function sets, which are rebuilt lazily from IsNewHardware and the
 * supported features. CreateDeviceIOs lets a subclass place its own IOs through
 * AddSpecificDeviceIOs before the builder adds the rest, and power sources, output functions and
 * function groups all widen on new hardware.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using System.Collections.Generic;

namespace BriraRa.Project.Products
{
    /// <summary>
    /// Base of the lift station flow products: pump inputs, pump control relays, level, pressure and flow output.
    /// With two connectors, the serial number chooses between the old one (first) and the new one (second).
    /// </summary>
    public abstract class VolucalcFeaturesBase : ValraVexFeaturesBase
    {
        private const int maxPumps = 4;

        private readonly ConnectorInfo[] connectors;

        /// <summary>
        /// Both sets depend on the serial number and are set back to null whenever it is adjusted,
        /// so the next read rebuilds them.
        /// </summary>
        private SortedSet<Functions.FunctionCode> digitalOutputFunctions; // Cached value
        private SortedSet<Functions.FunctionGroup> supportedFunctionGroups; // Cached value


        protected VolucalcFeaturesBase(ProductId productId, string initial, params ConnectorInfo[] connectors)
            : base(productId, initial)
        {
            this.connectors = connectors;
            // Until a serial number is known the last connector applies; with the two default
            // connectors that is the new one.
            Connector = connectors[connectors.Length - 1]; // Default for unknown serial number
        }


        /// <summary>
        /// Passes the old connector first and the new one second, the order
        /// AdjustConfigurationForSerial relies on.
        /// </summary>
        protected VolucalcFeaturesBase(ProductId productId, string initial)
            : this(productId, initial, ConnectorsFactory.Connector_G10, ConnectorsFactory.Connector_P9_G9)
        {
        }


        protected override void AdjustConfigurationForSerial()
        {
            base.AdjustConfigurationForSerial();

            // Kept for the comparison below, so the power source helper runs only when the
            // connector actually changes.
            var oldConnector = Connector;
            // A single connector, as for the SCADA product, is kept whatever the serial.
            if (connectors.Length > 1)
            {
                Connector = IsNewHardware ? connectors[1] : connectors[0];
            }
            // Existing IOs get their expansion port updated as well, since HasSerial485 may have
            // changed with the serial.
            UpdateExpansionPort(AllDeviceIOs);
            digitalOutputFunctions = null;
            supportedFunctionGroups = null;
            if (oldConnector != Connector)
            {
                UpdatePowerSourceHelper();
            }
        }


        protected override AbstractDeviceIO[] CreateDeviceIOs()
        {
            // Subclass IOs go in before the remaining IOs are added, and the expansion port is
            // then set on the finished array.
            var builder = new DeviceIOBuilder(connectors);
            AddSpecificDeviceIOs(builder);
            builder.AddRemainingVolucalcIOs();
            UpdateExpansionPort(builder.All);
            return builder.All;
        }


        private void UpdateExpansionPort(AbstractDeviceIO[] deviceIOs)
        {
            foreach (var io in deviceIOs)
            {
                var expansionPort = io as ExpansionPort;
                if (expansionPort != null)
                {
                    // Offers the RS485 expansion hardware only on serials that have it, and passes
                    // null otherwise.
                    expansionPort.SetAvailableHardwareIO(HasSerial485 ? new SortedSet<HardwareIOType> { HardwareIOType.ExpansionPort_RS485 } : null);
                }
            }
        }


        /// <summary>
        /// Lets a product place its own IOs before the remaining ones are added.
        /// </summary>
        protected virtual void AddSpecificDeviceIOs(DeviceIOBuilder builder)
        {
        }


        /// <summary>
        /// The RS485 expansion port (power modules) comes with the serial numbers from <see cref="ConnectorsFactory.Connector_G9_P9_Min_Serial_RS485"/>.
        /// </summary>
        protected bool HasSerial485
        {
            // Demo serials at or below DemoMaxSerial pass, as well as those at or above the RS485
            // threshold.
            get { return (Serial <= ConnectorsFactory.DemoMaxSerial) || (Serial >= ConnectorsFactory.Connector_G9_P9_Min_Serial_RS485); }
        }


        protected bool IsNewHardware
        {
            get { return (Serial <= ConnectorsFactory.DemoMaxSerial) || (Serial >= ConnectorsFactory.Connector_G9_Min_Serial); }
        }


        public override bool IsFlowAlgorithmSupported(FlowAlgorithm algorithm)
        {
            // Pump curve and volumetric algorithms require their matching feature flag; every
            // other algorithm is accepted.
            switch (algorithm)
            {
                case FlowAlgorithm.PumpCurves:
                    return SupportFeatures(DeviceFeatures.PumpCurves);
                case FlowAlgorithm.Volumetric:
                case FlowAlgorithm.VolumetricWithLevel:
                    return SupportFeatures(DeviceFeatures.VolumetricFlow);
                default:
                    return true;
            }
        }


        public override bool IsPowerControlEnabled { get { return true; } }


        public override int MaxPumps { get { return VolucalcFeaturesBase.maxPumps; } }


        protected override SortedSet<Functions.FunctionCode> SupportedDigitalOutputFunctions
        {
            get
            {
                if (digitalOutputFunctions == null)
                {
                    // The fourth function is modem control on new hardware and power control on
                    // old hardware.
                    digitalOutputFunctions = new SortedSet<Functions.FunctionCode>
                    {
                        Functions.FunctionCode.DigitalOutAlarm,
                        Functions.FunctionCode.DigitalOutManualControl,
                        Functions.FunctionCode.DigitalOutRemoteControl,
                        IsNewHardware ? Functions.FunctionCode.DigitalOutModemControl : Functions.FunctionCode.DigitalOutPowerControl,
                    };
                }
                return digitalOutputFunctions;
            }
        }


        public override DeviceFeatures SupportedFeatures
        {
            get
            {
                // Adds lift station flow and analog current or voltage inputs to the base
                // features, plus RS485 and power modules on serials that have them.
                var features = base.SupportedFeatures | DeviceFeatures.LiftStationFlow | DeviceFeatures.CurrentOrVoltageInputs;
                if (HasSerial485)
                {
                    features |= DeviceFeatures.Serial485 | DeviceFeatures.PowerModules;
                }
                return features;
            }
        }


        public override SortedSet<Functions.FunctionGroup> SupportedFunctionGroups
        {
            get
            {
                if (supportedFunctionGroups == null)
                {
                    supportedFunctionGroups = new SortedSet<Functions.FunctionGroup>
                    {
                        Functions.FunctionGroup.AnalogFlowOutput,
                        Functions.FunctionGroup.AnalogInputGeneric,
                        Functions.FunctionGroup.AnalogOutputGeneric,
                        Functions.FunctionGroup.DigitalInputGeneric,
                        Functions.FunctionGroup.DigitalOutputGeneric,
                        Functions.FunctionGroup.Level,
                        Functions.FunctionGroup.MeasuredFlow,
                        Functions.FunctionGroup.PowerSource,
                        Functions.FunctionGroup.Pressure,
                        Functions.FunctionGroup.PulseInputGeneric,
                        Functions.FunctionGroup.PulseInputVolume,
                        Functions.FunctionGroup.PulseOutputVolume,
                        Functions.FunctionGroup.PumpCurrent,
                        Functions.FunctionGroup.PumpVoltage,
                        Functions.FunctionGroup.Rain,
                    };
                    // These additions read IsNewHardware and SupportFeatures, so the set can
                    // differ after the serial changes, which is why AdjustConfigurationForSerial
                    // clears the cache.
                    if (IsNewHardware)
                    {
                        supportedFunctionGroups.Add(Functions.FunctionGroup.PowerOutput);
                    }
                    if (SupportFeatures(DeviceFeatures.PowerModules))
                    {
                        supportedFunctionGroups.Add(Functions.FunctionGroup.ExpansionPort);
                    }
                    if (SupportFeatures(DeviceFeatures.VariableSpeedMotors))
                    {
                        supportedFunctionGroups.Add(Functions.FunctionGroup.RotationSpeed);
                    }
                }
                return supportedFunctionGroups;
            }
        }


        public override PowerSources SupportedPowerSources
        {
            get
            {
                // Old hardware offers only AC adaptor and external battery, so the inherited
                // default power source falls back to the external battery there.
                return IsNewHardware
                    ? PowerSources.ACAdaptor | PowerSources.ExternalBattery | PowerSources.ACWithBatteryBackup | PowerSources.ExternalLithiumBattery | PowerSources.ACWithLithiumBatteryBackup
                    : PowerSources.ACAdaptor | PowerSources.ExternalBattery;
            }
        }


        public override bool SupportOverflowType(OverflowType type)
        {
            return true;
        }
    }
}
