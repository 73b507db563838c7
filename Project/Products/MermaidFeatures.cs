/*
 * Describes the Mermaid product (initials "MM"), which has three pumps with three phase inputs
 * each, a few analog, rain and digital inputs, a relay, six infrared IOs and a status LED. Two
 * connector layouts exist. The constructor starts with the newer one, and
 * AdjustConfigurationForSerial chooses between them by serial number. CreateDeviceIOs builds a
 * single IO array and links it into both connectors by settings-position index, so whichever
 * connector is chosen already points at the IOs. The LED table is derived lazily from the device
 * IOs and discarded whenever UpdateConnectorLinks runs.
 */
using BriraRa.Project.Hardware;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BriraRa.Project.Products
{
    public sealed class MermaidFeatures : AbstractDevicesFeatures
    {
        // Constants
        //
        private const int ledCount = 17; // from hardware 18, from user configuration programing 16 (P1-3, P2-3, P3-3)
        /// <summary>
        /// Matches the three pump groups of PumpPhaseInput built in CreateDeviceIOs.
        /// </summary>
        private const int maxPumps = 3;

        // Private members
        //
        private readonly ConnectorInfo newConnector;
        /// <summary>
        /// Used only for serials that AdjustConfigurationForSerial does not treat as new.
        /// </summary>
        private readonly ConnectorInfo oldConnector;

        /// <summary>
        /// Built on first read and kept; nothing in this class clears it.
        /// </summary>
        private SortedSet<Functions.FunctionCode> digitalOutputFunctions;
        private SortedSet<Functions.FunctionGroup> supportedFunctionGroups;
        /// <summary>
        /// Built on first read of Leds and reset to null by UpdateConnectorLinks.
        /// </summary>
        private LedInfo[] leds;
        /// <summary>
        /// Allocated only the first time a serial outside the new ranges is checked, then reused.
        /// </summary>
        private int[] oldSerialsWithNewConnector;


        public MermaidFeatures()
            : base(ProductId.Mermaid, "MM")
        {
            this.oldConnector = ConnectorsFactory.Connector_MM_v1;
            this.newConnector = ConnectorsFactory.Connector_MM_v2;
            Connector = newConnector; // Default for unknown serial number
        }


        public override void Accept(IProductVisitor visitor)
        {
            visitor.Visit(this);
        }


        protected override void AdjustConfigurationForSerial()
        {
            base.AdjustConfigurationForSerial();

            // Serials up to DemoMaxSerial, or from Connector_MM_v2_Min_Serial on, count as new.
            // Any serial in between falls through to the exception list.
            bool isNewVersion = (Serial <= ConnectorsFactory.DemoMaxSerial) || (Serial >= ConnectorsFactory.Connector_MM_v2_Min_Serial);
            if (!isNewVersion)
            {
                if (oldSerialsWithNewConnector == null)
                {
                    oldSerialsWithNewConnector = new int[]
                    {
                        237737, 237741, 237751, 237754, // P - New and Purged
                        515007, 515024, 515036,         // PA - New and Purged
                        827804, 827805,                 // PA - New
                    };
                }
                // A serial in the middle range gets the new connector only if it appears exactly
                // in the list.
                isNewVersion = oldSerialsWithNewConnector.Contains(Serial);
            }
            Connector = isNewVersion ? newConnector : oldConnector;
        }


        protected override AbstractDeviceIO[] CreateDeviceIOs()
        {
            // Order matters here. Connector items pick IOs by SettingsPosition.Index, and Leds
            // reads the device IOs by position. Inserting or reordering entries shifts both. The
            // array holds 23 IOs: 16 terminals at indices 0–15, infrared at 16–21 and the status
            // LED at 22.
            AbstractDeviceIO[] result = new AbstractDeviceIO[]
            {
                // Bornes
                new PumpPhaseInput(1, 1, true),
                new PumpPhaseInput(1, 2, false),
                new PumpPhaseInput(1, 3, false),
                new PumpPhaseInput(2, 1, true),
                new PumpPhaseInput(2, 2, false),
                new PumpPhaseInput(2, 3, false),
                new PumpPhaseInput(3, 1, true),
                new PumpPhaseInput(3, 2, false),
                new PumpPhaseInput(3, 3, false),
                new PowerAntennaInput(),
                new AnalogInputMermaid(1),
                new RainInputMermaid(),
                new DigitalInputMermaid(1),
                new DigitalInputMermaid(2),
                new DigitalInputMermaid(3),
                new RelayOutputMermaid(),

                // Connettori
                new InfraredIO(1),
                new InfraredIO(2),
                new InfraredIO(3),
                new InfraredIO(4),
                new InfraredIO(5),
                new InfraredIO(6),

                new StatusLedMermaid(),
            };
            // Both layouts are linked, not just the current Connector, so a later switch by serial
            // needs no rebuild.
            LinkConnectorToDeviceIOs(result, oldConnector, newConnector);
            return result;
        }


        /// <summary>
        /// Mermaid starts with all pump phases enabled and runs on the AC adaptor by default.
        /// </summary>
        protected override bool DefaultAllPhases { get { return true; } }
        protected override Configuration.PowerSources? DefaultPowerSource { get { return Configuration.PowerSources.ACAdaptor; } }


        public override Image Image { get { return ProductsResources.Datalogger256; } }


        public override bool IsPowerControlEnabled { get { return false; } } // Because dosen't support it yet


        /// <summary>
        /// Leds diplayed in order from left to right.
        /// </summary>
        public LedInfo[] Leds
        {
            get
            {
                if (leds == null)
                {
                    // The last device IO supplies the labels of the first, alarm, LED.
                    var deviceIOs = ActualDeviceIOs;

                    // First led represent always the alarm
                    var alarmDeviceIO = deviceIOs[deviceIOs.Length - 1];
                    leds = new LedInfo[ledCount];
                    leds[0] = new LedInfo(alarmDeviceIO.MainLabel, alarmDeviceIO.SecondaryLabel);

                    // Other leds follow from left to right, so skip one and fill in reverse order
                    for (int i = 1; i < ledCount; i++)
                    {
                        // i runs from 1 to 16, reading indices 15 down to 0. So leds[1] takes
                        // index 15 and leds[16] takes index 0. With the array from CreateDeviceIOs
                        // that is the relay and then pump 1 phase 1. The infrared IOs are never
                        // read.
                        var deviceIO = deviceIOs[ledCount - i - 1];
                        leds[i] = new LedInfo(deviceIO.MainLabel, deviceIO.SecondaryLabel);
                    }
                }
                return leds;
            }
        }


        public override int MaxPumps { get { return MermaidFeatures.maxPumps; } }


        public override bool OfficiallySupported { get { return false; } }


        public override string ProductName { get { return ProductsResources.DeviceMermaid; } }


        public override string SerialPrefix { get { return string.Empty; } }


        /// <summary>
        /// Only the alarm function is offered for digital outputs.
        /// </summary>
        protected override SortedSet<Functions.FunctionCode> SupportedDigitalOutputFunctions
        {
            get
            {
                if (digitalOutputFunctions == null)
                {
                    digitalOutputFunctions = new SortedSet<Functions.FunctionCode>
                    {
                        Functions.FunctionCode.DigitalOutAlarm,
                    };
                }
                return digitalOutputFunctions;
            }
        }


        /// <summary>
        /// Replaces the base flags instead of extending them, so Mermaid reports only these two
        /// features.
        /// </summary>
        public override DeviceFeatures SupportedFeatures { get { return DeviceFeatures.CurrentOrVoltageInputs | DeviceFeatures.ConfigurableIO; } }


        /// <summary>
        /// A fixed set of ten groups that does not depend on power capabilities, so it never needs
        /// clearing.
        /// </summary>
        public override SortedSet<Functions.FunctionGroup> SupportedFunctionGroups
        {
            get
            {
                if (supportedFunctionGroups == null)
                {
                    supportedFunctionGroups = new SortedSet<Functions.FunctionGroup>
                    {
                        Functions.FunctionGroup.AnalogInputGeneric,
                        Functions.FunctionGroup.DigitalInputGeneric,
                        Functions.FunctionGroup.DigitalOutputGeneric,
                        Functions.FunctionGroup.Level,
                        Functions.FunctionGroup.PowerSource,
                        Functions.FunctionGroup.Pressure,
                        Functions.FunctionGroup.PulseInputGeneric,
                        Functions.FunctionGroup.PumpCurrent,
                        Functions.FunctionGroup.PumpVoltage, 
                        Functions.FunctionGroup.Rain,
                    };
                }
                return supportedFunctionGroups;
            }
        }


        public override Configuration.PowerSources SupportedPowerSources { get { return Configuration.PowerSources.InternalBatteries | Configuration.PowerSources.ACAdaptor; } }

        protected override void UpdateConnectorLinks()
        {
            base.UpdateConnectorLinks();

            // Clearing leds after the base relinks makes the next read take labels from the
            // current links.
            leds = null;
        }

        public override bool UseTwoLevelHardwareIOIdentification { get { return true; } }


        /// <summary>
        /// Points each item of every given connector at the IO whose array index equals the item's
        /// settings position. An index outside result throws IndexOutOfRangeException.
        /// </summary>
        private void LinkConnectorToDeviceIOs(AbstractDeviceIO[] result, params ConnectorInfo[] connectors)
        {
            foreach (var connector in connectors)
            {
                foreach (var connectorPosition in connector.Items)
                {
                    connectorPosition.DeviceIO = result[connectorPosition.SettingsPosition.Index];
                }
            }
        }
    }
}
