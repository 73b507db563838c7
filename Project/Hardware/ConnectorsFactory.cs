/*
 * Describes each supported hardware connector as a ConnectorInfo. Each one holds an id and an
 * ordered list of positions, and each position ties a pair of numbers to an IO setting from
 * Configuration. Some positions also carry a flag, a second setting or a replacement label. Every
 * connector property builds its description from scratch on each read, so callers always get a new
 * object and nothing is cached or shared between reads. The two label properties at the end supply
 * the color overrides that some connector getters attach to their DigitalIn1 or AnalogIn3
 * positions, and System.Drawing provides the Color values used in them.
 */
using System.Drawing;

namespace BriraRa.Project.Hardware
{
    /// <summary>
    /// Builds connectors
    /// </summary>
    public static class ConnectorsFactory
    {
        #region Public Fields
        /// <summary>
        /// First serial number with IR connector for G9+P9 set
        /// </summary>
        public static int Connector_G9_P9_Min_Serial_RS485 = 166500;

        /// <summary>
        /// MIN servial nr with G9
        /// </summary>
        public static int Connector_G9_Min_Serial = 130000;

        /// <summary>
        /// First serial number with IR connector
        /// </summary>
        public static int Connector_MM_v2_Min_Serial = 900000;

        #endregion Public Fields

        #region Public Properties
        /// <summary>
        /// Gets the connector g2.
        /// </summary>
        /// <value>The connector g2.</value>
        public static ConnectorInfo Connector_G2
        {
            // Builds a new two-position description on each read, with both positions numbered
            // under group 1.
            get
            {
                // DigitalIn1 passes the flag as true, while AcOrBattSource uses the overload
                // without a flag; unlike G5 and G10, this DigitalIn1 position attaches no
                // OldDigitalInLabel override.
                return new ConnectorInfo(ConnectorId.G2, new ConnectorPositionInfo(1, 1, Configuration.IOSettingsZenviLia.DigitalIn1, true),
                    new ConnectorPositionInfo(1, 2, Configuration.IOSettingsZenviLia.AcOrBattSource));
            }
        }

        /// <summary>
        /// Gets the G5 AC.
        /// </summary>
        /// <value>The G5 AC.</value>
        public static ConnectorInfo Connector_G5_AC
        {
            // Returns a new five-position description each time it is read, so changing the
            // returned object does not affect later reads.
            get
            {
                // Positions 1 to 4 pass true and position 5 passes false explicitly, and position
                // 4 replaces its main label with OldDigitalInLabel. Only positions 2 and 3 differ
                // from Connector_G5_Batt.
                return new ConnectorInfo(ConnectorId.G5_AC, new ConnectorPositionInfo(1, 1, Configuration.IOSettingsZenviLia.AnalogIn5, true),
                    new ConnectorPositionInfo(1, 2, Configuration.IOSettingsZenviLia.AnalogIn6, true),
                    new ConnectorPositionInfo(1, 3, Configuration.IOSettingsZenviLia.Relay5, true),
                    new ConnectorPositionInfo(1, 4, Configuration.IOSettingsZenviLia.DigitalIn1, true) { MainLabelOverride = OldDigitalInLabel }, 
                    new ConnectorPositionInfo(1, 5, Configuration.IOSettingsZenviLia.AcOrBattSource, false));
            }
        }

        /// <summary>
        /// Gets the g5 batt.
        /// </summary>
        /// <value>The g5 batt.</value>
        public static ConnectorInfo Connector_G5_Batt
        {
            // Has the same five positions as Connector_G5_AC, except that positions 2 and 3 use
            // the overload taking two settings instead of a setting and a flag.
            get
            {
                // Position 2 passes BatteryStatus before AnalogIn6, and position 3 passes
                // PowerControl before Relay5, which are the settings the AC variant places alone
                // on those positions. Positions 1, 4 and 5 match the AC variant, including the
                // OldDigitalInLabel override on position 4.
                return new ConnectorInfo(ConnectorId.G5_Batt, new ConnectorPositionInfo(1, 1, Configuration.IOSettingsZenviLia.AnalogIn5, true),
                    new ConnectorPositionInfo(1, 2, Configuration.IOSettingsZenviLia.BatteryStatus, Configuration.IOSettingsZenviLia.AnalogIn6),
                    new ConnectorPositionInfo(1, 3, Configuration.IOSettingsZenviLia.PowerControl, Configuration.IOSettingsZenviLia.Relay5),
                    new ConnectorPositionInfo(1, 4, Configuration.IOSettingsZenviLia.DigitalIn1, true) { MainLabelOverride = OldDigitalInLabel },
                    new ConnectorPositionInfo(1, 5, Configuration.IOSettingsZenviLia.AcOrBattSource, false));
            }
        }

