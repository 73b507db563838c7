/*
 * Builds the table of 21 device IO slots for a product and links each filled slot to the matching
 * positions on the connectors passed in. Every slot starts as one shared UnusedIO placeholder.
 * Callers first put specific IOs in place with Add, then call one AddRemaining method to fill each
 * slot that still holds the placeholder with a family default. Each Add also writes the device IO
 * into every connector entry at that position, and the label passes at the end work on those
 * connector entries. LabelInfo.Merge lays an override label over a default one field by field, and
 * LedInfo pairs a main label with a secondary label.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using System;
namespace BriraRa.Project.Hardware
{
    public class DeviceIOBuilder
    {
        /// <summary>
        /// Every Add writes into these connectors. SynchronizeOldConnectorsLabels reads the first
        /// one as the IO connector and the second as the power connector.
        /// </summary>
        private ConnectorInfo[] connectors;
        /// <summary>
        /// Indexed either by an IOSettingsZenviLia value cast to int or by
        /// IOSettingsPosition.Index, so both must stay below 21.
        /// </summary>
        private AbstractDeviceIO[] ioSettings;
        /// <summary>
        /// A slot counts as free only while it holds this exact instance, since the check compares
        /// references. A different UnusedIO object added to a slot makes that slot count as used.
        /// </summary>
        private UnusedIO unusedIO;
        public DeviceIOBuilder(params ConnectorInfo[] connectors)
        {
            this.connectors = connectors;
            int count = 21;
            this.ioSettings = new AbstractDeviceIO[count];
            unusedIO = new UnusedIO();
            for (int i = 0; i != count; ++i)
            {
                ioSettings[i] = unusedIO;
            }
        }
        /// <summary>
        /// Overwrites whatever the slot holds, so a later Add for the same position replaces an
        /// earlier one. Call this before any AddRemaining method, because those fill only slots
        /// that still hold the placeholder.
        /// </summary>
        public void Add(IOSettingsZenviLia position, AbstractDeviceIO deviceIO)
        {
            Add(IOSettingsPosition.From(position), deviceIO);
        }
        /// <summary>
        /// Each default is added only if its slot is still free, so IOs added earlier are kept.
        /// Relay labels are adjusted last, once every relay slot is filled.
        /// </summary>
        public void AddRemainingGenericIOs()
        {
            var position = IOSettingsZenviLia.AnalogOut1;
            if (IsUnusedDeviceIO(position))
                Add(position, new AnalogOutput());
            // Only input 1 passes true, so it gets AnalogInGeneric1 as its active function. Inputs
            // 2 to 6 start with FunctionCode.None and keep their generic function as the one they
            // may be set to.
            AddSensorMaidAnalogInput(1, IOSettingsZenviLia.AnalogIn1, FunctionCode.AnalogInGeneric1, true);
            AddSensorMaidAnalogInput(2, IOSettingsZenviLia.AnalogIn2, FunctionCode.AnalogInGeneric2, false);
            AddSensorMaidAnalogInput(3, IOSettingsZenviLia.AnalogIn3, FunctionCode.AnalogInGeneric3, false);
            AddSensorMaidAnalogInput(4, IOSettingsZenviLia.AnalogIn4, FunctionCode.AnalogInGeneric4, false);
            AddSensorMaidAnalogInput(5, IOSettingsZenviLia.AnalogIn5, FunctionCode.AnalogInGeneric5, false);
            AddSensorMaidAnalogInput(6, IOSettingsZenviLia.AnalogIn6, FunctionCode.AnalogInGeneric6, false);

            position = IOSettingsZenviLia.Relay1;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(1, 0, FunctionCode.None, false));
            position = IOSettingsZenviLia.Relay2;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(2, 0, FunctionCode.None, false));
            position = IOSettingsZenviLia.Relay3;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(3, 0, FunctionCode.None, false));
            position = IOSettingsZenviLia.Relay4;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(4, 0, FunctionCode.None, false));
            position = IOSettingsZenviLia.Relay5;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(5, 0, FunctionCode.None, false));
            position = IOSettingsZenviLia.Relay6;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(6, 0, FunctionCode.None, false));

            position = IOSettingsZenviLia.ExpansionPort;
            if (IsUnusedDeviceIO(position))
                Add(position, new ExpansionPort());
            position = IOSettingsZenviLia.DigitalIn1;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalInput(1));

            position = IOSettingsZenviLia.PowerOutput;
            if (IsUnusedDeviceIO(position))
                Add(position, new VdcOutput());
            position = IOSettingsZenviLia.ExternalBattery;
            if (IsUnusedDeviceIO(position))
                Add(position, new VdcExternalBattery());
            position = IOSettingsZenviLia.MainPowerSource;
            if (IsUnusedDeviceIO(position))
                Add(position, new VdcPower(HardwareIOType.PowerSupply_12VDC));

            AdjustLabelsForMissingRelays();
        }
        /// <summary>
        /// Fills the defaults for this family, then copies power-connector labels onto the IO
        /// connector. That last step needs at least two connectors.
        /// </summary>
        public void AddRemainingIOsFor_DM_LM_PM()
        {
            var position = IOSettingsZenviLia.AnalogOut1;
            if (IsUnusedDeviceIO(position))
                Add(position, new AnalogOutput());
            position = IOSettingsZenviLia.AnalogIn5;
            // Picks the colour index for AnalogIn6 so it differs from the colour of whatever
            // AnalogIn5 holds. If AnalogIn5 is still the placeholder, the placeholder's label
            // colour is checked instead.
            int nextArgbIndex = 4;
            var color = AnalogInput.FindColorWithArgbIndex(this.ioSettings[(int)position].DefaultMainLabel.Color);
            // Example: if the lookup returns 5, then 5 - 1 == 4, so AnalogIn6 is built with index
            // 5; a null result or any other value keeps index 4.
            if (color != null && color.Value - 1 == nextArgbIndex)
                ++nextArgbIndex;
            position = IOSettingsZenviLia.AnalogIn6;
            if (IsUnusedDeviceIO(position))
                Add(position, new AnalogInput(1, FunctionCode.None, FunctionCode.AnalogInGeneric1, nextArgbIndex));

            // These relay slots get output ids 1 and 2, not 5 and 6.
            position = IOSettingsZenviLia.Relay5;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(1, 4, FunctionCode.None, true));
            position = IOSettingsZenviLia.Relay6;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(2, 4, FunctionCode.DigitalOutAlarm, false));
            position = IOSettingsZenviLia.DigitalIn1;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalInput(1));

            // Fills the main power, external battery and power output slots. Each slot is checked
            // on its own, so the order does not matter.
            AddRemainingPowerIOs();

            position = IOSettingsZenviLia.BatteryStatus;
            if (IsUnusedDeviceIO(position))
                Add(position, new BatteryStatusInput());
            position = IOSettingsZenviLia.PowerControl;
            if (IsUnusedDeviceIO(position))
                Add(position, new PowerControlOutput());

            position = IOSettingsZenviLia.AcOrBattSource;
            if (IsUnusedDeviceIO(position))
                Add(position, new VdcPowerAcOrBatt(HardwareIOType.PowerSupply_12_24VDC));

            SynchronizeOldConnectorsLabels();
        }
        /// <summary>
        /// Uses the 12VDC main power supply. The families that call this add their own
        /// AC-or-battery source afterwards.
        /// </summary>
        private void AddRemainingPowerIOs()
        {
            var position = IOSettingsZenviLia.MainPowerSource;
            if (IsUnusedDeviceIO(position))
                Add(position, new VdcPower(HardwareIOType.PowerSupply_12VDC));
            position = IOSettingsZenviLia.ExternalBattery;
            if (IsUnusedDeviceIO(position))
                Add(position, new VdcExternalBattery());
            position = IOSettingsZenviLia.PowerOutput;
            if (IsUnusedDeviceIO(position))
                Add(position, new VdcOutput());
        }
        /// <summary>
        /// The same generalPumpInput flag is passed to all four pump inputs.
        /// </summary>
        public void AddRemainingVolucalcIOs(bool generalPumpInput = true)
        {
            var position = IOSettingsZenviLia.AnalogOut1;
            if (IsUnusedDeviceIO(position))
                Add(position, new FlowOutput(true));
            position = IOSettingsZenviLia.AnalogIn1;
            if (IsUnusedDeviceIO(position))
                Add(position, new PumpInput(1, generalPumpInput));
            position = IOSettingsZenviLia.AnalogIn2;
            if (IsUnusedDeviceIO(position))
                Add(position, new PumpInput(2, generalPumpInput));
            position = IOSettingsZenviLia.AnalogIn3;
            if (IsUnusedDeviceIO(position))
                Add(position, new PumpInput(3, generalPumpInput));
            position = IOSettingsZenviLia.AnalogIn4;
            if (IsUnusedDeviceIO(position))
                Add(position, new PumpInput(4, generalPumpInput));
            position = IOSettingsZenviLia.AnalogIn5;
            if (IsUnusedDeviceIO(position))
                Add(position, new LevelInput());
            position = IOSettingsZenviLia.AnalogIn6;
            if (IsUnusedDeviceIO(position))
                Add(position, new PressureInput(FunctionCode.PressurePumpOutput, false));

            position = IOSettingsZenviLia.Relay1;
            if (IsUnusedDeviceIO(position))
                Add(position, new PumpControlOutput(1));
            position = IOSettingsZenviLia.Relay2;
            if (IsUnusedDeviceIO(position))
                Add(position, new PumpControlOutput(2));
            position = IOSettingsZenviLia.Relay3;
            if (IsUnusedDeviceIO(position))
                Add(position, new PumpControlOutput(3));
            position = IOSettingsZenviLia.Relay4;
            if (IsUnusedDeviceIO(position))
                Add(position, new PumpControlOutput(4));
            position = IOSettingsZenviLia.Relay5;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(1, 4, FunctionCode.None, true));
            position = IOSettingsZenviLia.Relay6;
            if (IsUnusedDeviceIO(position))
                Add(position, new DigitalOutput(2, 4, FunctionCode.DigitalOutAlarm, false));

            position = IOSettingsZenviLia.ExpansionPort;
            if (IsUnusedDeviceIO(position))
                Add(position, new ExpansionPort());
            position = IOSettingsZenviLia.DigitalIn1;
            if (IsUnusedDeviceIO(position))
                Add(position, new RainInput());
            
            AddRemainingPowerIOs();

            position = IOSettingsZenviLia.AcOrBattSource;
            if (IsUnusedDeviceIO(position))
                Add(position, new VdcPowerAcOrBatt(HardwareIOType.PowerSupply_12VDC));

            // Runs last so the check sees the final relay set on each connector.
            AdjustLabelsForMissingRelays();
        }
        /// <summary>
        /// Returns the builder's own array, not a copy, so any change made through it changes the
        /// builder's slots.
        /// </summary>
        public AbstractDeviceIO[] All { get { return this.ioSettings; } }
        /// <summary>
        /// A connector that lacks this position is skipped. A connector that has it points at the
        /// same deviceIO object as the slot.
        /// </summary>
        private void Add(IOSettingsPosition position, AbstractDeviceIO deviceIO)
        {
            ioSettings[position.Index] = deviceIO;
            foreach (var item in connectors)
            {
                ConnectorPositionInfo connectorIOInfo;
                if (item.TryGetValue(position, out connectorIOInfo))
                {
                    connectorIOInfo.DeviceIO = deviceIO;
                }
            }
        }
        /// <summary>
        /// None of the calls here override allowsMotorInputs, so it is always true.
        /// </summary>
        private void AddSensorMaidAnalogInput(int id, IOSettingsZenviLia position, FunctionCode function, bool usesByDefault, bool allowsMotorInputs = true)
        {
            if (IsUnusedDeviceIO(position))
            {
                var defaultFunction = (usesByDefault) ? function : FunctionCode.None;
                Add(position, new AnalogInputSensorMaid(id, defaultFunction, function, allowsMotorInputs));
            }
        }
        /// <summary>
        /// Fixes relay labels connector by connector, working on the connector entries rather than
        /// on the IO slots.
        /// </summary>
        private void AdjustLabelsForMissingRelays()
        {
            var dict = new System.Collections.Generic.SortedDictionary<int, ConnectorPositionInfo>();
            foreach (var connector in connectors)
            {
                // On G10 only the first DigitalOutput gets a label override, and the break stops
                // the scan there. Its dictionary therefore stays empty and the gap check below
                // does nothing for that connector.
                bool isG10 = (connector.Id == ConnectorId.G10);
                dict.Clear();
                foreach (var item in connector.Items)
                {
                    var digitalOutput = item.DeviceIO as DigitalOutput;
                    if (digitalOutput != null)
                    {
                        if (isG10)
                        {
                            // Takes the colours from slot 11 and sets a fixed text. ShortText is
                            // left null, so LabelInfo.Merge falls back to the default short text.
                            var mainPower = ioSettings[11];
                            item.MainLabelOverride = new LabelInfo()
                            {
                                Color = mainPower.MainLabel.Color,
                                TextColor = mainPower.MainLabel.TextColor,
                                Text = IOLabelResources.TelveTiaDigitalOutput,
                            };
                            break;
                        }
                        // Sorted by OutputId. Two outputs with the same id on one connector make
                        // Add throw ArgumentException.
                        dict.Add(digitalOutput.OutputId, item);
                    }
                }
                // index is the rank of each output in ascending id order, starting at 1.
                int index = 1;
                foreach (var pair in dict)
                {
                    // Example: ids {1, 3}. Id 1 has rank 1 and is left alone. Id 3 has rank 2, and
                    // since 3 > 2 it takes the text of slot 7 + 2 - 1 = 8 but keeps its own
                    // colours. Once a gap appears, every later id also exceeds its rank, because
                    // the ids are distinct and sorted.
                    if (pair.Key > index)
                    {
                        var labelInfoDefault = this.ioSettings[7 + index - 1].MainLabel;
                        var labeInfoDeviceIO = pair.Value.DeviceIO.MainLabel;
                        pair.Value.MainLabelOverride = new LabelInfo()
                        {
                            Color = labeInfoDeviceIO.Color,
                            TextColor = labeInfoDeviceIO.TextColor,
                            Text = labelInfoDefault.Text,
                        };
                    }
                    ++index;
                }
            }
        }
        /// <summary>
        /// Two overloads take the same reference test, one for the enum position and one for the
        /// IOSettingsPosition.
        /// </summary>
        private bool IsUnusedDeviceIO(IOSettingsZenviLia position)
        {
            return ioSettings[(int)position] == unusedIO;
        }
        private bool IsUnusedDeviceIO(IOSettingsPosition position)
        {
            return ioSettings[position.Index] == unusedIO;
        }
        /// <summary>
        /// Throws IndexOutOfRangeException if fewer than two connectors were passed in.
        /// </summary>
        private void SynchronizeOldConnectorsLabels()
        {
            ConnectorInfo ioConnector = connectors[0];
            ConnectorInfo powerConnector = connectors[1];

            foreach (var index in new IOSettingsPosition[] { IOSettingsPosition.From(IOSettingsZenviLia.PowerControl), IOSettingsPosition.From(IOSettingsZenviLia.BatteryStatus) })
            {
                ConnectorPositionInfo item;
                if (powerConnector.TryGetValue(index, out item))
                {
                    // Item.Position is treated as 1-based here, so position 1 maps to the first
                    // entry of the IO connector.
                    var ioItem = ioConnector[item.Position - 1];
                    // Takes the device IO's current main and secondary labels and stores them as
                    // the IO connector entry's overrides.
                    ioItem.MainLabelOverride = item.DeviceIO.MainLabel;
                    ioItem.SecondaryLabelOverride = item.DeviceIO.SecondaryLabel;
                }
            }
        }
    }
    public class LabelInfo
    {
        public string ShortText { get; set; }
        public string Text { get; set; }
        public System.Drawing.Color Color { get; set; }
        public System.Drawing.Color TextColor { get; set; }
        /// <summary>
        /// With a null override, returns labelDefault itself rather than a copy. Otherwise builds a
        /// new label, taking each field from the override unless it is unset: Color.Empty for the
        /// colours, null for the texts. Example: an override with only Text set keeps the default's
        /// colours and ShortText. An unset Color property equals Color.Empty, so colours left out
        /// of an initializer fall back to the default.
        /// </summary>
        public static LabelInfo Merge(LabelInfo labelDefault, LabelInfo labelOverride)
        {
            if (labelOverride != null)
            {
                return new LabelInfo()
                {
                    Color = (labelOverride.Color != System.Drawing.Color.Empty) ? labelOverride.Color : labelDefault.Color,
                    ShortText = (labelOverride.ShortText != null) ? labelOverride.ShortText : labelDefault.ShortText,
                    TextColor = (labelOverride.TextColor != System.Drawing.Color.Empty) ? labelOverride.TextColor : labelDefault.TextColor,
                    Text = (labelOverride.Text != null) ? labelOverride.Text : labelDefault.Text,
                };
            }
            return labelDefault;
        }
    }
    /// <summary>
    /// Both labels are set only in the constructor and have private setters, so outside code cannot
    /// replace them afterwards.
    /// </summary>
    public class LedInfo
    {
        public LedInfo(LabelInfo mainInfo, LabelInfo secondaryInfo)
        {
            MainLabelInfo = mainInfo;
            SecondaryLabelInfo = secondaryInfo;
        }
        public LabelInfo MainLabelInfo { get; private set; }
        public LabelInfo SecondaryLabelInfo { get; private set; }
    }
}
