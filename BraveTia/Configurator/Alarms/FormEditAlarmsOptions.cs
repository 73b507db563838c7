/*
 * A dialog that edits the option flags and relays of several selected alarms at once. On load,
 * LoadData sets each three-state checkbox to checked, unchecked or indeterminate, depending on
 * whether all, none or only some of the alarms carry that flag. Indeterminate means "leave each
 * alarm as it is". On OK, ValidateAndSave first checks the acknowledge/display combination. It
 * then has GetAlarmsUpdates compute a per-alarm delta, skipping alarms that cannot be changed, and
 * asks before a partial save. Accepted deltas are written straight into the AlarmItem objects.
 * PostInit must run after InitializeComponent and before Load, because it captures the label texts
 * that are later used as format strings.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using BriraRa.Project.Alarms;
using BriraRa.Project.Configuration;

#endregion

namespace BriraRa.BraveTia.Configurator.Alarms
{
    public class FormEditAlarmsOptions : Form
    {
        /// <summary>
        /// Used only to build the alarm type and event type lookups when updates are computed.
        /// </summary>
        private DeviceConfiguration context;
        /// <summary>
        /// Links each editable flag to its checkbox; it is built in PostInit. LoadData and
        /// GetAlarmsFlags loop only over this map, so a new option checkbox has no effect until it
        /// is added here.
        /// </summary>
        private Dictionary<AlarmFlags, CheckBox> optionsCheckBoxes;

        /// <summary>
        /// The designer text of the label, kept as a format pattern whose single argument is the
        /// count; it must be captured before the label is first overwritten.
        /// </summary>
        private String labelSelectedAlarmsFormat;
        private String labelAlarmsUsingRelaysFormat;

        /// <summary>
        /// Nesting counter that is above zero while Load fills the controls, so CheckedChanged
        /// handlers ignore those changes made by the code itself; the try/finally in Load brings it
        /// back to zero.
        /// </summary>
        private Int32 preventUpdate;

        /// <summary>
        /// Pending change for one alarm, computed by GetAlarmsUpdates and applied by
        /// ValidateAndSave only after the user confirms.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        private class UpdateAlarmInfo
        {
            public AlarmItem            Item             { get; set; }
            public AlarmFlags           FlagsToAdd       { get; set; }
            public AlarmFlags           FlagsToRemove    { get; set; }
            public Boolean              HasUpdates
            {
                get
                {
                    return (this.FlagsToAdd != 0) || (this.FlagsToRemove != 0) || (this.RelaysToRemove != AlarmRelays.None);
                }
            }
            public AlarmRelays          RelaysToRemove   { get; set; }
        }

        /// <summary>
        /// The selected alarms are enumerated once in LoadData and again on each OK click, so the
        /// sequence must yield the same items every time.
        /// </summary>
        public FormEditAlarmsOptions (DeviceConfiguration context, IEnumerable<AlarmItem> selectedAlarms)
        {
            this.InitializeComponent();

            this.context        = context;
            this.selectedAlarms = selectedAlarms;

            this.PostInit();
        }

        /// <summary>
        /// Turns the checkbox states into two masks: Checked adds the flag, Unchecked removes it,
        /// Indeterminate leaves it alone. Example: Active checked, Critical unchecked and Displayed
        /// indeterminate give add = Active and remove = Critical.
        /// </summary>
        private void GetAlarmsFlags (out AlarmFlags flagsToAdd, out AlarmFlags flagsToRemove)
        {
            flagsToAdd     = 0;
            flagsToRemove  = 0;

            foreach (KeyValuePair<AlarmFlags, CheckBox> kvp in this.optionsCheckBoxes)
            {
                switch (kvp.Value.CheckState)
                {
                    case CheckState.Checked:
                        flagsToAdd    |= kvp.Key;
                        break;

                    case CheckState.Unchecked:
                        flagsToRemove |= kvp.Key;
                        break;
                    case CheckState.Indeterminate:
                        break;
                }
            }
        }

        /// <summary>
        /// Narrows the requested masks to the real changes for each alarm. An alarm whose change
        /// cannot be applied is dropped or trimmed, and displayWarning is set so the caller can ask
        /// about a partial save.
        /// </summary>
        private List<UpdateAlarmInfo> GetAlarmsUpdates (out Boolean displayWarning)
        {
            displayWarning = false;

            AlarmFlags flagsToAdd;
            AlarmFlags flagsToRemove;

            this.GetAlarmsFlags(out flagsToAdd, out flagsToRemove);

            var result  = new List<UpdateAlarmInfo>();
            var list1   = new AlarmTypeInfoList(this.context);
            var list2   = new AlarmEventTypeList(this.context, includeAllKnownFunctions: true);

            foreach (AlarmItem item in this.selectedAlarms)
            {
                // Only bits the item lacks are added. Example: add = Active|Critical on an item
                // that already has Active gives Critical alone.
                var actualFlagsToAdd    = flagsToAdd & ~item.Flags;
                var actualFlagsToRemove = flagsToRemove & item.Flags;  // Removes only flags already contained in the item

                // After the unselect link is clicked, every relay the item currently uses is
                // scheduled for removal.
                var relaysToRemove      = this.unselectRelays ? item.Relays : AlarmRelays.None;

                var hasUpdate = (actualFlagsToAdd != 0) || (actualFlagsToRemove != 0) || (relaysToRemove != AlarmRelays.None);

                // An alarm that is not to be saved is skipped. The warning is raised only if it
                // would actually have changed.
                if (item.ShouldSaveAlarm == false)
                {
                    if (hasUpdate != false)
                    {
                        displayWarning = true;
                        hasUpdate = false;
                    }
                }
                
                if (hasUpdate)
                {
                    AlarmTypeInfo info = list1.GetAlarmOrDefault(item.AlarmType);

                    if (info != null)
                    {
                        Boolean skipReadOnlyFlags = false;

                        // Read-only options cancel both flag deltas for this alarm, while a relay
                        // removal can still go through.
                        if (info.ReadOnlyOptions)
                        {
                            if ((actualFlagsToAdd != 0) || (actualFlagsToRemove != 0))
                            {
                                actualFlagsToRemove = actualFlagsToAdd = 0;
                                displayWarning = true;
                                skipReadOnlyFlags = true;
                            }
                        }

                        // Read-only relays cancel the relay removal, while flag changes can still
                        // go through.
                        if (info.ReadOnlyRelays && relaysToRemove != AlarmRelays.None)
                        {
                            relaysToRemove = AlarmRelays.None;
                            displayWarning = true;
                            skipReadOnlyFlags = true;
                        }

                        // If trimming left nothing to change, the alarm is dropped; the warning
                        // has already been raised.
                        if (skipReadOnlyFlags)
                        {
                            if ((actualFlagsToAdd == 0) && (actualFlagsToRemove == 0) && relaysToRemove == AlarmRelays.None)
                            {
                                hasUpdate = false;
                            }
                        }

                        if (hasUpdate)
                        {
                            // Alarms whose type requires an event type are updated only if that
                            // event type is known and enabled.
                            if (info.EventTypeRequired)
                            {
                                AlarmEventType type = list2.GetEventTypeOrDefault(item.EventType);

                                if (type == null || (type.Enabled == false))
                                {
                                    displayWarning = true;
                                    hasUpdate = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An alarm type unknown to the lookup cannot be checked, so the alarm is
                        // skipped with a warning.
                        displayWarning = true;
                        hasUpdate = false;
                    }
                }

                if (hasUpdate)
                {
                    var updateInfo = new UpdateAlarmInfo
                                     {
                                         Item           = item,
                                         FlagsToAdd     = actualFlagsToAdd,
                                         FlagsToRemove  = actualFlagsToRemove,
                                         RelaysToRemove = relaysToRemove
                                     };

                    result.Add(updateInfo);
                }
            }

            return result;
        }

        /// <summary>
        /// Works out each checkbox state from the selection. A flag found set on some alarms and
        /// missing on others lands in both sets and shows as indeterminate. Example: with three
        /// alarms, two of them Critical, Critical becomes indeterminate. A flag counts as set only
        /// when all of its bits are present. With no alarms, every box is unchecked and both counts
        /// are zero.
        /// </summary>
        private void LoadData()
        {
            var useCheckFlags   = new SortedSet<AlarmFlags>();
            var useUncheckFlags = new SortedSet<AlarmFlags>();

            Int32 alarmsWithRelays  = 0;
            Int32 alarmCount        = 0;

            foreach (AlarmItem item in this.selectedAlarms)
            {
                ++alarmCount;

                foreach (AlarmFlags flag in this.optionsCheckBoxes.Keys)
                {
                    if ((item.Flags & flag) == flag)
                    {
                        useCheckFlags.Add(flag);
                    }
                    else
                    {
                        useUncheckFlags.Add(flag);
                    }
                }

                if (item.Relays != AlarmRelays.None)
                {
                    ++alarmsWithRelays;
                }
            }

            foreach (KeyValuePair<AlarmFlags, CheckBox> kvp in this.optionsCheckBoxes)
            {
                AlarmFlags  flag      = kvp.Key;
                CheckBox    checkBox  = kvp.Value;

                if (useCheckFlags.Contains(flag))
                {
                    if (useUncheckFlags.Contains(flag))
                    {
                        checkBox.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        checkBox.CheckState = CheckState.Checked;
                    }
                }
                else
                {
                    checkBox.CheckState = CheckState.Unchecked;
                }
            }

            // A zero count also disables the relays group.
            this.UpdateAlarmsUsingRelaysCount(alarmsWithRelays);
            this.labelSelectedAlarms.Text = String.Format(this.labelSelectedAlarmsFormat, alarmCount);
        }

        private void PostInit()
        {
            // The designer creates the form without real data, so the map and the format strings
            // are set up only at run time.
            if (this.DesignMode == false)
            {
                this.optionsCheckBoxes = new Dictionary<AlarmFlags, CheckBox>();

                this.optionsCheckBoxes.Add(AlarmFlags.Acknowledge, this.checkBoxMustAcknowledge);
                this.optionsCheckBoxes.Add(AlarmFlags.Active, this.checkBoxActive);
                this.optionsCheckBoxes.Add(AlarmFlags.Critical, this.checkBoxCritical);
                this.optionsCheckBoxes.Add(AlarmFlags.Displayed, this.checkBoxDisplayAlert);
                this.optionsCheckBoxes.Add(AlarmFlags.FastRead, this.checkBoxReadAnalogInputsFaster);
                this.optionsCheckBoxes.Add(AlarmFlags.MileTec, this.checkBoxSendToMileTec);
                this.optionsCheckBoxes.Add(AlarmFlags.StartAlert, this.checkBoxNotifyUserAtStart);
                this.optionsCheckBoxes.Add(AlarmFlags.StopAlert, this.checkBoxNotifyUserAtEnd);

                this.labelSelectedAlarmsFormat      = this.labelSelectedAlarms.Text;
                this.labelAlarmsUsingRelaysFormat   = this.labelAlarmsUsingRelays.Text;
            }
        }

        /// <summary>
        /// Shows how many alarms use relays and enables the relays group only when that count is
        /// positive.
        /// </summary>
        private void UpdateAlarmsUsingRelaysCount(Int32 alarmsUsingRelays)
        {
            this.labelAlarmsUsingRelays.Text    = String.Format(this.labelAlarmsUsingRelaysFormat, alarmsUsingRelays);
            this.groupBoxRelays.Enabled         = alarmsUsingRelays > 0;
        }

        /// <summary>
        /// The start and end notification boxes are enabled only while sending is on. Checked is
        /// also true for Indeterminate, so a mixed state keeps them enabled.
        /// </summary>
        private void UpdateMileTecControls()
        {
            Boolean enable = this.checkBoxSendToMileTec.Checked;

            this.checkBoxNotifyUserAtStart.Enabled  = enable;
            this.checkBoxNotifyUserAtEnd.Enabled    = enable;
        }

        /// <summary>
        /// Returns true when the dialog may close. Yes applies only the updates that passed the
        /// checks. No closes without changing any alarm. Cancel, the default button, or any other
        /// answer keeps the dialog open.
        /// </summary>
        private Boolean ValidateAndSave()
        {
            Boolean result = this.ValidateDisplayedIfAcknowledge();

            if (result)
            {
                Boolean displayWarning;

                List<UpdateAlarmInfo> updates = this.GetAlarmsUpdates(out displayWarning);

                Boolean doUpdate = true;

                if (displayWarning)
                {
                    DialogResult dialogResult = MessageBox.Show(ParentForm, TelveTiaResources.ConfirmPartialSaveChanges, Application.ProductName,
                                                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                    switch (dialogResult)
                    {
                        case DialogResult.Cancel:
                            doUpdate = result = false;
                            break;

                        case DialogResult.No:
                            doUpdate = false;
                            break;

                        case DialogResult.Yes:
                            break;

                        default:
                            doUpdate = result = false;
                            break;
                    }
                }

                if (doUpdate)
                {
                    foreach (UpdateAlarmInfo update in updates)
                    {
                        // Adding comes before removing. The checkbox states keep the two masks
                        // apart for the same flag.
                        update.Item.Flags  |= update.FlagsToAdd;
                        update.Item.Flags  &= ~update.FlagsToRemove;
                        // The complement is cut to a byte before being cast back, so the AND
                        // clears only the relays that were scheduled for removal.
                        update.Item.Relays &= (AlarmRelays) (Byte) ~update.RelaysToRemove;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Warns when acknowledgement would be required for alarms that may end up not displayed.
        /// That is the case when Acknowledge is checked and Display is not fully checked, or when
        /// Acknowledge is mixed and Display is unchecked. Yes forces Display to Checked, so
        /// GetAlarmsFlags then adds Displayed to every alarm. No keeps the choices, and Cancel or
        /// closing the box aborts.
        /// </summary>
        private Boolean ValidateDisplayedIfAcknowledge()
        {
            if ((this.checkBoxMustAcknowledge.CheckState == CheckState.Checked && this.checkBoxDisplayAlert.CheckState != CheckState.Checked) ||
                (this.checkBoxMustAcknowledge.CheckState == CheckState.Indeterminate && this.checkBoxDisplayAlert.CheckState == CheckState.Unchecked))
            {
                DialogResult result = MessageBox.Show(ParentForm, TelveTiaResources.ConfirmAcknowledgeUndisplayedAlarm, Application.ProductName,
                                                      MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                switch (result)
                {
                    case DialogResult.No:
                        break;

                    case DialogResult.Yes:
                        this.checkBoxDisplayAlert.CheckState = CheckState.Checked;
                        break;

                    case DialogResult.Cancel:
                        return false;

                    default:
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// DialogResult is set only after a successful save, so a cancelled prompt leaves the
        /// dialog open.
        /// </summary>
        private void buttonOK_Click (object sender, EventArgs e)
        {
            if (this.ValidateAndSave())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Fills the controls and then applies the enabling rule for the notification boxes, while
        /// preventUpdate silences the CheckedChanged handler.
        /// </summary>
        private void FormEditAlarm_Load (Object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            this.preventUpdate++;

            try
            {
                this.LoadData();
                this.UpdateMileTecControls();
            }
            finally
            {
                this.preventUpdate--;
            }
        }

        private void checkBoxSendToMileTec_CheckedChanged (Object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                this.UpdateMileTecControls();
            }
        }

        /// <summary>
        /// A one-way switch set by the link. Once set, the only way back is to cancel the dialog.
        /// </summary>
        private Boolean unselectRelays;

        /// <summary>
        /// Later clicks do nothing. Passing zero disables the relays group as a sign that the
        /// removal is pending.
        /// </summary>
        private void linkLabelUnselectAllRelays_LinkClicked (Object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.unselectRelays == false)
            {
                this.unselectRelays                     = true;
                this.linkLabelUnselectAllRelays.LinkVisited = true;

                this.UpdateAlarmsUsingRelaysCount(0);
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
        private IContainer components;

        /// <summary>
        /// The items are changed in place when the dialog saves, so the caller sees the new flags
        /// and relays without copying anything back.
        /// </summary>
        private IEnumerable<AlarmItem> selectedAlarms;

        private Button buttonOK;

        private Button buttonCancel;

        private GroupBox groupBoxOptions;

        private CheckBox checkBoxDisplayAlert;

        private CheckBox checkBoxCritical;

        private CheckBox checkBoxActive;

        private CheckBox checkBoxMustAcknowledge;

        private CheckBox checkBoxReadAnalogInputsFaster;

        private CheckBox checkBoxNotifyUserAtStart;

        private CheckBox checkBoxSendToMileTec;

        private CheckBox checkBoxNotifyUserAtEnd;

        private ToolTip toolTipMain;

        private GroupBox groupBoxMileTec;

        private Label labelSelectedAlarms;

        private GroupBox groupBoxRelays;

        private Label labelAlarmsUsingRelays;

        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelUnselectAllRelays;

        private void PreDisposing()
        {
        }

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then hands over
        /// to the base Form.
        /// </summary>
        protected override void Dispose (Boolean disposing)
        {
            if (disposing)
            {
                this.PreDisposing();

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose (disposing);
        }

        #region InitializeComponent
        #pragma warning disable 0162
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditAlarmsOptions));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxReadAnalogInputsFaster = new System.Windows.Forms.CheckBox();
            this.checkBoxMustAcknowledge = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplayAlert = new System.Windows.Forms.CheckBox();
            this.checkBoxCritical = new System.Windows.Forms.CheckBox();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyUserAtEnd = new System.Windows.Forms.CheckBox();
            this.checkBoxNotifyUserAtStart = new System.Windows.Forms.CheckBox();
            this.checkBoxSendToMileTec = new System.Windows.Forms.CheckBox();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxMileTec = new System.Windows.Forms.GroupBox();
            this.labelSelectedAlarms = new System.Windows.Forms.Label();
            this.groupBoxRelays = new System.Windows.Forms.GroupBox();
            this.labelAlarmsUsingRelays = new System.Windows.Forms.Label();
            this.linkLabelUnselectAllRelays = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxMileTec.SuspendLayout();
            this.groupBoxRelays.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.toolTipMain.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.toolTipMain.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxOptions
            // 
            resources.ApplyResources(this.groupBoxOptions, "groupBoxOptions");
            this.groupBoxOptions.Controls.Add(this.checkBoxReadAnalogInputsFaster);
            this.groupBoxOptions.Controls.Add(this.checkBoxMustAcknowledge);
            this.groupBoxOptions.Controls.Add(this.checkBoxDisplayAlert);
            this.groupBoxOptions.Controls.Add(this.checkBoxCritical);
            this.groupBoxOptions.Controls.Add(this.checkBoxActive);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.TabStop = false;
            this.toolTipMain.SetToolTip(this.groupBoxOptions, resources.GetString("groupBoxOptions.ToolTip"));
            // 
            // checkBoxReadAnalogInputsFaster
            // 
            resources.ApplyResources(this.checkBoxReadAnalogInputsFaster, "checkBoxReadAnalogInputsFaster");
            this.checkBoxReadAnalogInputsFaster.Name = "checkBoxReadAnalogInputsFaster";
            this.checkBoxReadAnalogInputsFaster.ThreeState = true;
            this.toolTipMain.SetToolTip(this.checkBoxReadAnalogInputsFaster, resources.GetString("checkBoxReadAnalogInputsFaster.ToolTip"));
            this.checkBoxReadAnalogInputsFaster.UseVisualStyleBackColor = true;
            // 
            // checkBoxMustAcknowledge
            // 
            resources.ApplyResources(this.checkBoxMustAcknowledge, "checkBoxMustAcknowledge");
            this.checkBoxMustAcknowledge.Name = "checkBoxMustAcknowledge";
            this.checkBoxMustAcknowledge.ThreeState = true;
            this.toolTipMain.SetToolTip(this.checkBoxMustAcknowledge, resources.GetString("checkBoxMustAcknowledge.ToolTip"));
            this.checkBoxMustAcknowledge.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisplayAlert
            // 
            resources.ApplyResources(this.checkBoxDisplayAlert, "checkBoxDisplayAlert");
            this.checkBoxDisplayAlert.Name = "checkBoxDisplayAlert";
            this.checkBoxDisplayAlert.ThreeState = true;
            this.toolTipMain.SetToolTip(this.checkBoxDisplayAlert, resources.GetString("checkBoxDisplayAlert.ToolTip"));
            this.checkBoxDisplayAlert.UseVisualStyleBackColor = true;
            // 
            // checkBoxCritical
            // 
            resources.ApplyResources(this.checkBoxCritical, "checkBoxCritical");
            this.checkBoxCritical.Name = "checkBoxCritical";
            this.checkBoxCritical.ThreeState = true;
            this.toolTipMain.SetToolTip(this.checkBoxCritical, resources.GetString("checkBoxCritical.ToolTip"));
            this.checkBoxCritical.UseVisualStyleBackColor = true;
            // 
            // checkBoxActive
            // 
            resources.ApplyResources(this.checkBoxActive, "checkBoxActive");
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.ThreeState = true;
            this.toolTipMain.SetToolTip(this.checkBoxActive, resources.GetString("checkBoxActive.ToolTip"));
            this.checkBoxActive.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyUserAtEnd
            // 
            resources.ApplyResources(this.checkBoxNotifyUserAtEnd, "checkBoxNotifyUserAtEnd");
            this.checkBoxNotifyUserAtEnd.Name = "checkBoxNotifyUserAtEnd";
            this.checkBoxNotifyUserAtEnd.ThreeState = true;
            this.toolTipMain.SetToolTip(this.checkBoxNotifyUserAtEnd, resources.GetString("checkBoxNotifyUserAtEnd.ToolTip"));
            this.checkBoxNotifyUserAtEnd.UseVisualStyleBackColor = true;
            // 
            // checkBoxNotifyUserAtStart
            // 
            resources.ApplyResources(this.checkBoxNotifyUserAtStart, "checkBoxNotifyUserAtStart");
            this.checkBoxNotifyUserAtStart.Name = "checkBoxNotifyUserAtStart";
            this.checkBoxNotifyUserAtStart.ThreeState = true;
            this.toolTipMain.SetToolTip(this.checkBoxNotifyUserAtStart, resources.GetString("checkBoxNotifyUserAtStart.ToolTip"));
            this.checkBoxNotifyUserAtStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxSendToMileTec
            // 
            resources.ApplyResources(this.checkBoxSendToMileTec, "checkBoxSendToMileTec");
            this.checkBoxSendToMileTec.Name = "checkBoxSendToMileTec";
            this.checkBoxSendToMileTec.ThreeState = true;
            this.toolTipMain.SetToolTip(this.checkBoxSendToMileTec, resources.GetString("checkBoxSendToMileTec.ToolTip"));
            this.checkBoxSendToMileTec.UseVisualStyleBackColor = true;
            this.checkBoxSendToMileTec.CheckedChanged += new System.EventHandler(this.checkBoxSendToMileTec_CheckedChanged);
            // 
            // groupBoxMileTec
            // 
            resources.ApplyResources(this.groupBoxMileTec, "groupBoxMileTec");
            this.groupBoxMileTec.Controls.Add(this.checkBoxNotifyUserAtEnd);
            this.groupBoxMileTec.Controls.Add(this.checkBoxSendToMileTec);
            this.groupBoxMileTec.Controls.Add(this.checkBoxNotifyUserAtStart);
            this.groupBoxMileTec.Name = "groupBoxMileTec";
            this.groupBoxMileTec.TabStop = false;
            this.toolTipMain.SetToolTip(this.groupBoxMileTec, resources.GetString("groupBoxMileTec.ToolTip"));
            // 
            // labelSelectedAlarms
            // 
            resources.ApplyResources(this.labelSelectedAlarms, "labelSelectedAlarms");
            this.labelSelectedAlarms.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelSelectedAlarms.Name = "labelSelectedAlarms";
            this.toolTipMain.SetToolTip(this.labelSelectedAlarms, resources.GetString("labelSelectedAlarms.ToolTip"));
            // 
            // groupBoxRelays
            // 
            resources.ApplyResources(this.groupBoxRelays, "groupBoxRelays");
            this.groupBoxRelays.Controls.Add(this.labelAlarmsUsingRelays);
            this.groupBoxRelays.Controls.Add(this.linkLabelUnselectAllRelays);
            this.groupBoxRelays.Name = "groupBoxRelays";
            this.groupBoxRelays.TabStop = false;
            this.toolTipMain.SetToolTip(this.groupBoxRelays, resources.GetString("groupBoxRelays.ToolTip"));
            // 
            // labelAlarmsUsingRelays
            // 
            resources.ApplyResources(this.labelAlarmsUsingRelays, "labelAlarmsUsingRelays");
            this.labelAlarmsUsingRelays.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelAlarmsUsingRelays.Name = "labelAlarmsUsingRelays";
            this.toolTipMain.SetToolTip(this.labelAlarmsUsingRelays, resources.GetString("labelAlarmsUsingRelays.ToolTip"));
            // 
            // linkLabelUnselectAllRelays
            // 
            resources.ApplyResources(this.linkLabelUnselectAllRelays, "linkLabelUnselectAllRelays");
            this.linkLabelUnselectAllRelays.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelUnselectAllRelays.Name = "linkLabelUnselectAllRelays";
            this.linkLabelUnselectAllRelays.TabStop = true;
            this.toolTipMain.SetToolTip(this.linkLabelUnselectAllRelays, resources.GetString("linkLabelUnselectAllRelays.ToolTip"));
            this.linkLabelUnselectAllRelays.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUnselectAllRelays_LinkClicked);
            // 
            // FormEditAlarmsOptions
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxRelays);
            this.Controls.Add(this.labelSelectedAlarms);
            this.Controls.Add(this.groupBoxMileTec);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditAlarmsOptions";
            this.ShowInTaskbar = false;
            this.toolTipMain.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FormEditAlarm_Load);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxMileTec.ResumeLayout(false);
            this.groupBoxMileTec.PerformLayout();
            this.groupBoxRelays.ResumeLayout(false);
            this.groupBoxRelays.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #pragma warning restore 0162
        #endregion
    }
}
