namespace BriraRa.DevicesConfigurator
{
    partial class GeneralInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralInfo));
            this.textBoxDeviceName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBoxIdentification = new System.Windows.Forms.GroupBox();
            this.labelSerialNumberValue = new System.Windows.Forms.Label();
            this.labelSerialNumberTitle = new System.Windows.Forms.Label();
            this.powerSourcePanel = new BriraRa.DevicesConfigurator.TelveTia.Wizard.PowerSourcePanel();
            this.groupBoxCommunications = new System.Windows.Forms.GroupBox();
            this.labelEthernetNoneInfo = new System.Windows.Forms.Label();
            this.labelEthernetStandardInfo = new System.Windows.Forms.Label();
            this.labelCellularModemInfo = new System.Windows.Forms.Label();
            this.radioButtonEthernetCellularModem = new System.Windows.Forms.RadioButton();
            this.radioButtonEthernetStandard = new System.Windows.Forms.RadioButton();
            this.radioButtonEthernetNone = new System.Windows.Forms.RadioButton();
            this.groupBoxIdentification.SuspendLayout();
            this.groupBoxCommunications.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // textBoxDeviceName
            // 
            resources.ApplyResources(this.textBoxDeviceName, "textBoxDeviceName");
            this.textBoxDeviceName.Name = "textBoxDeviceName";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupBoxIdentification
            // 
            resources.ApplyResources(this.groupBoxIdentification, "groupBoxIdentification");
            this.groupBoxIdentification.Controls.Add(this.labelSerialNumberValue);
            this.groupBoxIdentification.Controls.Add(this.labelSerialNumberTitle);
            this.groupBoxIdentification.Controls.Add(this.textBoxDeviceName);
            this.groupBoxIdentification.Controls.Add(this.label11);
            this.groupBoxIdentification.Name = "groupBoxIdentification";
            this.groupBoxIdentification.TabStop = false;
            // 
            // labelSerialNumberValue
            // 
            resources.ApplyResources(this.labelSerialNumberValue, "labelSerialNumberValue");
            this.labelSerialNumberValue.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelSerialNumberValue.Name = "labelSerialNumberValue";
            // 
            // labelSerialNumberTitle
            // 
            resources.ApplyResources(this.labelSerialNumberTitle, "labelSerialNumberTitle");
            this.labelSerialNumberTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelSerialNumberTitle.Name = "labelSerialNumberTitle";
            // 
            // powerSourcePanel
            // 
            resources.ApplyResources(this.powerSourcePanel, "powerSourcePanel");
            this.powerSourcePanel.Name = "powerSourcePanel";
            // 
            // groupBoxCommunications
            // 
            resources.ApplyResources(this.groupBoxCommunications, "groupBoxCommunications");
            this.groupBoxCommunications.Controls.Add(this.labelEthernetNoneInfo);
            this.groupBoxCommunications.Controls.Add(this.labelEthernetStandardInfo);
            this.groupBoxCommunications.Controls.Add(this.labelCellularModemInfo);
            this.groupBoxCommunications.Controls.Add(this.radioButtonEthernetCellularModem);
            this.groupBoxCommunications.Controls.Add(this.radioButtonEthernetStandard);
            this.groupBoxCommunications.Controls.Add(this.radioButtonEthernetNone);
            this.groupBoxCommunications.Name = "groupBoxCommunications";
            this.groupBoxCommunications.TabStop = false;
            // 
            // labelEthernetNoneInfo
            // 
            resources.ApplyResources(this.labelEthernetNoneInfo, "labelEthernetNoneInfo");
            this.labelEthernetNoneInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelEthernetNoneInfo.Name = "labelEthernetNoneInfo";
            this.labelEthernetNoneInfo.UseMnemonic = false;
            // 
            // labelEthernetStandardInfo
            // 
            resources.ApplyResources(this.labelEthernetStandardInfo, "labelEthernetStandardInfo");
            this.labelEthernetStandardInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelEthernetStandardInfo.Name = "labelEthernetStandardInfo";
            this.labelEthernetStandardInfo.UseMnemonic = false;
            // 
            // labelCellularModemInfo
            // 
            resources.ApplyResources(this.labelCellularModemInfo, "labelCellularModemInfo");
            this.labelCellularModemInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelCellularModemInfo.Name = "labelCellularModemInfo";
            this.labelCellularModemInfo.UseMnemonic = false;
            // 
            // radioButtonEthernetCellularModem
            // 
            resources.ApplyResources(this.radioButtonEthernetCellularModem, "radioButtonEthernetCellularModem");
            this.radioButtonEthernetCellularModem.Name = "radioButtonEthernetCellularModem";
            this.radioButtonEthernetCellularModem.TabStop = true;
            this.radioButtonEthernetCellularModem.UseVisualStyleBackColor = true;
            // 
            // radioButtonEthernetStandard
            // 
            resources.ApplyResources(this.radioButtonEthernetStandard, "radioButtonEthernetStandard");
            this.radioButtonEthernetStandard.Name = "radioButtonEthernetStandard";
            this.radioButtonEthernetStandard.TabStop = true;
            this.radioButtonEthernetStandard.UseVisualStyleBackColor = true;
            // 
            // radioButtonEthernetNone
            // 
            resources.ApplyResources(this.radioButtonEthernetNone, "radioButtonEthernetNone");
            this.radioButtonEthernetNone.Name = "radioButtonEthernetNone";
            this.radioButtonEthernetNone.TabStop = true;
            this.radioButtonEthernetNone.UseVisualStyleBackColor = true;
            // 
            // GeneralInfo
            // 
            this.Controls.Add(this.groupBoxCommunications);
            this.Controls.Add(this.powerSourcePanel);
            this.Controls.Add(this.groupBoxIdentification);
            this.Name = "GeneralInfo";
            resources.ApplyResources(this, "$this");
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.GeneralInfo_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.GeneralInfo_WizardNext);
            this.Leave += new System.EventHandler(this.GeneralInfo_Leave);
            this.Controls.SetChildIndex(this.groupBoxIdentification, 0);
            this.Controls.SetChildIndex(this.powerSourcePanel, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.groupBoxCommunications, 0);
            this.groupBoxIdentification.ResumeLayout(false);
            this.groupBoxIdentification.PerformLayout();
            this.groupBoxCommunications.ResumeLayout(false);
            this.groupBoxCommunications.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxDeviceName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBoxIdentification;
        private System.Windows.Forms.Label labelSerialNumberTitle;
        private System.Windows.Forms.Label labelSerialNumberValue;
        private BriraRa.DevicesConfigurator.TelveTia.Wizard.PowerSourcePanel powerSourcePanel;
        private System.Windows.Forms.GroupBox groupBoxCommunications;
        private System.Windows.Forms.Label labelEthernetNoneInfo;
        private System.Windows.Forms.Label labelEthernetStandardInfo;
        private System.Windows.Forms.Label labelCellularModemInfo;
        private System.Windows.Forms.RadioButton radioButtonEthernetCellularModem;
        private System.Windows.Forms.RadioButton radioButtonEthernetStandard;
        private System.Windows.Forms.RadioButton radioButtonEthernetNone;
    }
}
