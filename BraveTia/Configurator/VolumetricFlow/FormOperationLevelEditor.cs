/*
 * A modal dialog that edits one OperatingModeEntry of a lift station operating mode: its level
 * measure, the number of running pumps and which pumps, and the level states it may be reached
 * from. The constructor stores its inputs, and PostInit then picks a unit converter and builds
 * check box arrays indexed by id. The Load handler copies the entry into the controls and
 * subscribes to the unit manager's change events. Measures are shown in the current display unit
 * and converted back on save. OK writes every control back into the entry and closes only when a
 * measure was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BriraRa.Common.Context;
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;
using BriraRa.Project.VolumetricFlow;

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    public class FormOperationLevelEditor : Form
    {
        private OperatingModeEntry entry;
        private LiftStationOperatingMode operationMode;
        private UnitManager unitManager;
        private IUnitConverter measureConverter;
        /// <summary>
        /// Counter rather than flag so guarded sections can nest; the CheckedChanged and
        /// ValueChanged handlers refresh controls only while it is zero.
        /// </summary>
        private int preventUpdate;
        /// <summary>
        /// Taken from the mode once at construction; the form has four pump check boxes, and ids
        /// above this count are disabled.
        /// </summary>
        private int pumpCount;
        private bool isNewEntry;

        /// <summary>
        /// Both arrays keep slot 0 null so a pump or state id indexes its box directly, and every
        /// loop starts at 1.
        /// </summary>
        private CheckBox[] pumpsCheckBoxes;
        private CheckBox[] statesCheckBoxes;

        private IContainer components;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelState;
        private Label labelStateValue;
        private RadioButton radioButtonAnyState;
        private RadioButton radioButtonSpecifiedStates;
        private FlowLayoutPanel flowLayoutPanelStates;
        private CheckBox checkBoxState1;
        private CheckBox checkBoxState2;
        private CheckBox checkBoxState3;
        private CheckBox checkBoxState4;
        private CheckBox checkBoxState5;
        private CheckBox checkBoxState6;
        private CheckBox checkBoxState7;
        private CheckBox checkBoxState8;
        private CheckBox checkBoxState9;
        private CheckBox checkBoxState10;
        private CheckBox checkBoxState11;
        private CheckBox checkBoxState12;
        private CheckBox checkBoxState13;
        private CheckBox checkBoxState14;
        private CheckBox checkBoxState15;
        private CheckBox checkBoxState16;
        private GroupBox groupBoxComingFrom;
        private GroupBox groupBoxRunningPumps;
        private NumericUpDown numericUpDownRunningPumps;
        private Label labelRunningPumps;
        private RadioButton radioButtonAnyPumps;
        private FlowLayoutPanel flowLayoutPanelPumps;
        private CheckBox checkBoxPump1;
        private CheckBox checkBoxPump2;
        private CheckBox checkBoxPump3;
        private CheckBox checkBoxPump4;
        private RadioButton radioButtonAmongPumps;
        private Label labelMeasure;
        private NumericUpDownWithNumPad numericUpDownMeasure;
        private Label labelMeasureUnit;
        private Label labelMethod;
        private LinkLabelWithMnemonic linkLabelUnits;

        public FormOperationLevelEditor(
            OperatingModeEntry entry, 
            LiftStationOperatingMode operationMode,
            UnitManager unitManager,
            bool isNewEntry)
        {
            InitializeComponent();
            this.entry = entry;
            this.isNewEntry = isNewEntry;
            this.operationMode = operationMode;
            this.pumpCount = operationMode.LastPumpCount.Value;
            this.unitManager = unitManager;
            // Runs after the fields are set because the converter choice and the check box setup
            // read operationMode, unitManager and pumpCount.
            PostInit();
        }

        private void InitializePumpsCheckBoxes()
        {
            pumpsCheckBoxes = new CheckBox[] { 
                null, 
                checkBoxPump1, checkBoxPump2, checkBoxPump3, checkBoxPump4 
            };

            // With pumpCount 2, this disables boxes 3 and 4.
            for (int i = pumpCount + 1; i != pumpsCheckBoxes.Length; i++)
            {
                pumpsCheckBoxes[i].Enabled = false;
            }
        }

        private void InitializeStatesCheckBoxes()
        {
            this.statesCheckBoxes = new CheckBox[] { 
                null, 
                checkBoxState1, checkBoxState2, checkBoxState3, checkBoxState4, checkBoxState5,
                checkBoxState6, checkBoxState7, checkBoxState8, checkBoxState9, checkBoxState10,
                checkBoxState11, checkBoxState12, checkBoxState13, checkBoxState14, checkBoxState15,
                checkBoxState16
            };

            // Collects the distinct states used by any entry of the mode, this one included.
            SortedSet<LevelStates> stateMasks = new SortedSet<LevelStates>();
            foreach (OperatingModeEntry otherEntry in operationMode.Entries)
            {
                stateMasks.Add(otherEntry.State);
            }

            for (int id = 1; id < statesCheckBoxes.Length; id++)
            {
                LevelStates mask = LevelStatesHelper.IdToMask(id);
                // A state no entry uses is only greyed, not disabled, so it can still be chosen as
                // a source.
                if (!stateMasks.Contains(mask))
                {
                    this.statesCheckBoxes[id].ForeColor = SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// The Update calls come last because they read the radio buttons and the running pump
        /// count that the Load calls set.
        /// </summary>
        private void LoadFromSettings()
        {
            labelStateValue.Text = LevelStatesHelper.GetName(entry.State, true);
            LoadMeasureFromSettings(true);
            LoadMeasurementModeFromSettings();
            LoadPumpsFromSettings();
            LoadStatesFromSettings();
            UpdatePumpsControls();
            UpdateStateControls();
        }

        private void LoadMeasureFromSettings(bool initialLoad)
        {
            this.labelMeasureUnit.Text = this.measureConverter.UnitSymbol;
            // A new entry opens with a blank measure even if one is stored. After a unit change
            // (initialLoad false), the value saved by OnUnitChanging is shown instead.
            if (entry.Measure != null && (!initialLoad || !isNewEntry))
            {
                numericUpDownMeasure.Value = (decimal)measureConverter.ConvertTo(entry.Measure.Value);
            }
            else
            {
                // Empty text marks "no measure"; SaveMeasureToSettings turns it back into null.
                numericUpDownMeasure.Text = string.Empty;
            }
        }

        private void LoadMeasurementModeFromSettings()
        {
            // The key joins the two enum names, e.g. mode M and type Length give
            // "MeasureType_M_Length".
            string resourceName = string.Format("MeasureType_{0}_{1}",
                operationMode.DataMeasurementMode.ToString(),
                operationMode.DataMeasureType.ToString());
            this.labelMethod.Text = VolumetricFlowResources.ResourceManager.GetString(resourceName);
        }

        private void LoadPumpsFromSettings()
        {
            numericUpDownRunningPumps.Value = entry.RunningPumpsCount;

            // "Any pumps" is chosen for a new entry or when the mask equals the mask for all
            // pumpCount pumps.
            if (isNewEntry || entry.RunningPumpsMask == RunningPumpsHelper.GetMaskForPumpCount(pumpCount))
            {
                radioButtonAnyPumps.Checked = true;
            }
            else
            {
                radioButtonAmongPumps.Checked = true;
            }

            for (int i = 1; i != pumpsCheckBoxes.Length; i++)
            {
                RunningPumps mask = RunningPumpsHelper.GetMaskForPumpId(i);
                bool isEnabled = i <= pumpCount;
                // Disabled pumps are never checked. A new entry checks every enabled pump; an
                // existing one checks pump i when all bits of its mask are set.
                bool isChecked = isEnabled &&
                    (isNewEntry || (entry.RunningPumpsMask & mask) == mask);
                pumpsCheckBoxes[i].Checked = isChecked;
            }
        }

        private void LoadStatesFromSettings()
        {
            // A new entry always starts on "specified states", with the boxes taken from
            // entry.ComingFrom.
            if (entry.ComingFrom == LevelStates.All && !isNewEntry)
            {
                radioButtonAnyState.Checked = true;
            }
            else
            {
                radioButtonSpecifiedStates.Checked = true;
            }

            for (int id = 1; id != statesCheckBoxes.Length; id++)
            {
                CheckBox checkBox = this.statesCheckBoxes[id];
                LevelStates mask = LevelStatesHelper.IdToMask(id);
                // The entry's own state cannot be its source, so that box is disabled and
                // unchecked and never enters the saved mask.
                if (mask == entry.State)
                {
                    checkBox.Enabled = false;
                    checkBox.Checked = false;
                }
                else
                {
                    checkBox.Checked = (entry.ComingFrom & mask) == mask;
                }
            }
        }

        private void PostInit()
        {
            // In the designer the entry and mode are not available.
            if (this.DesignMode)
            {
                return;
            }
            
            InitializeMeasuresControls();
            InitializePumpsCheckBoxes();
            InitializeStatesCheckBoxes();
        }

        private void InitializeMeasuresControls()
        {
            switch (this.operationMode.DataMeasureType)
            {
            case MeasureType.Length:
                measureConverter = unitManager.LengthUnitConverter;
                break;
            case MeasureType.Volume:
                measureConverter = unitManager.VolumeUnitConverter;
                break;
            default:
                // Other measure types show the stored value unchanged.
                measureConverter = new IdentityUnitConverter(MeasureType.None, null, null, null);
                break;
            }
        }

        private void SaveMeasureToSettings()
        {
            if (string.IsNullOrEmpty(numericUpDownMeasure.Text))
            {
                entry.Measure = null;
            }
            else
            {
                // Converts from the display unit back to the stored unit, the inverse of
                // LoadMeasureFromSettings.
                entry.Measure = measureConverter.ConvertFrom((double)numericUpDownMeasure.Value);
            }
        }

        private void SavePumpsToSettings()
        {
            entry.RunningPumpsCount = (int)numericUpDownRunningPumps.Value;

            if (radioButtonAnyPumps.Checked)
            {
                // The check boxes are ignored in this case.
                entry.RunningPumpsMask = RunningPumps.All_4;
                return;
            }

            RunningPumps mask = RunningPumps.None;
            // E.g. pumps 1 and 3 checked give GetMaskForPumpId(1) | GetMaskForPumpId(3). With none
            // checked the mask stays None.
            for (int i = 1; i != pumpsCheckBoxes.Length; i++)
            {
                if (pumpsCheckBoxes[i].Checked)
                {
                    mask |= RunningPumpsHelper.GetMaskForPumpId(i);
                }
            }
            entry.RunningPumpsMask = mask;
        }

        private void SaveStatesToSettings()
        {
            if (radioButtonAnyState.Checked)
            {
                entry.ComingFrom = LevelStates.All;
                return;
            }

            // With no boxes checked, ComingFrom is saved as None.
            LevelStates mask = LevelStates.None;
            for (int id = 1; id != statesCheckBoxes.Length; id++)
            {
                if (statesCheckBoxes[id].Checked)
                {
                    mask |= LevelStatesHelper.IdToMask(id);
                }
            }
            entry.ComingFrom = mask;
        }

        private void UpdatePumpsControls()
        {
            // Replaces the designer maximum of 4. NumericUpDown lowers Value when the new Maximum
            // is below it.
            numericUpDownRunningPumps.Maximum = pumpCount;
            int runningPumps = (int)numericUpDownRunningPumps.Value;
            radioButtonAnyPumps.Enabled = runningPumps > 0;
            // With pumpCount 3, a count of 1 or 2 allows choosing pumps. A count of 3 runs every
            // pump, and 0 runs none, so choosing is disabled.
            bool enableCheckBoxes = runningPumps > 0 && runningPumps < pumpCount;
            radioButtonAmongPumps.Enabled = enableCheckBoxes;
            flowLayoutPanelPumps.Enabled = enableCheckBoxes && radioButtonAmongPumps.Checked;
        }

        private void UpdateStateControls()
        {
            // Only radioButtonAnyState has a handler. Both radios share groupBoxComingFrom, so any
            // switch between them raises it.
            flowLayoutPanelStates.Enabled = this.radioButtonSpecifiedStates.Checked;
        }

        /// <summary>
        /// All three Save calls run before the check, so the entry is already changed when this
        /// returns false; a missing measure is the only failure.
        /// </summary>
        private bool ValidateAndCommit()
        {
            bool result = true;
            SaveMeasureToSettings();
            SavePumpsToSettings();
            SaveStatesToSettings();

            if (entry.Measure == null)
            {
                MessageBox.Show(ParentForm, VolumetricFlowResources.MustEnterStateMeasure,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }

            return result;
        }

        private void FormBasicOperationLevelEditor_Load(object sender, EventArgs e)
        {
            if (this.isNewEntry)
            {
                this.Text = VolumetricFlowResources.CaptionAddOperationModeState;
            }

            // Keeps the change handlers quiet while LoadFromSettings sets controls, since it runs
            // the Update methods itself once all values are in place.
            preventUpdate++;
            try
            {
                LoadFromSettings();
                // Subscribed here and removed in PreDispose from Dispose.
                this.unitManager.OnUnitChanged += unitManager_OnUnitChanged;
                this.unitManager.OnUnitChanging += unitManager_OnUnitChanging;
            }
            finally
            {
                preventUpdate--;
            }
        }

        private void unitManager_OnUnitChanged(object sender, EventArgs e)
        {
            preventUpdate++;
            try
            {
                // initialLoad false makes even a new entry show the measure that OnUnitChanging
                // just saved.
                LoadMeasureFromSettings(false);
            }
            finally
            {
                preventUpdate--;
            }
        }

        private void unitManager_OnUnitChanging(object sender, EventArgs e)
        {
            // Stores the typed value through measureConverter before the unit switches, so
            // OnUnitChanged can show it again in the new unit.
            SaveMeasureToSettings();
        }

        private void numericUpDownRunningPumps_ValueChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                UpdatePumpsControls();
            }
        }

        private void radioButtonAnyPumps_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                UpdatePumpsControls();
            }
        }

        private void radioButtonAmongPumps_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                UpdatePumpsControls();
            }
        }

        private void radioButtonAnyState_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                UpdateStateControls();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // buttonOK has no DialogResult of its own, so the dialog stays open when validation
            // fails.
            if (ValidateAndCommit())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void linkLabelUnits_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormAppBase.ApplicationContext.DisplaysToolsOptions(this.ParentForm, "Units");            
        }

        /// <summary>
        /// Detaches the handlers so the unit manager no longer calls into this form after disposal.
        /// </summary>
        private void PreDispose()
        {
            this.unitManager.OnUnitChanged -= this.unitManager_OnUnitChanged;
            this.unitManager.OnUnitChanging -= this.unitManager_OnUnitChanging;
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing and disposing components happen only on an explicit Dispose, not
            // during finalization.
            if (disposing)
            {
                PreDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. checkBoxState10 ends a row in the states panel, and OK and Cancel are
        /// the form's accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormOperationLevelEditor));
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.labelState = new Label();
            this.labelStateValue = new Label();
            this.radioButtonAnyState = new RadioButton();
            this.radioButtonSpecifiedStates = new RadioButton();
            this.flowLayoutPanelStates = new FlowLayoutPanel();
            this.checkBoxState1 = new CheckBox();
            this.checkBoxState2 = new CheckBox();
            this.checkBoxState3 = new CheckBox();
            this.checkBoxState4 = new CheckBox();
            this.checkBoxState5 = new CheckBox();
            this.checkBoxState6 = new CheckBox();
            this.checkBoxState7 = new CheckBox();
            this.checkBoxState8 = new CheckBox();
            this.checkBoxState9 = new CheckBox();
            this.checkBoxState10 = new CheckBox();
            this.checkBoxState11 = new CheckBox();
            this.checkBoxState12 = new CheckBox();
            this.checkBoxState13 = new CheckBox();
            this.checkBoxState14 = new CheckBox();
            this.checkBoxState15 = new CheckBox();
            this.checkBoxState16 = new CheckBox();
            this.groupBoxComingFrom = new GroupBox();
            this.groupBoxRunningPumps = new GroupBox();
            this.numericUpDownRunningPumps = new NumericUpDown();
            this.labelRunningPumps = new Label();
            this.radioButtonAnyPumps = new RadioButton();
            this.flowLayoutPanelPumps = new FlowLayoutPanel();
            this.checkBoxPump1 = new CheckBox();
            this.checkBoxPump2 = new CheckBox();
            this.checkBoxPump3 = new CheckBox();
            this.checkBoxPump4 = new CheckBox();
            this.radioButtonAmongPumps = new RadioButton();
            this.labelMeasure = new Label();
            this.numericUpDownMeasure = new NumericUpDownWithNumPad();
            this.labelMeasureUnit = new Label();
            this.labelMethod = new Label();
            this.linkLabelUnits = new LinkLabelWithMnemonic();
            this.flowLayoutPanelStates.SuspendLayout();
            this.groupBoxComingFrom.SuspendLayout();
            this.groupBoxRunningPumps.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownRunningPumps)).BeginInit();
            this.flowLayoutPanelPumps.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownMeasure)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.Name = "labelState";
            // 
            // labelStateValue
            // 
            resources.ApplyResources(this.labelStateValue, "labelStateValue");
            this.labelStateValue.Name = "labelStateValue";
            // 
            // radioButtonAnyState
            // 
            resources.ApplyResources(this.radioButtonAnyState, "radioButtonAnyState");
            this.radioButtonAnyState.Name = "radioButtonAnyState";
            this.radioButtonAnyState.TabStop = true;
            this.radioButtonAnyState.UseVisualStyleBackColor = true;
            this.radioButtonAnyState.CheckedChanged += new EventHandler(this.radioButtonAnyState_CheckedChanged);
            // 
            // radioButtonSpecifiedStates
            // 
            resources.ApplyResources(this.radioButtonSpecifiedStates, "radioButtonSpecifiedStates");
            this.radioButtonSpecifiedStates.Name = "radioButtonSpecifiedStates";
            this.radioButtonSpecifiedStates.TabStop = true;
            this.radioButtonSpecifiedStates.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelStates
            // 
            resources.ApplyResources(this.flowLayoutPanelStates, "flowLayoutPanelStates");
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState1);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState2);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState3);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState4);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState5);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState6);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState7);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState8);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState9);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState10);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState11);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState12);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState13);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState14);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState15);
            this.flowLayoutPanelStates.Controls.Add(this.checkBoxState16);
            this.flowLayoutPanelStates.Name = "flowLayoutPanelStates";
            // 
            // checkBoxState1
            // 
            resources.ApplyResources(this.checkBoxState1, "checkBoxState1");
            this.checkBoxState1.Name = "checkBoxState1";
            this.checkBoxState1.UseVisualStyleBackColor = true;
            // 
            // checkBoxState2
            // 
            resources.ApplyResources(this.checkBoxState2, "checkBoxState2");
            this.checkBoxState2.Name = "checkBoxState2";
            this.checkBoxState2.UseVisualStyleBackColor = true;
            // 
            // checkBoxState3
            // 
            resources.ApplyResources(this.checkBoxState3, "checkBoxState3");
            this.checkBoxState3.Name = "checkBoxState3";
            this.checkBoxState3.UseVisualStyleBackColor = true;
            // 
            // checkBoxState4
            // 
            resources.ApplyResources(this.checkBoxState4, "checkBoxState4");
            this.checkBoxState4.Name = "checkBoxState4";
            this.checkBoxState4.UseVisualStyleBackColor = true;
            // 
            // checkBoxState5
            // 
            resources.ApplyResources(this.checkBoxState5, "checkBoxState5");
            this.checkBoxState5.Name = "checkBoxState5";
            this.checkBoxState5.UseVisualStyleBackColor = true;
            // 
            // checkBoxState6
            // 
            resources.ApplyResources(this.checkBoxState6, "checkBoxState6");
            this.checkBoxState6.Name = "checkBoxState6";
            this.checkBoxState6.UseVisualStyleBackColor = true;
            // 
            // checkBoxState7
            // 
            resources.ApplyResources(this.checkBoxState7, "checkBoxState7");
            this.checkBoxState7.Name = "checkBoxState7";
            this.checkBoxState7.UseVisualStyleBackColor = true;
            // 
            // checkBoxState8
            // 
            resources.ApplyResources(this.checkBoxState8, "checkBoxState8");
            this.checkBoxState8.Name = "checkBoxState8";
            this.checkBoxState8.UseVisualStyleBackColor = true;
            // 
            // checkBoxState9
            // 
            resources.ApplyResources(this.checkBoxState9, "checkBoxState9");
            this.checkBoxState9.Name = "checkBoxState9";
            this.checkBoxState9.UseVisualStyleBackColor = true;
            // 
            // checkBoxState10
            // 
            resources.ApplyResources(this.checkBoxState10, "checkBoxState10");
            this.flowLayoutPanelStates.SetFlowBreak(this.checkBoxState10, true);
            this.checkBoxState10.Name = "checkBoxState10";
            this.checkBoxState10.UseVisualStyleBackColor = true;
            // 
            // checkBoxState11
            // 
            resources.ApplyResources(this.checkBoxState11, "checkBoxState11");
            this.checkBoxState11.Name = "checkBoxState11";
            this.checkBoxState11.UseVisualStyleBackColor = true;
            // 
            // checkBoxState12
            // 
            resources.ApplyResources(this.checkBoxState12, "checkBoxState12");
            this.checkBoxState12.Name = "checkBoxState12";
            this.checkBoxState12.UseVisualStyleBackColor = true;
            // 
            // checkBoxState13
            // 
            resources.ApplyResources(this.checkBoxState13, "checkBoxState13");
            this.checkBoxState13.Name = "checkBoxState13";
            this.checkBoxState13.UseVisualStyleBackColor = true;
            // 
            // checkBoxState14
            // 
            resources.ApplyResources(this.checkBoxState14, "checkBoxState14");
            this.checkBoxState14.Name = "checkBoxState14";
            this.checkBoxState14.UseVisualStyleBackColor = true;
            // 
            // checkBoxState15
            // 
            resources.ApplyResources(this.checkBoxState15, "checkBoxState15");
            this.checkBoxState15.Name = "checkBoxState15";
            this.checkBoxState15.UseVisualStyleBackColor = true;
            // 
            // checkBoxState16
            // 
            resources.ApplyResources(this.checkBoxState16, "checkBoxState16");
            this.checkBoxState16.Name = "checkBoxState16";
            this.checkBoxState16.UseVisualStyleBackColor = true;
            // 
            // groupBoxComingFrom
            // 
            resources.ApplyResources(this.groupBoxComingFrom, "groupBoxComingFrom");
            this.groupBoxComingFrom.Controls.Add(this.radioButtonAnyState);
            this.groupBoxComingFrom.Controls.Add(this.flowLayoutPanelStates);
            this.groupBoxComingFrom.Controls.Add(this.radioButtonSpecifiedStates);
            this.groupBoxComingFrom.Name = "groupBoxComingFrom";
            this.groupBoxComingFrom.TabStop = false;
            // 
            // groupBoxRunningPumps
            // 
            resources.ApplyResources(this.groupBoxRunningPumps, "groupBoxRunningPumps");
            this.groupBoxRunningPumps.Controls.Add(this.numericUpDownRunningPumps);
            this.groupBoxRunningPumps.Controls.Add(this.labelRunningPumps);
            this.groupBoxRunningPumps.Controls.Add(this.radioButtonAnyPumps);
            this.groupBoxRunningPumps.Controls.Add(this.flowLayoutPanelPumps);
            this.groupBoxRunningPumps.Controls.Add(this.radioButtonAmongPumps);
            this.groupBoxRunningPumps.Name = "groupBoxRunningPumps";
            this.groupBoxRunningPumps.TabStop = false;
            // 
            // numericUpDownRunningPumps
            // 
            resources.ApplyResources(this.numericUpDownRunningPumps, "numericUpDownRunningPumps");
            this.numericUpDownRunningPumps.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numericUpDownRunningPumps.Name = "numericUpDownRunningPumps";
            this.numericUpDownRunningPumps.ValueChanged += new EventHandler(this.numericUpDownRunningPumps_ValueChanged);
            // 
            // labelRunningPumps
            // 
            resources.ApplyResources(this.labelRunningPumps, "labelRunningPumps");
            this.labelRunningPumps.Name = "labelRunningPumps";
            // 
            // radioButtonAnyPumps
            // 
            resources.ApplyResources(this.radioButtonAnyPumps, "radioButtonAnyPumps");
            this.radioButtonAnyPumps.Name = "radioButtonAnyPumps";
            this.radioButtonAnyPumps.TabStop = true;
            this.radioButtonAnyPumps.UseVisualStyleBackColor = true;
            this.radioButtonAnyPumps.CheckedChanged += new EventHandler(this.radioButtonAnyPumps_CheckedChanged);
            // 
            // flowLayoutPanelPumps
            // 
            resources.ApplyResources(this.flowLayoutPanelPumps, "flowLayoutPanelPumps");
            this.flowLayoutPanelPumps.Controls.Add(this.checkBoxPump1);
            this.flowLayoutPanelPumps.Controls.Add(this.checkBoxPump2);
            this.flowLayoutPanelPumps.Controls.Add(this.checkBoxPump3);
            this.flowLayoutPanelPumps.Controls.Add(this.checkBoxPump4);
            this.flowLayoutPanelPumps.Name = "flowLayoutPanelPumps";
            // 
            // checkBoxPump1
            // 
            resources.ApplyResources(this.checkBoxPump1, "checkBoxPump1");
            this.checkBoxPump1.Name = "checkBoxPump1";
            this.checkBoxPump1.UseVisualStyleBackColor = true;
            // 
            // checkBoxPump2
            // 
            resources.ApplyResources(this.checkBoxPump2, "checkBoxPump2");
            this.checkBoxPump2.Name = "checkBoxPump2";
            this.checkBoxPump2.UseVisualStyleBackColor = true;
            // 
            // checkBoxPump3
            // 
            resources.ApplyResources(this.checkBoxPump3, "checkBoxPump3");
            this.checkBoxPump3.Name = "checkBoxPump3";
            this.checkBoxPump3.UseVisualStyleBackColor = true;
            // 
            // checkBoxPump4
            // 
            resources.ApplyResources(this.checkBoxPump4, "checkBoxPump4");
            this.checkBoxPump4.Name = "checkBoxPump4";
            this.checkBoxPump4.UseVisualStyleBackColor = true;
            // 
            // radioButtonAmongPumps
            // 
            resources.ApplyResources(this.radioButtonAmongPumps, "radioButtonAmongPumps");
            this.radioButtonAmongPumps.Name = "radioButtonAmongPumps";
            this.radioButtonAmongPumps.TabStop = true;
            this.radioButtonAmongPumps.UseVisualStyleBackColor = true;
            this.radioButtonAmongPumps.CheckedChanged += new EventHandler(this.radioButtonAmongPumps_CheckedChanged);
            // 
            // labelMeasure
            // 
            resources.ApplyResources(this.labelMeasure, "labelMeasure");
            this.labelMeasure.Name = "labelMeasure";
            // 
            // numericUpDownMeasure
            // 
            resources.ApplyResources(this.numericUpDownMeasure, "numericUpDownMeasure");
            this.numericUpDownMeasure.Name = "numericUpDownMeasure";
            // 
            // labelMeasureUnit
            // 
            resources.ApplyResources(this.labelMeasureUnit, "labelMeasureUnit");
            this.labelMeasureUnit.Name = "labelMeasureUnit";
            // 
            // labelMethod
            // 
            resources.ApplyResources(this.labelMethod, "labelMethod");
            this.labelMethod.ForeColor = SystemColors.GrayText;
            this.labelMethod.Name = "labelMethod";
            // 
            // linkLabelUnits
            // 
            resources.ApplyResources(this.linkLabelUnits, "linkLabelUnits");
            this.linkLabelUnits.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelUnits.Name = "linkLabelUnits";
            this.linkLabelUnits.TabStop = true;
            this.linkLabelUnits.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelUnits_LinkClicked);
            // 
            // FormOperationLevelEditor
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.linkLabelUnits);
            this.Controls.Add(this.labelMethod);
            this.Controls.Add(this.labelMeasureUnit);
            this.Controls.Add(this.numericUpDownMeasure);
            this.Controls.Add(this.labelMeasure);
            this.Controls.Add(this.groupBoxRunningPumps);
            this.Controls.Add(this.groupBoxComingFrom);
            this.Controls.Add(this.labelStateValue);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOperationLevelEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FormBasicOperationLevelEditor_Load);
            this.flowLayoutPanelStates.ResumeLayout(false);
            this.flowLayoutPanelStates.PerformLayout();
            this.groupBoxComingFrom.ResumeLayout(false);
            this.groupBoxComingFrom.PerformLayout();
            this.groupBoxRunningPumps.ResumeLayout(false);
            this.groupBoxRunningPumps.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownRunningPumps)).EndInit();
            this.flowLayoutPanelPumps.ResumeLayout(false);
            this.flowLayoutPanelPumps.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownMeasure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
