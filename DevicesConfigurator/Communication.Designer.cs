namespace BriraRa.DevicesConfigurator {
    partial class Communication {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Communication));
            this.groupBoxServer = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelMessage = new System.Windows.Forms.Label();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.checkBoxSendAfterImportantChanges = new System.Windows.Forms.CheckBox();
            this.checkBoxAlternateServer = new System.Windows.Forms.CheckBox();
            this.comboBoxMileTecData = new System.Windows.Forms.ComboBox();
            this.checkBoxMileTecData = new System.Windows.Forms.CheckBox();
            this.checkBoxDataFiles = new System.Windows.Forms.CheckBox();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.comboBoxDataFiles = new System.Windows.Forms.ComboBox();
            this.checkBoxUseInternet = new System.Windows.Forms.CheckBox();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.labelUseFixedIP = new System.Windows.Forms.Label();
            this.checkBoxUseFixedIP = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxServer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.groupBoxGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // groupBoxServer
            // 
            resources.ApplyResources(this.groupBoxServer, "groupBoxServer");
            this.groupBoxServer.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxServer.Controls.Add(this.checkBoxSendAfterImportantChanges);
            this.groupBoxServer.Controls.Add(this.checkBoxAlternateServer);
            this.groupBoxServer.Controls.Add(this.comboBoxMileTecData);
            this.groupBoxServer.Controls.Add(this.checkBoxMileTecData);
            this.groupBoxServer.Controls.Add(this.checkBoxDataFiles);
            this.groupBoxServer.Controls.Add(this.textBoxServerName);
            this.groupBoxServer.Controls.Add(this.comboBoxDataFiles);
            this.groupBoxServer.Name = "groupBoxServer";
            this.groupBoxServer.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelMessage, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxInfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxWarning, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelMessage.Name = "labelMessage";
            // 
            // pictureBoxInfo
            // 
            resources.ApplyResources(this.pictureBoxInfo, "pictureBoxInfo");
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.TabStop = false;
            // 
            // pictureBoxWarning
            // 
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // checkBoxSendAfterImportantChanges
            // 
            resources.ApplyResources(this.checkBoxSendAfterImportantChanges, "checkBoxSendAfterImportantChanges");
            this.checkBoxSendAfterImportantChanges.Name = "checkBoxSendAfterImportantChanges";
            this.toolTip.SetToolTip(this.checkBoxSendAfterImportantChanges, resources.GetString("checkBoxSendAfterImportantChanges.ToolTip"));
            this.checkBoxSendAfterImportantChanges.UseVisualStyleBackColor = true;
            this.checkBoxSendAfterImportantChanges.CheckedChanged += new System.EventHandler(this.checkBoxSendAfterImportantChanges_CheckedChanged);
            // 
            // checkBoxAlternateServer
            // 
            resources.ApplyResources(this.checkBoxAlternateServer, "checkBoxAlternateServer");
            this.checkBoxAlternateServer.Name = "checkBoxAlternateServer";
            this.checkBoxAlternateServer.UseVisualStyleBackColor = true;
            this.checkBoxAlternateServer.CheckedChanged += new System.EventHandler(this.checkBoxAlternateServer_CheckedChanged);
            // 
            // comboBoxMileTecData
            // 
            this.comboBoxMileTecData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMileTecData.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMileTecData, "comboBoxMileTecData");
            this.comboBoxMileTecData.Name = "comboBoxMileTecData";
            this.comboBoxMileTecData.SelectedIndexChanged += new System.EventHandler(this.comboBoxMileTecData_SelectedIndexChanged);
            // 
            // checkBoxMileTecData
            // 
            resources.ApplyResources(this.checkBoxMileTecData, "checkBoxMileTecData");
            this.checkBoxMileTecData.Name = "checkBoxMileTecData";
            this.checkBoxMileTecData.UseVisualStyleBackColor = true;
            this.checkBoxMileTecData.CheckedChanged += new System.EventHandler(this.checkBoxMileTecData_CheckedChanged);
            // 
            // checkBoxDataFiles
            // 
            resources.ApplyResources(this.checkBoxDataFiles, "checkBoxDataFiles");
            this.checkBoxDataFiles.Name = "checkBoxDataFiles";
            this.checkBoxDataFiles.UseVisualStyleBackColor = true;
            this.checkBoxDataFiles.CheckedChanged += new System.EventHandler(this.checkBoxDataFiles_CheckedChanged);
            // 
            // textBoxServerName
            // 
            resources.ApplyResources(this.textBoxServerName, "textBoxServerName");
            this.textBoxServerName.Name = "textBoxServerName";
            // 
            // comboBoxDataFiles
            // 
            this.comboBoxDataFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataFiles.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDataFiles, "comboBoxDataFiles");
            this.comboBoxDataFiles.Name = "comboBoxDataFiles";
            this.comboBoxDataFiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataFiles_SelectedIndexChanged);
            // 
            // checkBoxUseInternet
            // 
            resources.ApplyResources(this.checkBoxUseInternet, "checkBoxUseInternet");
            this.checkBoxUseInternet.Name = "checkBoxUseInternet";
            this.checkBoxUseInternet.UseVisualStyleBackColor = true;
            this.checkBoxUseInternet.CheckedChanged += new System.EventHandler(this.checkBoxUseInternet_CheckedChanged);
            // 
            // groupBoxGeneral
            // 
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Controls.Add(this.labelUseFixedIP);
            this.groupBoxGeneral.Controls.Add(this.checkBoxUseFixedIP);
            this.groupBoxGeneral.Controls.Add(this.checkBoxUseInternet);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.TabStop = false;
            // 
            // labelUseFixedIP
            // 
            resources.ApplyResources(this.labelUseFixedIP, "labelUseFixedIP");
            this.labelUseFixedIP.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelUseFixedIP.Name = "labelUseFixedIP";
            // 
            // checkBoxUseFixedIP
            // 
            resources.ApplyResources(this.checkBoxUseFixedIP, "checkBoxUseFixedIP");
            this.checkBoxUseFixedIP.Name = "checkBoxUseFixedIP";
            this.checkBoxUseFixedIP.UseVisualStyleBackColor = true;
            this.checkBoxUseFixedIP.CheckedChanged += new System.EventHandler(this.checkBoxUseFixedIP_CheckedChanged);
            // 
            // Communication
            // 
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.groupBoxServer);
            this.Name = "Communication";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.Communication_PreActivate);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.Bandwidth_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.Communication_WizardNext);
            this.Load += new System.EventHandler(this.Communication_Load);
            this.Leave += new System.EventHandler(this.Bandwidth_Leave);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.groupBoxServer, 0);
            this.Controls.SetChildIndex(this.groupBoxGeneral, 0);
            this.groupBoxServer.ResumeLayout(false);
            this.groupBoxServer.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxServer;
        private System.Windows.Forms.TextBox textBoxServerName;
        private System.Windows.Forms.CheckBox checkBoxAlternateServer;
        private System.Windows.Forms.ComboBox comboBoxMileTecData;
        private System.Windows.Forms.CheckBox checkBoxDataFiles;
        private System.Windows.Forms.ComboBox comboBoxDataFiles;
        private System.Windows.Forms.CheckBox checkBoxMileTecData;
        private System.Windows.Forms.CheckBox checkBoxUseInternet;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.CheckBox checkBoxSendAfterImportantChanges;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox checkBoxUseFixedIP;
        private System.Windows.Forms.Label labelUseFixedIP;
    }
}
