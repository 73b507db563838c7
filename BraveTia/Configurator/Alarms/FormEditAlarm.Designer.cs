namespace BriraRa.BraveTia.Configurator.Alarms
{
	partial class FormEditAlarm
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditAlarm));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxCustomeAlarmName = new System.Windows.Forms.TextBox();
			this.checkBoxCustomAlarmName = new System.Windows.Forms.CheckBox();
			this.comboBoxAlarmType = new System.Windows.Forms.ComboBox();
			this.labelAlarmType = new System.Windows.Forms.Label();
			this.comboBoxEventType = new System.Windows.Forms.ComboBox();
			this.labelEventType = new System.Windows.Forms.Label();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.checkBoxReadAnalogInputsFaster = new System.Windows.Forms.CheckBox();
			this.checkBoxMustAcknowledge = new System.Windows.Forms.CheckBox();
			this.checkBoxDisplayAlert = new System.Windows.Forms.CheckBox();
			this.checkBoxCritical = new System.Windows.Forms.CheckBox();
			this.checkBoxActive = new System.Windows.Forms.CheckBox();
			this.checkBoxNotifyUserAtEnd = new System.Windows.Forms.CheckBox();
			this.checkBoxNotifyUserAtStart = new System.Windows.Forms.CheckBox();
			this.checkBoxSendToMileTec = new System.Windows.Forms.CheckBox();
			this.numericUpDownThreshold1 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelThresholdUnit1 = new System.Windows.Forms.Label();
			this.numericUpDownThreshold2 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelThresholdUnit2 = new System.Windows.Forms.Label();
			this.checkBoxRelay1 = new System.Windows.Forms.CheckBox();
			this.checkBoxRelay2 = new System.Windows.Forms.CheckBox();
			this.checkBoxRelay3 = new System.Windows.Forms.CheckBox();
			this.checkBoxRelay4 = new System.Windows.Forms.CheckBox();
			this.checkBoxRelay5 = new System.Windows.Forms.CheckBox();
			this.checkBoxRelay6 = new System.Windows.Forms.CheckBox();
			this.groupBoxRelays = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.labelRelaysWarning = new System.Windows.Forms.Label();
			this.pictureBoxRelaysWarning = new System.Windows.Forms.PictureBox();
			this.groupBoxDelays = new System.Windows.Forms.GroupBox();
			this.labelFinalDelay = new System.Windows.Forms.Label();
			this.labelHoldDelay = new System.Windows.Forms.Label();
			this.labelInitialDelay = new System.Windows.Forms.Label();
			this.dateTimePickerHoldDelay = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerInitialDelay = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerFinalDelay = new System.Windows.Forms.DateTimePicker();
			this.groupBoxThreshold = new System.Windows.Forms.GroupBox();
			this.labelThreshold2Description = new System.Windows.Forms.Label();
			this.labelThreshold1Description = new System.Windows.Forms.Label();
			this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
			this.groupBoxMileTec = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.linkLabelOptions = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
			this.linkLabelUnits = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
			this.groupBoxOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold2)).BeginInit();
			this.groupBoxRelays.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRelaysWarning)).BeginInit();
			this.groupBoxDelays.SuspendLayout();
			this.groupBoxThreshold.SuspendLayout();
			this.groupBoxMileTec.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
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
			// textBoxCustomeAlarmName
			// 
			resources.ApplyResources(this.textBoxCustomeAlarmName, "textBoxCustomeAlarmName");
			this.textBoxCustomeAlarmName.Name = "textBoxCustomeAlarmName";
			this.toolTipMain.SetToolTip(this.textBoxCustomeAlarmName, resources.GetString("textBoxCustomeAlarmName.ToolTip"));
			// 
			// checkBoxCustomAlarmName
			// 
			resources.ApplyResources(this.checkBoxCustomAlarmName, "checkBoxCustomAlarmName");
			this.checkBoxCustomAlarmName.Name = "checkBoxCustomAlarmName";
			this.toolTipMain.SetToolTip(this.checkBoxCustomAlarmName, resources.GetString("checkBoxCustomAlarmName.ToolTip"));
			this.checkBoxCustomAlarmName.UseVisualStyleBackColor = true;
			this.checkBoxCustomAlarmName.CheckedChanged += new System.EventHandler(this.checkBoxCustomAlarmName_CheckedChanged);
			// 
			// comboBoxAlarmType
			// 
			resources.ApplyResources(this.comboBoxAlarmType, "comboBoxAlarmType");
			this.comboBoxAlarmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAlarmType.FormattingEnabled = true;
			this.comboBoxAlarmType.Name = "comboBoxAlarmType";
			this.comboBoxAlarmType.Sorted = true;
			this.toolTipMain.SetToolTip(this.comboBoxAlarmType, resources.GetString("comboBoxAlarmType.ToolTip"));
			this.comboBoxAlarmType.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlarmType_SelectedIndexChanged);
			// 
			// labelAlarmType
			// 
			resources.ApplyResources(this.labelAlarmType, "labelAlarmType");
			this.labelAlarmType.Name = "labelAlarmType";
			this.toolTipMain.SetToolTip(this.labelAlarmType, resources.GetString("labelAlarmType.ToolTip"));
			// 
			// comboBoxEventType
			// 
			resources.ApplyResources(this.comboBoxEventType, "comboBoxEventType");
			this.comboBoxEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEventType.FormattingEnabled = true;
			this.comboBoxEventType.Name = "comboBoxEventType";
			this.comboBoxEventType.Sorted = true;
			this.toolTipMain.SetToolTip(this.comboBoxEventType, resources.GetString("comboBoxEventType.ToolTip"));
			this.comboBoxEventType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEventType_SelectedIndexChanged);
			// 
			// labelEventType
			// 
			resources.ApplyResources(this.labelEventType, "labelEventType");
			this.labelEventType.Name = "labelEventType";
			this.toolTipMain.SetToolTip(this.labelEventType, resources.GetString("labelEventType.ToolTip"));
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
			this.toolTipMain.SetToolTip(this.checkBoxReadAnalogInputsFaster, resources.GetString("checkBoxReadAnalogInputsFaster.ToolTip"));
			this.checkBoxReadAnalogInputsFaster.UseVisualStyleBackColor = true;
			// 
			// checkBoxMustAcknowledge
			// 
			resources.ApplyResources(this.checkBoxMustAcknowledge, "checkBoxMustAcknowledge");
			this.checkBoxMustAcknowledge.Name = "checkBoxMustAcknowledge";
			this.toolTipMain.SetToolTip(this.checkBoxMustAcknowledge, resources.GetString("checkBoxMustAcknowledge.ToolTip"));
			this.checkBoxMustAcknowledge.UseVisualStyleBackColor = true;
			// 
			// checkBoxDisplayAlert
			// 
			resources.ApplyResources(this.checkBoxDisplayAlert, "checkBoxDisplayAlert");
			this.checkBoxDisplayAlert.Name = "checkBoxDisplayAlert";
			this.toolTipMain.SetToolTip(this.checkBoxDisplayAlert, resources.GetString("checkBoxDisplayAlert.ToolTip"));
			this.checkBoxDisplayAlert.UseVisualStyleBackColor = true;
			// 
			// checkBoxCritical
			// 
			resources.ApplyResources(this.checkBoxCritical, "checkBoxCritical");
			this.checkBoxCritical.Name = "checkBoxCritical";
			this.toolTipMain.SetToolTip(this.checkBoxCritical, resources.GetString("checkBoxCritical.ToolTip"));
			this.checkBoxCritical.UseVisualStyleBackColor = true;
			// 
			// checkBoxActive
			// 
			resources.ApplyResources(this.checkBoxActive, "checkBoxActive");
			this.checkBoxActive.Name = "checkBoxActive";
			this.toolTipMain.SetToolTip(this.checkBoxActive, resources.GetString("checkBoxActive.ToolTip"));
			this.checkBoxActive.UseVisualStyleBackColor = true;
			// 
			// checkBoxNotifyUserAtEnd
			// 
			resources.ApplyResources(this.checkBoxNotifyUserAtEnd, "checkBoxNotifyUserAtEnd");
			this.checkBoxNotifyUserAtEnd.Name = "checkBoxNotifyUserAtEnd";
			this.toolTipMain.SetToolTip(this.checkBoxNotifyUserAtEnd, resources.GetString("checkBoxNotifyUserAtEnd.ToolTip"));
			this.checkBoxNotifyUserAtEnd.UseVisualStyleBackColor = true;
			// 
			// checkBoxNotifyUserAtStart
			// 
			resources.ApplyResources(this.checkBoxNotifyUserAtStart, "checkBoxNotifyUserAtStart");
			this.checkBoxNotifyUserAtStart.Name = "checkBoxNotifyUserAtStart";
			this.toolTipMain.SetToolTip(this.checkBoxNotifyUserAtStart, resources.GetString("checkBoxNotifyUserAtStart.ToolTip"));
			this.checkBoxNotifyUserAtStart.UseVisualStyleBackColor = true;
			// 
			// checkBoxSendToMileTec
			// 
			resources.ApplyResources(this.checkBoxSendToMileTec, "checkBoxSendToMileTec");
			this.checkBoxSendToMileTec.Name = "checkBoxSendToMileTec";
			this.toolTipMain.SetToolTip(this.checkBoxSendToMileTec, resources.GetString("checkBoxSendToMileTec.ToolTip"));
			this.checkBoxSendToMileTec.UseVisualStyleBackColor = true;
			this.checkBoxSendToMileTec.CheckedChanged += new System.EventHandler(this.checkBoxSendToMileTec_CheckedChanged);
			// 
			// numericUpDownThreshold1
			// 
			resources.ApplyResources(this.numericUpDownThreshold1, "numericUpDownThreshold1");
			this.numericUpDownThreshold1.DecimalPlaces = 3;
			this.numericUpDownThreshold1.Maximum = new decimal(new int[] {
			10000,
			0,
			0,
			0});
			this.numericUpDownThreshold1.Name = "numericUpDownThreshold1";
			this.toolTipMain.SetToolTip(this.numericUpDownThreshold1, resources.GetString("numericUpDownThreshold1.ToolTip"));
			this.numericUpDownThreshold1.ValueChanged += new System.EventHandler(this.numericUpDownThreshold1_ValueChanged);
			// 
			// labelThresholdUnit1
			// 
			resources.ApplyResources(this.labelThresholdUnit1, "labelThresholdUnit1");
			this.labelThresholdUnit1.Name = "labelThresholdUnit1";
			this.toolTipMain.SetToolTip(this.labelThresholdUnit1, resources.GetString("labelThresholdUnit1.ToolTip"));
			// 
			// numericUpDownThreshold2
			// 
			resources.ApplyResources(this.numericUpDownThreshold2, "numericUpDownThreshold2");
			this.numericUpDownThreshold2.DecimalPlaces = 3;
			this.numericUpDownThreshold2.Maximum = new decimal(new int[] {
			10000,
			0,
			0,
			0});
			this.numericUpDownThreshold2.Name = "numericUpDownThreshold2";
			this.toolTipMain.SetToolTip(this.numericUpDownThreshold2, resources.GetString("numericUpDownThreshold2.ToolTip"));
			this.numericUpDownThreshold2.ValueChanged += new System.EventHandler(this.numericUpDownThreshold2_ValueChanged);
			// 
			// labelThresholdUnit2
			// 
			resources.ApplyResources(this.labelThresholdUnit2, "labelThresholdUnit2");
			this.labelThresholdUnit2.Name = "labelThresholdUnit2";
			this.toolTipMain.SetToolTip(this.labelThresholdUnit2, resources.GetString("labelThresholdUnit2.ToolTip"));
			// 
			// checkBoxRelay1
			// 
			resources.ApplyResources(this.checkBoxRelay1, "checkBoxRelay1");
			this.checkBoxRelay1.Name = "checkBoxRelay1";
			this.toolTipMain.SetToolTip(this.checkBoxRelay1, resources.GetString("checkBoxRelay1.ToolTip"));
			this.checkBoxRelay1.UseVisualStyleBackColor = true;
			// 
			// checkBoxRelay2
			// 
			resources.ApplyResources(this.checkBoxRelay2, "checkBoxRelay2");
			this.checkBoxRelay2.Name = "checkBoxRelay2";
			this.toolTipMain.SetToolTip(this.checkBoxRelay2, resources.GetString("checkBoxRelay2.ToolTip"));
			this.checkBoxRelay2.UseVisualStyleBackColor = true;
			// 
			// checkBoxRelay3
			// 
			resources.ApplyResources(this.checkBoxRelay3, "checkBoxRelay3");
			this.checkBoxRelay3.Name = "checkBoxRelay3";
			this.toolTipMain.SetToolTip(this.checkBoxRelay3, resources.GetString("checkBoxRelay3.ToolTip"));
			this.checkBoxRelay3.UseVisualStyleBackColor = true;
			// 
			// checkBoxRelay4
			// 
			resources.ApplyResources(this.checkBoxRelay4, "checkBoxRelay4");
			this.checkBoxRelay4.Name = "checkBoxRelay4";
			this.toolTipMain.SetToolTip(this.checkBoxRelay4, resources.GetString("checkBoxRelay4.ToolTip"));
			this.checkBoxRelay4.UseVisualStyleBackColor = true;
			// 
			// checkBoxRelay5
			// 
			resources.ApplyResources(this.checkBoxRelay5, "checkBoxRelay5");
			this.checkBoxRelay5.Name = "checkBoxRelay5";
			this.toolTipMain.SetToolTip(this.checkBoxRelay5, resources.GetString("checkBoxRelay5.ToolTip"));
			this.checkBoxRelay5.UseVisualStyleBackColor = true;
			// 
			// checkBoxRelay6
			// 
			resources.ApplyResources(this.checkBoxRelay6, "checkBoxRelay6");
			this.checkBoxRelay6.Name = "checkBoxRelay6";
			this.toolTipMain.SetToolTip(this.checkBoxRelay6, resources.GetString("checkBoxRelay6.ToolTip"));
			this.checkBoxRelay6.UseVisualStyleBackColor = true;
			// 
			// groupBoxRelays
			// 
			resources.ApplyResources(this.groupBoxRelays, "groupBoxRelays");
			this.groupBoxRelays.Controls.Add(this.flowLayoutPanel1);
			this.groupBoxRelays.Controls.Add(this.labelRelaysWarning);
			this.groupBoxRelays.Controls.Add(this.pictureBoxRelaysWarning);
			this.groupBoxRelays.Name = "groupBoxRelays";
			this.groupBoxRelays.TabStop = false;
			this.toolTipMain.SetToolTip(this.groupBoxRelays, resources.GetString("groupBoxRelays.ToolTip"));
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.checkBoxRelay1);
			this.flowLayoutPanel1.Controls.Add(this.checkBoxRelay2);
			this.flowLayoutPanel1.Controls.Add(this.checkBoxRelay3);
			this.flowLayoutPanel1.Controls.Add(this.checkBoxRelay4);
			this.flowLayoutPanel1.Controls.Add(this.checkBoxRelay5);
			this.flowLayoutPanel1.Controls.Add(this.checkBoxRelay6);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.toolTipMain.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
			// 
			// labelRelaysWarning
			// 
			resources.ApplyResources(this.labelRelaysWarning, "labelRelaysWarning");
			this.labelRelaysWarning.Name = "labelRelaysWarning";
			this.toolTipMain.SetToolTip(this.labelRelaysWarning, resources.GetString("labelRelaysWarning.ToolTip"));
			// 
			// pictureBoxRelaysWarning
			// 
			resources.ApplyResources(this.pictureBoxRelaysWarning, "pictureBoxRelaysWarning");
			this.pictureBoxRelaysWarning.Name = "pictureBoxRelaysWarning";
			this.pictureBoxRelaysWarning.TabStop = false;
			this.toolTipMain.SetToolTip(this.pictureBoxRelaysWarning, resources.GetString("pictureBoxRelaysWarning.ToolTip"));
			// 
			// groupBoxDelays
			// 
			resources.ApplyResources(this.groupBoxDelays, "groupBoxDelays");
			this.groupBoxDelays.Controls.Add(this.labelFinalDelay);
			this.groupBoxDelays.Controls.Add(this.labelHoldDelay);
			this.groupBoxDelays.Controls.Add(this.labelInitialDelay);
			this.groupBoxDelays.Controls.Add(this.dateTimePickerHoldDelay);
			this.groupBoxDelays.Controls.Add(this.dateTimePickerInitialDelay);
			this.groupBoxDelays.Controls.Add(this.dateTimePickerFinalDelay);
			this.groupBoxDelays.Name = "groupBoxDelays";
			this.groupBoxDelays.TabStop = false;
			this.toolTipMain.SetToolTip(this.groupBoxDelays, resources.GetString("groupBoxDelays.ToolTip"));
			// 
			// labelFinalDelay
			// 
			resources.ApplyResources(this.labelFinalDelay, "labelFinalDelay");
			this.labelFinalDelay.Name = "labelFinalDelay";
			this.toolTipMain.SetToolTip(this.labelFinalDelay, resources.GetString("labelFinalDelay.ToolTip"));
			// 
			// labelHoldDelay
			// 
			resources.ApplyResources(this.labelHoldDelay, "labelHoldDelay");
			this.labelHoldDelay.Name = "labelHoldDelay";
			this.toolTipMain.SetToolTip(this.labelHoldDelay, resources.GetString("labelHoldDelay.ToolTip"));
			// 
			// labelInitialDelay
			// 
			resources.ApplyResources(this.labelInitialDelay, "labelInitialDelay");
			this.labelInitialDelay.Name = "labelInitialDelay";
			this.toolTipMain.SetToolTip(this.labelInitialDelay, resources.GetString("labelInitialDelay.ToolTip"));
			// 
			// dateTimePickerHoldDelay
			// 
			resources.ApplyResources(this.dateTimePickerHoldDelay, "dateTimePickerHoldDelay");
			this.dateTimePickerHoldDelay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerHoldDelay.Name = "dateTimePickerHoldDelay";
			this.dateTimePickerHoldDelay.ShowUpDown = true;
			this.toolTipMain.SetToolTip(this.dateTimePickerHoldDelay, resources.GetString("dateTimePickerHoldDelay.ToolTip"));
			this.dateTimePickerHoldDelay.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			// 
			// dateTimePickerInitialDelay
			// 
			resources.ApplyResources(this.dateTimePickerInitialDelay, "dateTimePickerInitialDelay");
			this.dateTimePickerInitialDelay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerInitialDelay.Name = "dateTimePickerInitialDelay";
			this.dateTimePickerInitialDelay.ShowUpDown = true;
			this.toolTipMain.SetToolTip(this.dateTimePickerInitialDelay, resources.GetString("dateTimePickerInitialDelay.ToolTip"));
			this.dateTimePickerInitialDelay.Value = new System.DateTime(2000, 1, 1, 0, 0, 10, 0);
			// 
			// dateTimePickerFinalDelay
			// 
			resources.ApplyResources(this.dateTimePickerFinalDelay, "dateTimePickerFinalDelay");
			this.dateTimePickerFinalDelay.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerFinalDelay.Name = "dateTimePickerFinalDelay";
			this.dateTimePickerFinalDelay.ShowUpDown = true;
			this.toolTipMain.SetToolTip(this.dateTimePickerFinalDelay, resources.GetString("dateTimePickerFinalDelay.ToolTip"));
			this.dateTimePickerFinalDelay.Value = new System.DateTime(2000, 1, 1, 0, 1, 0, 0);
			// 
			// groupBoxThreshold
			// 
			resources.ApplyResources(this.groupBoxThreshold, "groupBoxThreshold");
			this.groupBoxThreshold.Controls.Add(this.labelThreshold2Description);
			this.groupBoxThreshold.Controls.Add(this.labelThreshold1Description);
			this.groupBoxThreshold.Controls.Add(this.labelThresholdUnit1);
			this.groupBoxThreshold.Controls.Add(this.numericUpDownThreshold2);
			this.groupBoxThreshold.Controls.Add(this.labelThresholdUnit2);
			this.groupBoxThreshold.Controls.Add(this.numericUpDownThreshold1);
			this.groupBoxThreshold.Name = "groupBoxThreshold";
			this.groupBoxThreshold.TabStop = false;
			this.toolTipMain.SetToolTip(this.groupBoxThreshold, resources.GetString("groupBoxThreshold.ToolTip"));
			// 
			// labelThreshold2Description
			// 
			resources.ApplyResources(this.labelThreshold2Description, "labelThreshold2Description");
			this.labelThreshold2Description.Name = "labelThreshold2Description";
			this.toolTipMain.SetToolTip(this.labelThreshold2Description, resources.GetString("labelThreshold2Description.ToolTip"));
			// 
			// labelThreshold1Description
			// 
			resources.ApplyResources(this.labelThreshold1Description, "labelThreshold1Description");
			this.labelThreshold1Description.Name = "labelThreshold1Description";
			this.toolTipMain.SetToolTip(this.labelThreshold1Description, resources.GetString("labelThreshold1Description.ToolTip"));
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
			// flowLayoutPanel2
			// 
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Controls.Add(this.linkLabelOptions);
			this.flowLayoutPanel2.Controls.Add(this.linkLabelUnits);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.toolTipMain.SetToolTip(this.flowLayoutPanel2, resources.GetString("flowLayoutPanel2.ToolTip"));
			// 
			// linkLabelOptions
			// 
			resources.ApplyResources(this.linkLabelOptions, "linkLabelOptions");
			this.linkLabelOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelOptions.Name = "linkLabelOptions";
			this.linkLabelOptions.TabStop = true;
			this.toolTipMain.SetToolTip(this.linkLabelOptions, resources.GetString("linkLabelOptions.ToolTip"));
			this.linkLabelOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOptions_LinkClicked);
			// 
			// linkLabelUnits
			// 
			resources.ApplyResources(this.linkLabelUnits, "linkLabelUnits");
			this.linkLabelUnits.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelUnits.Name = "linkLabelUnits";
			this.linkLabelUnits.TabStop = true;
			this.toolTipMain.SetToolTip(this.linkLabelUnits, resources.GetString("linkLabelUnits.ToolTip"));
			this.linkLabelUnits.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUnits_LinkClicked);
			// 
			// FormEditAlarm
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.flowLayoutPanel2);
			this.Controls.Add(this.groupBoxMileTec);
			this.Controls.Add(this.groupBoxThreshold);
			this.Controls.Add(this.groupBoxDelays);
			this.Controls.Add(this.groupBoxRelays);
			this.Controls.Add(this.groupBoxOptions);
			this.Controls.Add(this.labelEventType);
			this.Controls.Add(this.labelAlarmType);
			this.Controls.Add(this.textBoxCustomeAlarmName);
			this.Controls.Add(this.checkBoxCustomAlarmName);
			this.Controls.Add(this.comboBoxEventType);
			this.Controls.Add(this.comboBoxAlarmType);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditAlarm";
			this.ShowInTaskbar = false;
			this.toolTipMain.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.FormEditAlarm_Load);
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold2)).EndInit();
			this.groupBoxRelays.ResumeLayout(false);
			this.groupBoxRelays.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRelaysWarning)).EndInit();
			this.groupBoxDelays.ResumeLayout(false);
			this.groupBoxDelays.PerformLayout();
			this.groupBoxThreshold.ResumeLayout(false);
			this.groupBoxThreshold.PerformLayout();
			this.groupBoxMileTec.ResumeLayout(false);
			this.groupBoxMileTec.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxCustomeAlarmName;
		private System.Windows.Forms.CheckBox checkBoxCustomAlarmName;
		private System.Windows.Forms.ComboBox comboBoxAlarmType;
		private System.Windows.Forms.Label labelAlarmType;
		private System.Windows.Forms.ComboBox comboBoxEventType;
		private System.Windows.Forms.Label labelEventType;
		private System.Windows.Forms.GroupBox groupBoxOptions;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownThreshold1;
		private System.Windows.Forms.Label labelThresholdUnit1;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownThreshold2;
		private System.Windows.Forms.Label labelThresholdUnit2;
		private System.Windows.Forms.CheckBox checkBoxRelay1;
		private System.Windows.Forms.CheckBox checkBoxRelay2;
		private System.Windows.Forms.CheckBox checkBoxRelay3;
		private System.Windows.Forms.CheckBox checkBoxRelay4;
		private System.Windows.Forms.CheckBox checkBoxRelay5;
		private System.Windows.Forms.CheckBox checkBoxRelay6;
		private System.Windows.Forms.GroupBox groupBoxRelays;
		private System.Windows.Forms.GroupBox groupBoxDelays;
		private System.Windows.Forms.Label labelFinalDelay;
		private System.Windows.Forms.Label labelHoldDelay;
		private System.Windows.Forms.Label labelInitialDelay;
		private System.Windows.Forms.DateTimePicker dateTimePickerFinalDelay;
		private System.Windows.Forms.DateTimePicker dateTimePickerHoldDelay;
		private System.Windows.Forms.DateTimePicker dateTimePickerInitialDelay;
		private System.Windows.Forms.CheckBox checkBoxDisplayAlert;
		private System.Windows.Forms.CheckBox checkBoxCritical;
		private System.Windows.Forms.CheckBox checkBoxActive;
		private System.Windows.Forms.CheckBox checkBoxMustAcknowledge;
		private System.Windows.Forms.CheckBox checkBoxReadAnalogInputsFaster;
		private System.Windows.Forms.CheckBox checkBoxNotifyUserAtStart;
		private System.Windows.Forms.CheckBox checkBoxSendToMileTec;
		private System.Windows.Forms.CheckBox checkBoxNotifyUserAtEnd;
		private System.Windows.Forms.GroupBox groupBoxThreshold;
		private System.Windows.Forms.Label labelThreshold2Description;
		private System.Windows.Forms.Label labelThreshold1Description;
		private System.Windows.Forms.Label labelRelaysWarning;
		private System.Windows.Forms.PictureBox pictureBoxRelaysWarning;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.ToolTip toolTipMain;
		private System.Windows.Forms.GroupBox groupBoxMileTec;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelOptions;
		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelUnits;
	}
}