        /// <summary>
        /// Gets the connector g9.
        /// </summary>
        /// <value>The connector g9.</value>
        public static ConnectorInfo Connector_G9
        {
            // Nine positions, all in group 1, numbered 1 to 9 in order, with no label overrides.
            get
            {
                // PowerOutput, ExternalBattery and MainPowerSource are created without the flag
                // argument, while the six signal positions pass true. Connector_P9_G9 repeats
                // these nine entries unchanged as its group 2, so an edit here is not reflected
                // there.
                return new ConnectorInfo(
                    ConnectorId.G9,
                    new ConnectorPositionInfo(1, 1, Configuration.IOSettingsZenviLia.PowerOutput),
                    new ConnectorPositionInfo(1, 2, Configuration.IOSettingsZenviLia.AnalogOut1, true),
                    new ConnectorPositionInfo(1, 3, Configuration.IOSettingsZenviLia.Relay5, true),
                    new ConnectorPositionInfo(1, 4, Configuration.IOSettingsZenviLia.Relay6, true),
                    new ConnectorPositionInfo(1, 5, Configuration.IOSettingsZenviLia.AnalogIn5, true),
                    new ConnectorPositionInfo(1, 6, Configuration.IOSettingsZenviLia.AnalogIn6, true),
                    new ConnectorPositionInfo(1, 7, Configuration.IOSettingsZenviLia.DigitalIn1, true),
                    new ConnectorPositionInfo(1, 8, Configuration.IOSettingsZenviLia.ExternalBattery),
                    new ConnectorPositionInfo(1, 9, Configuration.IOSettingsZenviLia.MainPowerSource)
                );
            }
        }

        /// <summary>
        /// Gets the connector g10.
        /// </summary>
        /// <value>The connector g10.</value>
        public static ConnectorInfo Connector_G10
        {
            // Ten positions in a single group, rebuilt on every access like the other connectors.
            get
            {
                // Position 4 (AnalogIn3) takes OldPump3Label and position 9 (DigitalIn1) takes
                // OldDigitalInLabel. The flag is passed as true on positions 1 to 9 and omitted on
                // position 10, AcOrBattSource.
                return new ConnectorInfo(
                    ConnectorId.G10,
                    new ConnectorPositionInfo(1, 1, Configuration.IOSettingsZenviLia.AnalogOut1, true),
                    new ConnectorPositionInfo(1, 2, Configuration.IOSettingsZenviLia.AnalogIn1, true),
                    new ConnectorPositionInfo(1, 3, Configuration.IOSettingsZenviLia.AnalogIn2, true),
                    new ConnectorPositionInfo(1, 4, Configuration.IOSettingsZenviLia.AnalogIn3, true) { MainLabelOverride = OldPump3Label },
                    new ConnectorPositionInfo(1, 5, Configuration.IOSettingsZenviLia.AnalogIn4, true),
                    new ConnectorPositionInfo(1, 6, Configuration.IOSettingsZenviLia.AnalogIn5, true),
                    new ConnectorPositionInfo(1, 7, Configuration.IOSettingsZenviLia.AnalogIn6, true),
                    new ConnectorPositionInfo(1, 8, Configuration.IOSettingsZenviLia.Relay5, true),
                    new ConnectorPositionInfo(1, 9, Configuration.IOSettingsZenviLia.DigitalIn1, true) { MainLabelOverride = OldDigitalInLabel },
                    new ConnectorPositionInfo(1, 10, Configuration.IOSettingsZenviLia.AcOrBattSource)
                );
                    
            }
        }

