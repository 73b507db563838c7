/*
 * Describes the SensorMaid product (initials "SM") on ValraVexFeaturesBase. The constructor fixes
 * a single connector, and CreateDeviceIOs hands that connector to a DeviceIOBuilder whose output
 * becomes the IO array. Digital-output functions and function groups are built on first read and
 * never cleared here. Neither depends on serial or power source. Feature flags extend the base
 * with current/voltage inputs and variable-speed motors, while variable speed itself defaults to
 * off.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using System.Collections.Generic;
using System.Drawing;

namespace BriraRa.Project.Products
{
    public sealed class SensorMaidFeatures : ValraVexFeaturesBase
    {
        private SortedSet<Functions.FunctionCode> digitalOutputFunctions;
        private SortedSet<Functions.FunctionGroup> supportedFunctionGroups;


        public SensorMaidFeatures()
            : base(ProductId.SensorMaid, "SM")
        {
            // CreateDeviceIOs reads this connector, so it has to be set here before the IOs are
            // built.
            Connector = ConnectorsFactory.Connector_P9_G9;
        }


        public override void Accept(IProductVisitor visitor)
        {
            visitor.Visit(this);
        }


        protected override AbstractDeviceIO[] CreateDeviceIOs()
        {
            var result = new DeviceIOBuilder(new ConnectorInfo[] {Connector});

            // No specific IOs are added first, so the array consists only of what
            // AddRemainingGenericIOs produces.
            result.AddRemainingGenericIOs();

            return result.All;
        }


        public override Image Image { get { return ProductsResources.SensorMaid_1; } }


        public override bool IsPowerControlEnabled { get { return true; } }


        public override bool OfficiallySupported { get { return false; } }


        public override string ProductName { get { return ProductsResources.DeviceSensorMaid; } }


        protected override SortedSet<Functions.FunctionCode> SupportedDigitalOutputFunctions
        {
            get
            {
                // Four digital-output functions are offered, against Mermaid's single alarm
                // function.
                if (digitalOutputFunctions == null)
                {
                    digitalOutputFunctions = new SortedSet<FunctionCode>
                    {
                        Functions.FunctionCode.DigitalOutAlarm,
                        Functions.FunctionCode.DigitalOutManualControl,
                        Functions.FunctionCode.DigitalOutModemControl,
                        Functions.FunctionCode.DigitalOutRemoteControl,
                    };
                }
                return digitalOutputFunctions;
            }
        }


        public override SortedSet<Functions.FunctionGroup> SupportedFunctionGroups
        {
            get
            {
                if (supportedFunctionGroups == null)
                {
                    // Fifteen fixed groups, including PowerOutput unconditionally, unlike the
                    // DM/PM products where it depends on power capabilities.
                    supportedFunctionGroups = new SortedSet<Functions.FunctionGroup>
                    {
                        Functions.FunctionGroup.AnalogInputGeneric,
                        Functions.FunctionGroup.AnalogOutputGeneric,
                        Functions.FunctionGroup.DigitalInputGeneric,
                        Functions.FunctionGroup.DigitalOutputGeneric, 
                        Functions.FunctionGroup.Level,
                        Functions.FunctionGroup.MeasuredFlow,
                        Functions.FunctionGroup.PowerOutput,
                        Functions.FunctionGroup.PowerSource,
                        Functions.FunctionGroup.Pressure,
                        Functions.FunctionGroup.PulseInputGeneric,
                        Functions.FunctionGroup.PulseInputVolume,
                        Functions.FunctionGroup.PumpCurrent,
                        Functions.FunctionGroup.PumpVoltage,
                        Functions.FunctionGroup.Rain,
                        Functions.FunctionGroup.RotationSpeed,
                    };
                }
                return supportedFunctionGroups;
            }
        }


        /// <summary>
        /// Extends the base flags rather than replacing them.
        /// </summary>
        public override DeviceFeatures SupportedFeatures { get { return (base.SupportedFeatures | DeviceFeatures.CurrentOrVoltageInputs | DeviceFeatures.VariableSpeedMotors); } }


        /// <summary>
        /// Internal batteries are not among the supported sources.
        /// </summary>
        public override PowerSources SupportedPowerSources { get { return PowerSources.ACAdaptor | PowerSources.ExternalBattery | PowerSources.ACWithBatteryBackup; } }


        /// <summary>
        /// Variable-speed motors are advertised in SupportedFeatures, yet the default for variable
        /// speed is off.
        /// </summary>
        protected override bool DefaultVariableSpeed { get { return false; } }
    }
}
