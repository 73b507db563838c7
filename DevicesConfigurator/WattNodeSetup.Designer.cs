namespace BriraRa.DevicesConfigurator
{
    partial class WattNodeSetup
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WattNodeSetup));
            this.groupBoxModulesSetup = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelAmpsPump4 = new System.Windows.Forms.Label();
            this.labelAmpsPump3 = new System.Windows.Forms.Label();
            this.labelAmpsPump2 = new System.Windows.Forms.Label();
            this.labelAmpsPump1 = new System.Windows.Forms.Label();
            this.labelAmpsMaster = new System.Windows.Forms.Label();
            this.numericUpDownPump4 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPump3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPump2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPump1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaster = new System.Windows.Forms.NumericUpDown();
            this.labelDIPSwitchesNumbers = new System.Windows.Forms.Label();
            this.textBoxtextBoxDipSwitchesPump4 = new System.Windows.Forms.TextBox();
            this.textBoxtextBoxDipSwitchesPump3 = new System.Windows.Forms.TextBox();
            this.textBoxtextBoxDipSwitchesPump2 = new System.Windows.Forms.TextBox();
            this.comboBoxPump4 = new System.Windows.Forms.ComboBox();
            this.textBoxtextBoxDipSwitchesPump1 = new System.Windows.Forms.TextBox();
            this.comboBoxPump3 = new System.Windows.Forms.ComboBox();
            this.textBoxDipSwitchesMaster = new System.Windows.Forms.TextBox();
            this.comboBoxPump2 = new System.Windows.Forms.ComboBox();
            this.labelPump4 = new System.Windows.Forms.Label();
            this.labelDIPSwitches = new System.Windows.Forms.Label();
            this.labelPump3 = new System.Windows.Forms.Label();
            this.comboBoxPump1 = new System.Windows.Forms.ComboBox();
            this.labelPump2 = new System.Windows.Forms.Label();
            this.labelSensors = new System.Windows.Forms.Label();
            this.labelPump1 = new System.Windows.Forms.Label();
            this.comboBoxPhaseMode4 = new System.Windows.Forms.ComboBox();
            this.comboBoxPhaseMode3 = new System.Windows.Forms.ComboBox();
            this.comboBoxPhaseMode2 = new System.Windows.Forms.ComboBox();
            this.comboBoxPhaseMode1 = new System.Windows.Forms.ComboBox();
            this.comboBoxPhaseModeMaster = new System.Windows.Forms.ComboBox();
            this.comboBoxMaster = new System.Windows.Forms.ComboBox();
            this.labelMaster = new System.Windows.Forms.Label();
            this.labelPump = new System.Windows.Forms.Label();
            this.groupBoxTCPBridge = new System.Windows.Forms.GroupBox();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.ipAddressTCPBridge = new BriraRa.BraveTia.Controls.IPAddressControl();
            this.checkBoxUsesTCPBridge = new System.Windows.Forms.CheckBox();
            this.groupBoxModulesSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPump4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPump3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPump2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPump1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaster)).BeginInit();
            this.groupBoxTCPBridge.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // groupBoxModulesSetup
            // 
            resources.ApplyResources(this.groupBoxModulesSetup, "groupBoxModulesSetup");
            this.groupBoxModulesSetup.Controls.Add(this.label3);
            this.groupBoxModulesSetup.Controls.Add(this.label2);
            this.groupBoxModulesSetup.Controls.Add(this.label1);
            this.groupBoxModulesSetup.Controls.Add(this.labelAmpsPump4);
            this.groupBoxModulesSetup.Controls.Add(this.labelAmpsPump3);
            this.groupBoxModulesSetup.Controls.Add(this.labelAmpsPump2);
            this.groupBoxModulesSetup.Controls.Add(this.labelAmpsPump1);
            this.groupBoxModulesSetup.Controls.Add(this.labelAmpsMaster);
            this.groupBoxModulesSetup.Controls.Add(this.numericUpDownPump4);
            this.groupBoxModulesSetup.Controls.Add(this.numericUpDownPump3);
            this.groupBoxModulesSetup.Controls.Add(this.numericUpDownPump2);
            this.groupBoxModulesSetup.Controls.Add(this.numericUpDownPump1);
            this.groupBoxModulesSetup.Controls.Add(this.numericUpDownMaster);
            this.groupBoxModulesSetup.Controls.Add(this.labelDIPSwitchesNumbers);
            this.groupBoxModulesSetup.Controls.Add(this.textBoxtextBoxDipSwitchesPump4);
            this.groupBoxModulesSetup.Controls.Add(this.textBoxtextBoxDipSwitchesPump3);
            this.groupBoxModulesSetup.Controls.Add(this.textBoxtextBoxDipSwitchesPump2);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPump4);
            this.groupBoxModulesSetup.Controls.Add(this.textBoxtextBoxDipSwitchesPump1);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPump3);
            this.groupBoxModulesSetup.Controls.Add(this.textBoxDipSwitchesMaster);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPump2);
            this.groupBoxModulesSetup.Controls.Add(this.labelPump4);
            this.groupBoxModulesSetup.Controls.Add(this.labelDIPSwitches);
            this.groupBoxModulesSetup.Controls.Add(this.labelPump3);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPump1);
            this.groupBoxModulesSetup.Controls.Add(this.labelPump2);
            this.groupBoxModulesSetup.Controls.Add(this.labelSensors);
            this.groupBoxModulesSetup.Controls.Add(this.labelPump1);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPhaseMode4);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPhaseMode3);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPhaseMode2);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPhaseMode1);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxPhaseModeMaster);
            this.groupBoxModulesSetup.Controls.Add(this.comboBoxMaster);
            this.groupBoxModulesSetup.Controls.Add(this.labelMaster);
            this.groupBoxModulesSetup.Controls.Add(this.labelPump);
            this.groupBoxModulesSetup.Name = "groupBoxModulesSetup";
            this.groupBoxModulesSetup.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label1.Name = "label1";
            // 
            // labelAmpsPump4
            // 
            resources.ApplyResources(this.labelAmpsPump4, "labelAmpsPump4");
            this.labelAmpsPump4.Name = "labelAmpsPump4";
            // 
            // labelAmpsPump3
            // 
            resources.ApplyResources(this.labelAmpsPump3, "labelAmpsPump3");
            this.labelAmpsPump3.Name = "labelAmpsPump3";
            // 
            // labelAmpsPump2
            // 
            resources.ApplyResources(this.labelAmpsPump2, "labelAmpsPump2");
            this.labelAmpsPump2.Name = "labelAmpsPump2";
            // 
            // labelAmpsPump1
            // 
            resources.ApplyResources(this.labelAmpsPump1, "labelAmpsPump1");
            this.labelAmpsPump1.Name = "labelAmpsPump1";
            // 
            // labelAmpsMaster
            // 
            resources.ApplyResources(this.labelAmpsMaster, "labelAmpsMaster");
            this.labelAmpsMaster.Name = "labelAmpsMaster";
            // 
            // numericUpDownPump4
            // 
            this.numericUpDownPump4.Increment = new decimal(new int[] { 25, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownPump4, "numericUpDownPump4");
            this.numericUpDownPump4.Maximum = new decimal(new int[] { 6000, 0, 0, 0 });
            this.numericUpDownPump4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPump4.Name = "numericUpDownPump4";
            this.numericUpDownPump4.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // numericUpDownPump3
            // 
            this.numericUpDownPump3.Increment = new decimal(new int[] { 25, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownPump3, "numericUpDownPump3");
            this.numericUpDownPump3.Maximum = new decimal(new int[] { 6000, 0, 0, 0 });
            this.numericUpDownPump3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPump3.Name = "numericUpDownPump3";
            this.numericUpDownPump3.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // numericUpDownPump2
            // 
            this.numericUpDownPump2.Increment = new decimal(new int[] { 25, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownPump2, "numericUpDownPump2");
            this.numericUpDownPump2.Maximum = new decimal(new int[] { 6000, 0, 0, 0 });
            this.numericUpDownPump2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPump2.Name = "numericUpDownPump2";
            this.numericUpDownPump2.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // numericUpDownPump1
            // 
            this.numericUpDownPump1.Increment = new decimal(new int[] { 25, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownPump1, "numericUpDownPump1");
            this.numericUpDownPump1.Maximum = new decimal(new int[] { 6000, 0, 0, 0 });
            this.numericUpDownPump1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownPump1.Name = "numericUpDownPump1";
            this.numericUpDownPump1.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // numericUpDownMaster
            // 
            this.numericUpDownMaster.Increment = new decimal(new int[] { 25, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownMaster, "numericUpDownMaster");
            this.numericUpDownMaster.Maximum = new decimal(new int[] { 6000, 0, 0, 0 });
            this.numericUpDownMaster.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaster.Name = "numericUpDownMaster";
            this.numericUpDownMaster.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // labelDIPSwitchesNumbers
            // 
            resources.ApplyResources(this.labelDIPSwitchesNumbers, "labelDIPSwitchesNumbers");
            this.labelDIPSwitchesNumbers.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelDIPSwitchesNumbers.Name = "labelDIPSwitchesNumbers";
            // 
            // textBoxtextBoxDipSwitchesPump4
            // 
            resources.ApplyResources(this.textBoxtextBoxDipSwitchesPump4, "textBoxtextBoxDipSwitchesPump4");
            this.textBoxtextBoxDipSwitchesPump4.Name = "textBoxtextBoxDipSwitchesPump4";
            this.textBoxtextBoxDipSwitchesPump4.ReadOnly = true;
            // 
            // textBoxtextBoxDipSwitchesPump3
            // 
            resources.ApplyResources(this.textBoxtextBoxDipSwitchesPump3, "textBoxtextBoxDipSwitchesPump3");
            this.textBoxtextBoxDipSwitchesPump3.Name = "textBoxtextBoxDipSwitchesPump3";
            this.textBoxtextBoxDipSwitchesPump3.ReadOnly = true;
            // 
            // textBoxtextBoxDipSwitchesPump2
            // 
            resources.ApplyResources(this.textBoxtextBoxDipSwitchesPump2, "textBoxtextBoxDipSwitchesPump2");
            this.textBoxtextBoxDipSwitchesPump2.Name = "textBoxtextBoxDipSwitchesPump2";
            this.textBoxtextBoxDipSwitchesPump2.ReadOnly = true;
            // 
            // comboBoxPump4
            // 
            this.comboBoxPump4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPump4.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPump4, "comboBoxPump4");
            this.comboBoxPump4.Name = "comboBoxPump4";
            this.comboBoxPump4.Sorted = true;
            this.comboBoxPump4.SelectedIndexChanged += new System.EventHandler(this.comboBoxSensor_SelectedIndexChanged);
            // 
            // textBoxtextBoxDipSwitchesPump1
            // 
            resources.ApplyResources(this.textBoxtextBoxDipSwitchesPump1, "textBoxtextBoxDipSwitchesPump1");
            this.textBoxtextBoxDipSwitchesPump1.Name = "textBoxtextBoxDipSwitchesPump1";
            this.textBoxtextBoxDipSwitchesPump1.ReadOnly = true;
            // 
            // comboBoxPump3
            // 
            this.comboBoxPump3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPump3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPump3, "comboBoxPump3");
            this.comboBoxPump3.Name = "comboBoxPump3";
            this.comboBoxPump3.Sorted = true;
            this.comboBoxPump3.SelectedIndexChanged += new System.EventHandler(this.comboBoxSensor_SelectedIndexChanged);
            // 
            // textBoxDipSwitchesMaster
            // 
            resources.ApplyResources(this.textBoxDipSwitchesMaster, "textBoxDipSwitchesMaster");
            this.textBoxDipSwitchesMaster.Name = "textBoxDipSwitchesMaster";
            this.textBoxDipSwitchesMaster.ReadOnly = true;
            // 
            // comboBoxPump2
            // 
            this.comboBoxPump2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPump2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPump2, "comboBoxPump2");
            this.comboBoxPump2.Name = "comboBoxPump2";
            this.comboBoxPump2.Sorted = true;
            this.comboBoxPump2.SelectedIndexChanged += new System.EventHandler(this.comboBoxSensor_SelectedIndexChanged);
            // 
            // labelPump4
            // 
            resources.ApplyResources(this.labelPump4, "labelPump4");
            this.labelPump4.Name = "labelPump4";
            // 
            // labelDIPSwitches
            // 
            resources.ApplyResources(this.labelDIPSwitches, "labelDIPSwitches");
            this.labelDIPSwitches.Name = "labelDIPSwitches";
            // 
            // labelPump3
            // 
            resources.ApplyResources(this.labelPump3, "labelPump3");
            this.labelPump3.Name = "labelPump3";
            // 
            // comboBoxPump1
            // 
            this.comboBoxPump1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPump1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPump1, "comboBoxPump1");
            this.comboBoxPump1.Name = "comboBoxPump1";
            this.comboBoxPump1.Sorted = true;
            this.comboBoxPump1.SelectedIndexChanged += new System.EventHandler(this.comboBoxSensor_SelectedIndexChanged);
            // 
            // labelPump2
            // 
            resources.ApplyResources(this.labelPump2, "labelPump2");
            this.labelPump2.Name = "labelPump2";
            // 
            // labelSensors
            // 
            resources.ApplyResources(this.labelSensors, "labelSensors");
            this.labelSensors.Name = "labelSensors";
            // 
            // labelPump1
            // 
            resources.ApplyResources(this.labelPump1, "labelPump1");
            this.labelPump1.Name = "labelPump1";
            // 
            // comboBoxPhaseMode4
            // 
            resources.ApplyResources(this.comboBoxPhaseMode4, "comboBoxPhaseMode4");
            this.comboBoxPhaseMode4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhaseMode4.FormattingEnabled = true;
            this.comboBoxPhaseMode4.Name = "comboBoxPhaseMode4";
            this.comboBoxPhaseMode4.Sorted = true;
            // 
            // comboBoxPhaseMode3
            // 
            resources.ApplyResources(this.comboBoxPhaseMode3, "comboBoxPhaseMode3");
            this.comboBoxPhaseMode3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhaseMode3.FormattingEnabled = true;
            this.comboBoxPhaseMode3.Name = "comboBoxPhaseMode3";
            this.comboBoxPhaseMode3.Sorted = true;
            // 
            // comboBoxPhaseMode2
            // 
            resources.ApplyResources(this.comboBoxPhaseMode2, "comboBoxPhaseMode2");
            this.comboBoxPhaseMode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhaseMode2.FormattingEnabled = true;
            this.comboBoxPhaseMode2.Name = "comboBoxPhaseMode2";
            this.comboBoxPhaseMode2.Sorted = true;
            // 
            // comboBoxPhaseMode1
            // 
            resources.ApplyResources(this.comboBoxPhaseMode1, "comboBoxPhaseMode1");
            this.comboBoxPhaseMode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhaseMode1.FormattingEnabled = true;
            this.comboBoxPhaseMode1.Name = "comboBoxPhaseMode1";
            this.comboBoxPhaseMode1.Sorted = true;
            // 
            // comboBoxPhaseModeMaster
            // 
            resources.ApplyResources(this.comboBoxPhaseModeMaster, "comboBoxPhaseModeMaster");
            this.comboBoxPhaseModeMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhaseModeMaster.FormattingEnabled = true;
            this.comboBoxPhaseModeMaster.Name = "comboBoxPhaseModeMaster";
            this.comboBoxPhaseModeMaster.Sorted = true;
            // 
            // comboBoxMaster
            // 
            this.comboBoxMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaster.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMaster, "comboBoxMaster");
            this.comboBoxMaster.Name = "comboBoxMaster";
            this.comboBoxMaster.Sorted = true;
            this.comboBoxMaster.SelectedIndexChanged += new System.EventHandler(this.comboBoxSensor_SelectedIndexChanged);
            // 
            // labelMaster
            // 
            resources.ApplyResources(this.labelMaster, "labelMaster");
            this.labelMaster.Name = "labelMaster";
            // 
            // labelPump
            // 
            resources.ApplyResources(this.labelPump, "labelPump");
            this.labelPump.Name = "labelPump";
            // 
            // groupBoxTCPBridge
            // 
            resources.ApplyResources(this.groupBoxTCPBridge, "groupBoxTCPBridge");
            this.groupBoxTCPBridge.Controls.Add(this.labelIPAddress);
            this.groupBoxTCPBridge.Controls.Add(this.ipAddressTCPBridge);
            this.groupBoxTCPBridge.Controls.Add(this.checkBoxUsesTCPBridge);
            this.groupBoxTCPBridge.Name = "groupBoxTCPBridge";
            this.groupBoxTCPBridge.TabStop = false;
            // 
            // labelIPAddress
            // 
            resources.ApplyResources(this.labelIPAddress, "labelIPAddress");
            this.labelIPAddress.Name = "labelIPAddress";
            // 
            // ipAddressTCPBridge
            // 
            this.ipAddressTCPBridge.IPAddress = null;
            resources.ApplyResources(this.ipAddressTCPBridge, "ipAddressTCPBridge");
            this.ipAddressTCPBridge.Name = "ipAddressTCPBridge";
            // 
            // checkBoxUsesTCPBridge
            // 
            resources.ApplyResources(this.checkBoxUsesTCPBridge, "checkBoxUsesTCPBridge");
            this.checkBoxUsesTCPBridge.Name = "checkBoxUsesTCPBridge";
            this.checkBoxUsesTCPBridge.UseVisualStyleBackColor = true;
            this.checkBoxUsesTCPBridge.CheckedChanged += new System.EventHandler(this.checkBoxUsesTCPBridge_CheckedChanged);
            // 
            // WattNodeSetup
            // 
            this.Controls.Add(this.groupBoxTCPBridge);
            this.Controls.Add(this.groupBoxModulesSetup);
            this.Name = "WattNodeSetup";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.WattNodeSetup_PreActivate);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.GeneralInfo_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.GeneralInfo_WizardNext);
            this.Load += new System.EventHandler(this.WattNodeSetup_Load);
            this.Leave += new System.EventHandler(this.GeneralInfo_Leave);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.groupBoxModulesSetup, 0);
            this.Controls.SetChildIndex(this.groupBoxTCPBridge, 0);
            this.groupBoxModulesSetup.ResumeLayout(false);
            this.groupBoxModulesSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPump4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPump3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPump2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPump1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaster)).EndInit();
            this.groupBoxTCPBridge.ResumeLayout(false);
            this.groupBoxTCPBridge.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxModulesSetup;
        private System.Windows.Forms.Label labelDIPSwitchesNumbers;
        private System.Windows.Forms.TextBox textBoxDipSwitchesMaster;
        private System.Windows.Forms.Label labelDIPSwitches;
        private System.Windows.Forms.Label labelSensors;
        private System.Windows.Forms.ComboBox comboBoxMaster;
        private System.Windows.Forms.Label labelMaster;
        private System.Windows.Forms.Label labelPump;
        private System.Windows.Forms.TextBox textBoxtextBoxDipSwitchesPump4;
        private System.Windows.Forms.TextBox textBoxtextBoxDipSwitchesPump3;
        private System.Windows.Forms.TextBox textBoxtextBoxDipSwitchesPump2;
        private System.Windows.Forms.ComboBox comboBoxPump4;
        private System.Windows.Forms.TextBox textBoxtextBoxDipSwitchesPump1;
        private System.Windows.Forms.ComboBox comboBoxPump3;
        private System.Windows.Forms.ComboBox comboBoxPump2;
        private System.Windows.Forms.Label labelPump4;
        private System.Windows.Forms.Label labelPump3;
        private System.Windows.Forms.ComboBox comboBoxPump1;
        private System.Windows.Forms.Label labelPump2;
        private System.Windows.Forms.Label labelPump1;
        private System.Windows.Forms.GroupBox groupBoxTCPBridge;
        private System.Windows.Forms.CheckBox checkBoxUsesTCPBridge;
        private System.Windows.Forms.Label labelIPAddress;
        private BriraRa.BraveTia.Controls.IPAddressControl ipAddressTCPBridge;
        private System.Windows.Forms.NumericUpDown numericUpDownMaster;
        private System.Windows.Forms.Label labelAmpsPump4;
        private System.Windows.Forms.Label labelAmpsPump3;
        private System.Windows.Forms.Label labelAmpsPump2;
        private System.Windows.Forms.Label labelAmpsPump1;
        private System.Windows.Forms.Label labelAmpsMaster;
        private System.Windows.Forms.NumericUpDown numericUpDownPump4;
        private System.Windows.Forms.NumericUpDown numericUpDownPump3;
        private System.Windows.Forms.NumericUpDown numericUpDownPump2;
        private System.Windows.Forms.NumericUpDown numericUpDownPump1;
        private System.Windows.Forms.ComboBox comboBoxPhaseModeMaster;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxPhaseMode4;
        private System.Windows.Forms.ComboBox comboBoxPhaseMode3;
        private System.Windows.Forms.ComboBox comboBoxPhaseMode2;
        private System.Windows.Forms.ComboBox comboBoxPhaseMode1;
    }
}