        /// <summary>
        /// Gets the mermaid connector v1.
        /// </summary>
        /// <value>The mermaid connector v1.</value>
        public static ConnectorInfo Connector_MM_v1
        {
            // Builds 23 positions: sixteen in group 1, six in group 2 and one in group 3. Label
            // overrides are set only on group 1 positions 1 to 15.
            get
            {
                // Each pump label is white with black text and takes its text from a resource. The
                // label is assigned to all three phase positions of its pump, so positions 1 to 3
                // share the first motor text.
                var pump1 = new LabelInfo { Color = Color.White, TextColor = Color.Black, Text = IOLabelResources.MermaidMotor1 };
                // Assigned to positions 4 to 6, the three phases of the second pump.
                var pump2 = new LabelInfo { Color = Color.White, TextColor = Color.Black, Text = IOLabelResources.MermaidMotor2 };
                // Assigned to positions 7 to 9, the three phases of the third pump.
                var pump3 = new LabelInfo { Color = Color.White, TextColor = Color.Black, Text = IOLabelResources.MermaidMotor3 };
                // Uses the same colors as the pump labels but sets no Text, and is applied to
                // positions 10 and 11.
                var defaultStyle = new LabelInfo { Color = Color.White, TextColor = Color.Black };
                // Digital inputs appear in reverse order, 3, 2 and 1 on positions 13 to 15, with
                // green, red and white labels; Connector_MM_v2 lists them 1, 2, 3. Position 12
                // formats the MermaidPulseInput resource with 4 filling placeholder {0}, and a
                // placeholder index above 0 would make string.Format throw FormatException.
                // Position 16 and groups 2 and 3 have no overrides.
                return new ConnectorInfo(
                    ConnectorId.MM_v1,
                    new ConnectorPositionInfo(1, 1, Configuration.IOSettingsMerzenviLia.MermaidPump1Phase1) { MainLabelOverride = pump1 },
                    new ConnectorPositionInfo(1, 2, Configuration.IOSettingsMerzenviLia.MermaidPump1Phase2) { MainLabelOverride = pump1 },
                    new ConnectorPositionInfo(1, 3, Configuration.IOSettingsMerzenviLia.MermaidPump1Phase3) { MainLabelOverride = pump1 },
                    new ConnectorPositionInfo(1, 4, Configuration.IOSettingsMerzenviLia.MermaidPump2Phase1) { MainLabelOverride = pump2 },
                    new ConnectorPositionInfo(1, 5, Configuration.IOSettingsMerzenviLia.MermaidPump2Phase2) { MainLabelOverride = pump2 },
                    new ConnectorPositionInfo(1, 6, Configuration.IOSettingsMerzenviLia.MermaidPump2Phase3) { MainLabelOverride = pump2 },
                    new ConnectorPositionInfo(1, 7, Configuration.IOSettingsMerzenviLia.MermaidPump3Phase1) { MainLabelOverride = pump3 },
                    new ConnectorPositionInfo(1, 8, Configuration.IOSettingsMerzenviLia.MermaidPump3Phase2) { MainLabelOverride = pump3 },
                    new ConnectorPositionInfo(1, 9, Configuration.IOSettingsMerzenviLia.MermaidPump3Phase3) { MainLabelOverride = pump3 },
                    new ConnectorPositionInfo(1, 10, Configuration.IOSettingsMerzenviLia.MermaidPowerAntenna) { MainLabelOverride = defaultStyle },
                    new ConnectorPositionInfo(1, 11, Configuration.IOSettingsMerzenviLia.MermaidAnalogInput) { MainLabelOverride = defaultStyle },
                    new ConnectorPositionInfo(1, 12, Configuration.IOSettingsMerzenviLia.MermaidPulseInput) { MainLabelOverride = new LabelInfo { Text = string.Format(IOLabelResources.MermaidPulseInput, 4) } },
                    new ConnectorPositionInfo(1, 13, Configuration.IOSettingsMerzenviLia.MermaidDigitalInput3) { MainLabelOverride = new LabelInfo { Color = Color.Green, TextColor = Color.White } },
                    new ConnectorPositionInfo(1, 14, Configuration.IOSettingsMerzenviLia.MermaidDigitalInput2) { MainLabelOverride = new LabelInfo { Color = Color.Red, TextColor = Color.White } },
                    new ConnectorPositionInfo(1, 15, Configuration.IOSettingsMerzenviLia.MermaidDigitalInput1) { MainLabelOverride = new LabelInfo { Color = Color.White, TextColor = Color.Black} },
                    new ConnectorPositionInfo(1, 16, Configuration.IOSettingsMerzenviLia.MermaidRelayOut),
                    new ConnectorPositionInfo(2, 1, Configuration.IOSettingsMerzenviLia.MermaidIrVcc),
                    new ConnectorPositionInfo(2, 2, Configuration.IOSettingsMerzenviLia.MermaidIrGnd),
                    new ConnectorPositionInfo(2, 3, Configuration.IOSettingsMerzenviLia.MermaidIrRx),
                    new ConnectorPositionInfo(2, 4, Configuration.IOSettingsMerzenviLia.MermaidIrTx),
                    new ConnectorPositionInfo(2, 5, Configuration.IOSettingsMerzenviLia.MermaidIrSht),
                    new ConnectorPositionInfo(2, 6, Configuration.IOSettingsMerzenviLia.MermaidIrIrd),
                    new ConnectorPositionInfo(3, 1, Configuration.IOSettingsMerzenviLia.MermaidStatusLed)
                );
            }
        }

