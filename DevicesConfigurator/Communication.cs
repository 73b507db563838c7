/*
 * Runs a wizard page that edits a device's Ethernet communication settings: whether internet use
 * is on, which data is sent (data and config files, MileTec basic events, important changes), the
 * two send delays, the server name and the fixed-IP choice. Communication_PreActivate decides from
 * the stored settings whether the page activates. Bandwidth_SetActive copies the configuration
 * into the controls. Control handlers mark modificationDone, keep the two delay combos consistent
 * and refresh the enabling and the info message. Communication_WizardNext and Bandwidth_Leave
 * write the controls back into the shared DeviceConfiguration. The preventUpdate counter mutes the
 * handlers while the code itself changes controls.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using BriraRa.Common;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Alarms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;

namespace BriraRa.DevicesConfigurator {
    public partial class Communication : Wizard.UI.InternalWizardPage {
        /// <summary>
        /// Shared configuration taken from the wizard model; every load and save on this page reads
        /// and writes this object directly.
        /// </summary>
        private readonly DeviceConfiguration configuration;

        /// <summary>
        /// True once the user changed something, or once Communication_PreActivate found a non-zero
        /// stored data-file delay. While false, UpdateFromSettings shows default delays instead of
        /// the stored ones, and ValidateAndSave writes the UI back once.
        /// </summary>
        private bool modificationDone;
        /// <summary>
        /// A counter rather than a flag, so nested suppressions unwind correctly. Every handler
        /// does nothing unless it is zero.
        /// </summary>
        private int preventUpdate;

        public Communication(IWizardConfigurationModel model) {
            InitializeComponent();
            configuration = model.Configuration;
        }

        /// <summary>
        /// Moves the data-files selection forward to the first item whose span is at least the
        /// MileTec delay, so files are never sent more often than MileTec data. Example: MileTec 3
        /// hours with data files at 15 minutes skips 15 min, 30 min and 1 hour, then stops at 3
        /// hours (index 3). It never moves the selection earlier.
        /// </summary>
        private void AdjustDataFileDelay() {
            TimeSpan? delayMileTec = GetSelectedDelay(comboBoxMileTecData);
            Int32 index = comboBoxDataFiles.SelectedIndex;
            while (index != comboBoxDataFiles.Items.Count) {
                TimeSpan delayDataFiles = ((ComboItem) comboBoxDataFiles.Items[index]).Span;
                // A null MileTec delay makes this lifted comparison false, so the loop runs to the
                // end and the last item is chosen.
                if (delayDataFiles >= delayMileTec)
                    break;
                index++;
            }
            // No item is long enough, so fall back to the longest entry.
            if (index == comboBoxDataFiles.Items.Count)
                index--;
            if (index != comboBoxDataFiles.SelectedIndex) {
                // Muted so the data combo's SelectedIndexChanged does not call AdjustMileTecDelay
                // back and bounce between the two combos.
                ++preventUpdate;
                try {
                    comboBoxDataFiles.SelectedIndex = index;
                }
                finally {
                    --preventUpdate;
                }
            }
        }

        /// <summary>
        /// Moves the MileTec selection back to the last item whose span does not exceed the
        /// data-files delay. Example: data files 1 hour with MileTec once per day (index 11) walks
        /// through 12h, 6h and 3h, then stops at 1 hour (index 7). Index 0 (immediate) is never
        /// tested, so the walk always ends there at the latest.
        /// </summary>
        private void AdjustMileTecDelay() {
            TimeSpan? delayDataFiles = GetSelectedDelay(comboBoxDataFiles);
            Int32 index = comboBoxMileTecData.SelectedIndex;
            while (index > 0) {
                ComboItem item = (ComboItem) comboBoxMileTecData.Items[index];
                if (item.Span <= delayDataFiles)
                    break;
                index--;
            }
            if (index != comboBoxMileTecData.SelectedIndex) {
                // Muted for the same reason as in AdjustDataFileDelay, to avoid the reverse
                // callback.
                ++preventUpdate;
                try {
                    comboBoxMileTecData.SelectedIndex = index;
                }
                finally {
                    --preventUpdate;
                }
            }
        }

        /// <summary>
        /// Twelve entries from 15 minutes to 31 days. The list must stay in ascending span order,
        /// because SelectItemWithDelay and both Adjust methods scan it on that assumption.
        /// </summary>
        private void FillDataFilesDelayCombo() {
            ComboItem[] items = new ComboItem[] {
                new ComboItem(TelveTiaResources.Delay15Minutes, new TimeSpan(0, 15, 0)),
                new ComboItem(TelveTiaResources.Delay30Minutes, new TimeSpan(0, 30, 0)),
                new ComboItem(TelveTiaResources.Delay1Hour, new TimeSpan(1, 0, 0)),
                new ComboItem(TelveTiaResources.Delay3Hours, new TimeSpan(3, 0, 0)),
                new ComboItem(TelveTiaResources.Delay6Hours, new TimeSpan(6, 0, 0)),
                new ComboItem(TelveTiaResources.Delay12Hours, new TimeSpan(12, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePerDay, new TimeSpan(1, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePer2Days, new TimeSpan(2, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePer4Days, new TimeSpan(4, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePerWeek, new TimeSpan(7, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePer2Weeks, new TimeSpan(14, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePerMonth, new TimeSpan(31, 0, 0, 0))
                };

            comboBoxDataFiles.Items.AddRange(items);
        }

        /// <summary>
        /// Seventeen ascending entries, starting at a zero span for immediate sending. From 15
        /// minutes upward the spans match the data-files list, so the two Adjust methods can line
        /// the combos up exactly.
        /// </summary>
        private void FillMileTecDelayCombo() {
            ComboItem[] items = new ComboItem[] {
                new ComboItem(TelveTiaResources.DelayImmediate, new TimeSpan()),
                new ComboItem(TelveTiaResources.Delay1Minute, new TimeSpan(0, 1, 0)),
                new ComboItem(TelveTiaResources.Delay2Minutes, new TimeSpan(0, 2, 0)),
                new ComboItem(TelveTiaResources.Delay5Minutes, new TimeSpan(0, 5, 0)),
                new ComboItem(TelveTiaResources.Delay10Minutes, new TimeSpan(0, 10, 0)),
                new ComboItem(TelveTiaResources.Delay15Minutes, new TimeSpan(0, 15, 0)),
                new ComboItem(TelveTiaResources.Delay30Minutes, new TimeSpan(0, 30, 0)),
                new ComboItem(TelveTiaResources.Delay1Hour, new TimeSpan(1, 0, 0)),
                new ComboItem(TelveTiaResources.Delay3Hours, new TimeSpan(3, 0, 0)),
                new ComboItem(TelveTiaResources.Delay6Hours, new TimeSpan(6, 0, 0)),
                new ComboItem(TelveTiaResources.Delay12Hours, new TimeSpan(12, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePerDay, new TimeSpan(1, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePer2Days, new TimeSpan(2, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePer4Days, new TimeSpan(4, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePerWeek, new TimeSpan(7, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePer2Weeks, new TimeSpan(14, 0, 0, 0)),
                new ComboItem(TelveTiaResources.DelayOncePerMonth, new TimeSpan(31, 0, 0, 0))
                };

            comboBoxMileTecData.Items.AddRange(items);
        }

        /// <summary>
        /// Returns null when the combo has no selection.
        /// </summary>
        private TimeSpan? GetSelectedDelay(ComboBox comboBox) {
            ComboItem item = comboBox.SelectedItem as ComboItem;
            return (item != null) ? (TimeSpan?) item.Span : null;
        }

        /// <summary>
        /// Shared by the checkbox handlers. It records the change, then refreshes which controls
        /// are enabled and the message panel, which depend on the new check states.
        /// </summary>
        private void HandleCheckBoxModifications() {
            modificationDone = true;
            UpdateEnabling();
            UpdateMessages();
        }

        /// <summary>
        /// True if any configured alarm has the MileTec flag bit set. False when there is no alarms
        /// configuration or no alarms. It stops at the first match.
        /// </summary>
        private Boolean HasAlarmsUsingMileTec() {
            Boolean hasAlarms = false;
            if (configuration.AlarmsConfiguration != null) {
                AlarmFlags mileTecFlags = AlarmFlags.MileTec;
                foreach (AlarmItem alarm in configuration.AlarmsConfiguration.All) {
                    if ((alarm.Flags & mileTecFlags) != 0) {
                        hasAlarms = true;
                        break;
                    }
                }
            }
            return hasAlarms;
        }

        /// <summary>
        /// This and HasRemoteControlledRelays ask the selected product whether a digital-output
        /// function that needs communication is available. The answers feed the confirmation prompt
        /// in ValidateAndSave and the activation check in Communication_PreActivate.
        /// </summary>
        private Boolean HasModemControl() {
            return configuration.SelectedProduct.IsFunctionAvailable(FunctionCode.DigitalOutModemControl);
        }

        private Boolean HasRemoteControlledRelays() {
            return configuration.SelectedProduct.IsFunctionAvailable(FunctionCode.DigitalOutRemoteControl);
        }

        /// <summary>
        /// True only for the three AC power-source kinds. False when no source is selected. The
        /// result picks the default delays and turns off the battery-drain warnings.
        /// </summary>
        private Boolean IsACMainPowerSource {
            get {
                PowerSources? source = configuration.SelectedProduct.SelectedPowerSource;
                if (source != null) {
                    switch (source.Value) {
                        case PowerSources.ACAdaptor:
                        case PowerSources.ACWithBatteryBackup:
                        case PowerSources.ACWithLithiumBatteryBackup:
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Selects the last item whose span does not exceed the delay, which rounds the delay down
        /// to a listed value. Example: 20 minutes in the MileTec list passes 15 minutes (index 5),
        /// meets 30 minutes, and selects index 5. A delay below the first item selects index 0.
        /// </summary>
        private void SelectItemWithDelay(ComboBox comboBox, TimeSpan delay) {
            Int32 lastIndex = 0;
            for (Int32 i = 0; i < comboBox.Items.Count; i++) {
                if (((ComboItem) comboBox.Items[i]).Span > delay) {
                    comboBox.SelectedIndex = lastIndex;
                    break;
                }
                lastIndex = i;
            }
            // Reached when no item is longer than the delay. The longest item is selected only if
            // the combo has no selection yet.
            if (comboBox.SelectedIndex < 0)
                comboBox.SelectedIndex = comboBox.Items.Count - 1;
        }

        /// <summary>
        /// The server group and the fixed-IP controls depend on internet use, and each delay combo
        /// depends on its own checkbox.
        /// </summary>
        private void UpdateEnabling() {
            groupBoxServer.Enabled = checkBoxUseInternet.Checked;
            checkBoxUseFixedIP.Enabled = checkBoxUseInternet.Checked;
            labelUseFixedIP.Visible = checkBoxUseInternet.Checked;
            
            comboBoxDataFiles.Enabled = checkBoxDataFiles.Checked;
            comboBoxMileTecData.Enabled = checkBoxMileTecData.Checked;
        }

        private void UpdateFlagsFromUI() {
            // Built from zero, so any ethernet option bit not represented by these three
            // checkboxes is cleared on save.
            EthernetOptionsFlags flags = 0;
            if (checkBoxDataFiles.Checked)
                flags |= EthernetOptionsFlags.DataAndConfigFiles;

            if (checkBoxMileTecData.Checked)
                flags |= EthernetOptionsFlags.MileTecBasicEvents;

            if (checkBoxSendAfterImportantChanges.Checked)
                flags |= EthernetOptionsFlags.ImportantChanges;

            configuration.dSettings.ethernetOptions.flags = flags;

            // Sets the disabled bit first and then clears it when internet is checked. Other
            // general flags are kept as they are.
            GeneralFlags generalFlags = configuration.dSettings.flags | GeneralFlags.EthernetCommDisabled;
            if (checkBoxUseInternet.Checked)
                generalFlags &= ~GeneralFlags.EthernetCommDisabled;
            configuration.dSettings.flags = generalFlags;
            // The fixed-IP checkbox is enabled only while internet is checked, so this stores
            // false whenever internet is off.
            configuration.FixedIPConfiguration.UseFixedIP = checkBoxUseFixedIP.Enabled && checkBoxUseFixedIP.Checked;
        }

        private void UpdateFromSettings() {
            // Hands the configuration's ethernetOptions field to the overload by reference.
            UpdateFromSettings(ref configuration.dSettings.ethernetOptions);
        }

        /// <summary>
        /// Flags come from the parameter, but the delays are read directly from configuration. The
        /// only caller passes that same field.
        /// </summary>
        private void UpdateFromSettings(ref EthernetOptions ethernetOptions) {
            UpdateServerFromSettings();

            checkBoxSendAfterImportantChanges.Checked = ethernetOptions.HasOption(EthernetOptionsFlags.ImportantChanges);
            checkBoxMileTecData.Checked = ethernetOptions.HasOption(EthernetOptionsFlags.MileTecBasicEvents);
            checkBoxDataFiles.Checked = ethernetOptions.HasOption(EthernetOptionsFlags.DataAndConfigFiles);

            TimeSpan delayMileTec = configuration.dSettings.ethernetOptions.DelayMileTec;
            TimeSpan delayDataFiles = configuration.dSettings.ethernetOptions.DelayDataAndConfig;
            // Before any modification, the stored delays are replaced with defaults. On AC power,
            // MileTec is 5 minutes and data files once per day. Otherwise both are once per day.
            if (modificationDone == false) {
                if (IsACMainPowerSource) {
                    delayMileTec = new TimeSpan(0, 0, 5, 0);
                    delayDataFiles = new TimeSpan(1, 0, 0, 0);
                }
                else {
                    delayMileTec = new TimeSpan(1, 0, 0, 0);
                    delayDataFiles = new TimeSpan(1, 0, 0, 0);
                }
            }
            checkBoxUseInternet.Checked = !configuration.dSettings.HasGeneralFlag(GeneralFlags.EthernetCommDisabled);

            checkBoxUseFixedIP.Checked = configuration.FixedIPConfiguration.UseFixedIP;

            SelectItemWithDelay(comboBoxMileTecData, delayMileTec);
            SelectItemWithDelay(comboBoxDataFiles, delayDataFiles);

            // Pulls a loaded MileTec delay down to the data-files delay. For example, a stored
            // week with a one-day file delay shows as one day. It runs under the caller's
            // preventUpdate, so the combo handlers stay quiet.
            AdjustMileTecDelay();
        }

        /// <summary>
        /// Fills the info panel and chooses the info or warning icon. On battery power, any delay
        /// of one day or less gives a battery-drain note, and three hours or less also shows the
        /// warning icon. Example: data files every 12 hours give the note with the info icon, while
        /// hourly gives the warning icon.
        /// </summary>
        private void UpdateMessages() {
            TimeSpan noCommunicationDelay = new TimeSpan(0, 15, 0);
            TimeSpan oncePerDay = new TimeSpan(1, 0, 0, 0);
            TimeSpan fewTimesPerDay = new TimeSpan(3, 0, 0);

            Boolean hasWarning = false;
            Boolean hasBatteryDrainage = false;
            String mileTecMessage = null;

            if (checkBoxUseInternet.Checked) {
                StringBuilder sb = new StringBuilder();

                Boolean hasExtPower = IsACMainPowerSource;

                if (checkBoxDataFiles.Checked && (hasExtPower == false)) {
                    TimeSpan? delay = GetSelectedDelay(comboBoxDataFiles);
                    if (delay != null) {
                        if (delay.Value <= oncePerDay)
                            hasBatteryDrainage = true;
                        
                        if (delay.Value <= fewTimesPerDay) {
                            hasBatteryDrainage = true;
                            hasWarning = true;
                        }
                    }
                }
                // Sending after important changes always counts as a warning on battery power,
                // whatever the delays are.
                if (checkBoxSendAfterImportantChanges.Checked && (hasExtPower == false)) {
                    hasBatteryDrainage = true;
                    hasWarning = true;
                }

                if (checkBoxMileTecData.Checked) {
                    TimeSpan? delay = GetSelectedDelay(comboBoxMileTecData);
                    if (delay != null) {
                        // A MileTec delay under 15 minutes gives the accumulation note and one
                        // over 15 minutes gives the no-communication note. Exactly 15 minutes
                        // gives neither.
                        if (delay.Value < noCommunicationDelay)
                            mileTecMessage = TelveTiaResources.InfoMileTecDataAccumulation;
                        else if (delay.Value > noCommunicationDelay)
                            mileTecMessage = TelveTiaResources.InfoMileTecNoCommunication;
                        
                        // Uses the same one-day and three-hour thresholds as the data-files check
                        // above.
                        if (hasExtPower == false) {
                            if (delay.Value <= oncePerDay)
                                hasBatteryDrainage = true;

                            if (delay.Value <= fewTimesPerDay) {
                                hasBatteryDrainage = true;
                                hasWarning = true;
                            }
                        }
                    }
                }

                if (hasBatteryDrainage)
                    sb.AppendLine(TelveTiaResources.WarningCommunicationsDrainBatteries);

                if (mileTecMessage != null)
                    sb.AppendLine(mileTecMessage);

                labelMessage.Text = sb.ToString();
            }
            else {
                labelMessage.Text = TelveTiaResources.InfoEthernetDisabled;
            }
            // The panel is hidden when there is nothing to say, for example on AC power with a
            // MileTec delay of exactly 15 minutes.
            tableLayoutPanel1.Visible = (String.IsNullOrEmpty(labelMessage.Text) == false);
            // With internet off, hasWarning stays false, so the disabled notice shows with the
            // info icon.
            pictureBoxInfo.Visible = (hasWarning == false);
            pictureBoxWarning.Visible = (hasWarning == true);
        }

        /// <summary>
        /// An empty stored name, or one equal to the default MileTec URI ignoring case, counts as
        /// the default server. The text box is then disabled and shows that URI. Any other name
        /// turns on the alternate-server checkbox.
        /// </summary>
        private void UpdateServerFromSettings() {
            String serverAddress = configuration.StringsManager.Get(StringsManager.Id.ServerName);

            String mileTecNameAndAddress = BriraRaHelper.MileTecUri.AbsoluteUri;
            Boolean useAlternateServer = !String.IsNullOrEmpty(serverAddress) && (String.Compare(serverAddress, mileTecNameAndAddress, true) != 0);
            checkBoxAlternateServer.Checked = useAlternateServer;
            textBoxServerName.Enabled = useAlternateServer;
            textBoxServerName.Text = useAlternateServer ? serverAddress : mileTecNameAndAddress;
        }

        private void UpdateServerFromUI() {
            // Stays null unless the alternate server is checked, so the default server is stored
            // as null rather than as its URI text.
            String serverName = null;
            
            if (checkBoxAlternateServer.Checked) {
                serverName = textBoxServerName.Text;
                // Remembers a non-empty alternate name in the application settings, so unchecking
                // and rechecking the box restores it.
                if (String.IsNullOrEmpty(serverName) == false)
                    TelveTiaSettings.Default.MileTecServer = serverName;
            }
            
            configuration.StringsManager.Update(StringsManager.Id.ServerName, serverName, false);
        }

        private void UpdateSettingsFromUI() {
            UpdateServerFromUI();
            UpdateFlagsFromUI();
            // Requires both combos to have a selection. .Value on a null delay throws
            // InvalidOperationException.
            configuration.dSettings.ethernetOptions.DelayDataAndConfig = GetSelectedDelay(comboBoxDataFiles).Value;
            configuration.dSettings.ethernetOptions.DelayMileTec = GetSelectedDelay(comboBoxMileTecData).Value;
        }

        private Boolean ValidateAndSave(Boolean validate) {
            Boolean ret = true;

            // Confirmation is needed only when communication is being turned off. Alarms take
            // priority over remote relays, and relays over modem control, so at most one prompt is
            // shown.
            if (checkBoxUseInternet.Checked == false) {
                String message = null;
                if (HasAlarmsUsingMileTec()) {
                    message = TelveTiaResources.ConfirmDisabledCommunicationWithMileTecAlarms;
                }
                else if (HasRemoteControlledRelays()) {
                    message = TelveTiaResources.ConfirmDisabledCommunicationWithRemoteControl;
                }
                else if (HasModemControl()) {
                    message = TelveTiaResources.ConfirmDisabledCommunicationWithModemControl;
                }

                if (message != null) {
                    // Cancel is the default button. No accepts the disabled state. Yes turns
                    // internet back on and keeps the page open. Cancel or closing the dialog also
                    // keeps the page open.
                    DialogResult result = MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                    switch (result) {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:
                            // Muted so that the checkbox's own handler does not run.
                            // HandleCheckBoxModifications is then called exactly once.
                            ++preventUpdate;
                            try {
                                checkBoxUseInternet.Checked = true;
                                HandleCheckBoxModifications();
                                ret = false;
                            }
                            finally {
                                --preventUpdate;
                            }
                            break;
                        default:
                            ret = false;
                            break;
                    }
                }
            }

            // When modificationDone is already true, saving is left to Bandwidth_Leave. Otherwise
            // the values on screen, possibly defaults, are saved here. The stored non-zero delay
            // then makes Communication_PreActivate treat them as chosen on the next visit.
            if (ret && (modificationDone == false)) {
                modificationDone = true;
                UpdateSettingsFromUI();
            }

            return (ret);
        }

        /// <summary>
        /// Writes the UI back each time focus leaves the page after a change.
        /// </summary>
        private void Bandwidth_Leave(Object sender, EventArgs e) {
            if (modificationDone)
                UpdateSettingsFromUI();
        }

        private void Bandwidth_SetActive(Object sender, CancelEventArgs e) {
            // Skips loading in the designer, where there is no real configuration to read.
            if (DesignMode)
                return;

            BannerImage = configuration.BannerImage;

            // The load changes checks and combo selections in code. Muting stops those changes
            // from marking modifications or triggering the Adjust methods.
            ++preventUpdate;
            try {
                UpdateFromSettings();
                UpdateEnabling();
                UpdateMessages();
            }
            finally {
                --preventUpdate;
            }
        }

        /// <summary>
        /// Checking restores the remembered alternate name into an editable box. Unchecking first
        /// remembers a non-empty name, then shows the default URI read-only.
        /// </summary>
        private void checkBoxAlternateServer_CheckedChanged(Object sender, EventArgs e) {
            if (preventUpdate > 0)
                return;

            modificationDone = true;

            if (checkBoxAlternateServer.Checked) {
                textBoxServerName.Text = TelveTiaSettings.Default.MileTecServer;
                textBoxServerName.Enabled = true;
            }
            else {
                if (String.IsNullOrEmpty(textBoxServerName.Text) == false)
                    TelveTiaSettings.Default.MileTecServer = textBoxServerName.Text;
                textBoxServerName.Enabled = false;
                textBoxServerName.Text = BriraRaHelper.MileTecUri.AbsoluteUri;
            }
        }

        private void checkBoxUseInternet_CheckedChanged(Object sender, EventArgs e) {
            if (preventUpdate == 0)
                HandleCheckBoxModifications();
        }

        private void checkBoxMileTecData_CheckedChanged(Object sender, EventArgs e) {
            if (preventUpdate == 0)
                HandleCheckBoxModifications();
        }

        private void checkBoxDataFiles_CheckedChanged(Object sender, EventArgs e) {
            if (preventUpdate == 0)
                HandleCheckBoxModifications();
        }

        private void checkBoxConfigurationFile_CheckedChanged(Object sender, EventArgs e) {
            if (preventUpdate == 0)
                HandleCheckBoxModifications();
        }

        /// <summary>
        /// Both lists must be filled before SelectItemWithDelay runs in Bandwidth_SetActive.
        /// </summary>
        private void Communication_Load(Object sender, EventArgs e) {
            FillMileTecDelayCombo();
            FillDataFilesDelayCombo();
        }

        /// <summary>
        /// A longer MileTec delay can push the data-files delay up. Example: choosing 6 hours while
        /// data files are hourly moves data files to 6 hours.
        /// </summary>
        private void comboBoxMileTecData_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            if (preventUpdate == 0) {
                modificationDone = true;
                AdjustDataFileDelay();
                UpdateMessages();
            }
        }

        /// <summary>
        /// A shorter data-files delay can pull the MileTec delay down to match.
        /// </summary>
        private void comboBoxDataFiles_SelectedIndexChanged(Object sender, EventArgs e) {
            if (preventUpdate == 0) {
                modificationDone = true;
                AdjustMileTecDelay();
                UpdateMessages();
            }
        }

        private void checkBoxSendAfterImportantChanges_CheckedChanged(System.Object sender, System.EventArgs e) {
            if (preventUpdate == 0) {
                modificationDone = true;
                UpdateMessages();
            }
        }

        private void textBoxServerName_TextChanged(System.Object sender, System.EventArgs e) {
            if (preventUpdate == 0)
                modificationDone = true;
        }

        private void Communication_WizardNext(Object sender, Wizard.UI.WizardPageEventArgs e) {
            // A false result, from Yes or Cancel on the prompt, keeps the wizard on this page.
            if (!ValidateAndSave(true))
                e.Cancel = true;
        }

        private void Communication_PreActivate(Object sender, CancelEventArgs e) {
            // A non-zero stored data-file delay means settings were already saved, and the list
            // has no zero-span entry.
            modificationDone = (configuration.dSettings.ethernetOptions.DelayDataAndConfig.Ticks != 0);
            // When the page option is off and settings exist, activation is cancelled, unless
            // communication is disabled while MileTec alarms or remote relays still rely on it.
            if ((ConfiguratorSettings.Default.CommunicationPage == false) && modificationDone) {
                if (configuration.dSettings.HasGeneralFlag(GeneralFlags.EthernetCommDisabled)) {
                    if (!HasAlarmsUsingMileTec() && !HasRemoteControlledRelays())
                        e.Cancel = true;
                }
                else {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Writes the fixed-IP choice into the configuration at once, not only on save.
        /// </summary>
        private void checkBoxUseFixedIP_CheckedChanged(Object sender, EventArgs e) {
            if (preventUpdate == 0) {
                modificationDone = true;
                configuration.FixedIPConfiguration.UseFixedIP = checkBoxUseFixedIP.Enabled && checkBoxUseFixedIP.Checked;
            }
        }

        /// <summary>
        /// Pairs a display text with a delay. ToString returns the text, which is what the combo
        /// boxes display.
        /// </summary>
        private class ComboItem {
            #region Constructors

            public ComboItem(String name, TimeSpan span) {
                Name = name;
                Span = span;
            }

            #endregion

            #region Properties

            public String Name { get; private set; }

            public TimeSpan Span { get; private set; }

            #endregion

            public override String ToString() {
                return Name;
            }
        }
    }
}