        /// <summary>
        /// Gets the mermaid connector v2.
        /// </summary>
        /// <value>The mermaid connector v2.</value>
        public static ConnectorInfo Connector_MM_v2
        {
            // Has the same 23 positions and settings as Connector_MM_v1, except that digital
            // inputs 1 to 3 sit on positions 13 to 15 in ascending order.
            get
            {
                // No position sets a label override, so none of the pump, pulse or colored
                // digital-input labels from the v1 connector are applied here.
                return new ConnectorInfo(
                    ConnectorId.MM_v2,
                    new ConnectorPositionInfo(1, 1, Configuration.IOSettingsMerzenviLia.MermaidPump1Phase1),
                    new ConnectorPositionInfo(1, 2, Configuration.IOSettingsMerzenviLia.MermaidPump1Phase2),
                    new ConnectorPositionInfo(1, 3, Configuration.IOSettingsMerzenviLia.MermaidPump1Phase3),
                    new ConnectorPositionInfo(1, 4, Configuration.IOSettingsMerzenviLia.MermaidPump2Phase1),
                    new ConnectorPositionInfo(1, 5, Configuration.IOSettingsMerzenviLia.MermaidPump2Phase2),
                    new ConnectorPositionInfo(1, 6, Configuration.IOSettingsMerzenviLia.MermaidPump2Phase3),
                    new ConnectorPositionInfo(1, 7, Configuration.IOSettingsMerzenviLia.MermaidPump3Phase1),
                    new ConnectorPositionInfo(1, 8, Configuration.IOSettingsMerzenviLia.MermaidPump3Phase2),
                    new ConnectorPositionInfo(1, 9, Configuration.IOSettingsMerzenviLia.MermaidPump3Phase3),
                    new ConnectorPositionInfo(1, 10, Configuration.IOSettingsMerzenviLia.MermaidPowerAntenna),
                    new ConnectorPositionInfo(1, 11, Configuration.IOSettingsMerzenviLia.MermaidAnalogInput),
                    new ConnectorPositionInfo(1, 12, Configuration.IOSettingsMerzenviLia.MermaidPulseInput),
                    new ConnectorPositionInfo(1, 13, Configuration.IOSettingsMerzenviLia.MermaidDigitalInput1),
                    new ConnectorPositionInfo(1, 14, Configuration.IOSettingsMerzenviLia.MermaidDigitalInput2),
                    new ConnectorPositionInfo(1, 15, Configuration.IOSettingsMerzenviLia.MermaidDigitalInput3),
                    new ConnectorPositionInfo(1, 16, Configuration.IOSettingsMerzenviLia.MermaidRelayOut),
                    new ConnectorPositionInfo(2, 1, Configuration.IOSettingsMerzenviLia.MermaidIrVcc),
                    new ConnectorPositionInfo(2, 2, Configuration.IOSettingsMerzenviLia.MermaidIrGnd),
                    new ConnectorPositionInfo(2, 3, Configuration.IOSettingsMerzenviLia.MermaidIrRx),
                    new ConnectorPositionInfo(2, 4, Configuration.IOSettingsMerzenviLia.MermaidIrTx),
                    new ConnectorPositionInfo(2, 5, Configuration.IOSettingsMerzenviLia.MermaidIrSht),
                    new ConnectorPositionInfo(2, 6, Configuration.IOSettingsMerzenviLia.MermaidIrIrd),
                    new ConnectorPositionInfo(3, 1, Configuration.IOSettingsMerzenviLia.MermaidStatusLed)
                );
            }
        }

        /// <summary>
        /// Gets the connector p9 G9.
        /// </summary>
        /// <value>The connector p9 G9.</value>
        public static ConnectorInfo Connector_P9_G9
        {
            // Combines two nine-position groups into one description of 18 positions.
            get
            {
                // Group 1 holds Relay1 to Relay4, ExpansionPort and AnalogIn1 to AnalogIn4. Group
                // 2 copies Connector_G9's numbers, settings and flags exactly, and its DigitalIn1
                // position has no OldDigitalInLabel override.
                return new ConnectorInfo(
                    ConnectorId.P9_G9,
                    new ConnectorPositionInfo(1, 1, Configuration.IOSettingsZenviLia.Relay1, true),
                new ConnectorPositionInfo(1, 2, Configuration.IOSettingsZenviLia.Relay2, true),
                    new ConnectorPositionInfo(1, 3, Configuration.IOSettingsZenviLia.Relay3, true),
                    new ConnectorPositionInfo(1, 4, Configuration.IOSettingsZenviLia.Relay4, true),
                    new ConnectorPositionInfo(1, 5, Configuration.IOSettingsZenviLia.ExpansionPort),
                    new ConnectorPositionInfo(1, 6, Configuration.IOSettingsZenviLia.AnalogIn1, true),
                    new ConnectorPositionInfo(1, 7, Configuration.IOSettingsZenviLia.AnalogIn2, true),
                    new ConnectorPositionInfo(1, 8, Configuration.IOSettingsZenviLia.AnalogIn3, true),
                    new ConnectorPositionInfo(1, 9, Configuration.IOSettingsZenviLia.AnalogIn4, true),
                    new ConnectorPositionInfo(2, 1, Configuration.IOSettingsZenviLia.PowerOutput),
                    new ConnectorPositionInfo(2, 2, Configuration.IOSettingsZenviLia.AnalogOut1, true),
                    new ConnectorPositionInfo(2, 3, Configuration.IOSettingsZenviLia.Relay5, true),
                    new ConnectorPositionInfo(2, 4, Configuration.IOSettingsZenviLia.Relay6, true),
                    new ConnectorPositionInfo(2, 5, Configuration.IOSettingsZenviLia.AnalogIn5, true),
                    new ConnectorPositionInfo(2, 6, Configuration.IOSettingsZenviLia.AnalogIn6, true),
                    new ConnectorPositionInfo(2, 7, Configuration.IOSettingsZenviLia.DigitalIn1, true),
                    new ConnectorPositionInfo(2, 8, Configuration.IOSettingsZenviLia.ExternalBattery),
                    new ConnectorPositionInfo(2, 9, Configuration.IOSettingsZenviLia.MainPowerSource)
                );
            }
        }

        /// <summary>
        /// Gets the demo maximum serial.
        /// </summary>
        /// <value>The demo maximum serial.</value>
        public static int DemoMaxSerial
        {
            // Returns the constant 999 on every read; unlike the three serial fields above,
            // callers cannot reassign it.
            get { return 999; }
        }

        /// <summary>
        /// Gets the scada virtual connector.
        /// </summary>
        /// <value>The scada virtual connector.</value>
        public static ConnectorInfo ScadaVirtualConnector
        {
            // Seven positions, each repeating the numbers, setting and true flag that
            // Connector_P9_G9 uses for the same input.
            get
            {
                // Lists only analog inputs 1 to 6 and DigitalIn1, at group 1 positions 6 to 9 and
                // group 2 positions 5 to 7. The numbers are kept from P9_G9 rather than counted
                // from 1, which leaves gaps such as group 1 positions 1 to 5.
                return new ConnectorInfo(
                    ConnectorId.Scada,
                    new ConnectorPositionInfo(1, 6, Configuration.IOSettingsZenviLia.AnalogIn1, true),
                    new ConnectorPositionInfo(1, 7, Configuration.IOSettingsZenviLia.AnalogIn2, true),
                    new ConnectorPositionInfo(1, 8, Configuration.IOSettingsZenviLia.AnalogIn3, true),
                    new ConnectorPositionInfo(1, 9, Configuration.IOSettingsZenviLia.AnalogIn4, true),
                    new ConnectorPositionInfo(2, 5, Configuration.IOSettingsZenviLia.AnalogIn5, true),
                    new ConnectorPositionInfo(2, 6, Configuration.IOSettingsZenviLia.AnalogIn6, true),
                    new ConnectorPositionInfo(2, 7, Configuration.IOSettingsZenviLia.DigitalIn1, true)
                    );
            }
        }

        /// <summary>
        /// Label overide for old DigitalIn1 color
        /// </summary>
        public static LabelInfo OldDigitalInLabel
        {
            // Creates a new label on every read, so each position using it gets its own instance.
            // Color.FromArgb with three arguments yields an opaque color (alpha 255), and
            // TextColor and Text are not set here.
            get { return new LabelInfo { Color = Color.FromArgb(0, 152, 218) }; }
        }
        
        /// <summary>
        /// Label overide for old DigitalIn3 (used in G2, G5 as Pump3)
        /// </summary>
        public static LabelInfo OldPump3Label
        {
            // Follows the same pattern as OldDigitalInLabel with a different opaque color; in this
            // file it is attached only to the AnalogIn3 position of Connector_G10.
            get { return new LabelInfo { Color = Color.FromArgb(62, 64, 149) }; }
        }
        #endregion Public Properties
    }
}
