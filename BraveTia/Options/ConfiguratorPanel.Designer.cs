namespace BriraRa.BraveTia.Options
{
    partial class ConfiguratorPanel
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguratorPanel));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.checkBoxManualOutputFunctions = new System.Windows.Forms.CheckBox();
            this.checkBoxExtraDigitalFunctions = new System.Windows.Forms.CheckBox();
            this.checkBoxExtraAnalogFunctions = new System.Windows.Forms.CheckBox();
            this.checkBoxMeasuredFunctions = new System.Windows.Forms.CheckBox();
            this.checkBoxGenericFunctions = new System.Windows.Forms.CheckBox();
            this.checkBoxCommunicationPage = new System.Windows.Forms.CheckBox();
            this.checkBoxExternalBatteryPage = new System.Windows.Forms.CheckBox();
            this.checkBoxAlarmsPage = new System.Windows.Forms.CheckBox();
            this.checkBoxDisplayConfiguration = new System.Windows.Forms.CheckBox();
            this.ultraGroupBoxMermaid = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxConfigureWellDimensions = new System.Windows.Forms.CheckBox();
            this.ultraGroupBoxDisplayedPages = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxPredefinedAlarms = new System.Windows.Forms.CheckBox();
            this.checkBoxAdvancedBatteryOptions = new System.Windows.Forms.CheckBox();
            this.checkBoxReportsPage = new System.Windows.Forms.CheckBox();
            this.ultraGroupBoxFunctions = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.checkBoxObsoleteSensors = new System.Windows.Forms.CheckBox();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonValidationLog = new System.Windows.Forms.RadioButton();
            this.radioButtonValidationDefault = new System.Windows.Forms.RadioButton();
            this.radioButtonValidationConfirm = new System.Windows.Forms.RadioButton();
            this.radioButtonValidationStrict = new System.Windows.Forms.RadioButton();
            this.panelWarning = new System.Windows.Forms.Panel();
            this.labelWarningMessage = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.ultraGroupBoxMileTecConnection = new Infragistics.Win.Misc.UltraGroupBox();
            this.linkLabelMileTec = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.labelUserValue = new System.Windows.Forms.Label();
            this.labelServerValue = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.labelServer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxMermaid)).BeginInit();
            this.ultraGroupBoxMermaid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxDisplayedPages)).BeginInit();
            this.ultraGroupBoxDisplayedPages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFunctions)).BeginInit();
            this.ultraGroupBoxFunctions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            this.panelWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxMileTecConnection)).BeginInit();
            this.ultraGroupBoxMileTecConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxManualOutputFunctions
            // 
            resources.ApplyResources(this.checkBoxManualOutputFunctions, "checkBoxManualOutputFunctions");
            this.checkBoxManualOutputFunctions.Name = "checkBoxManualOutputFunctions";
            this.checkBoxManualOutputFunctions.UseVisualStyleBackColor = true;
            this.checkBoxManualOutputFunctions.CheckedChanged += new System.EventHandler(this.checkBoxManualOutputFunctions_CheckedChanged);
            // 
            // checkBoxExtraDigitalFunctions
            // 
            resources.ApplyResources(this.checkBoxExtraDigitalFunctions, "checkBoxExtraDigitalFunctions");
            this.checkBoxExtraDigitalFunctions.Name = "checkBoxExtraDigitalFunctions";
            this.checkBoxExtraDigitalFunctions.ThreeState = true;
            this.checkBoxExtraDigitalFunctions.UseVisualStyleBackColor = true;
            this.checkBoxExtraDigitalFunctions.CheckStateChanged += new System.EventHandler(this.checkBoxExtraDigitalFunctions_CheckStateChanged);
            // 
            // checkBoxExtraAnalogFunctions
            // 
            resources.ApplyResources(this.checkBoxExtraAnalogFunctions, "checkBoxExtraAnalogFunctions");
            this.checkBoxExtraAnalogFunctions.Name = "checkBoxExtraAnalogFunctions";
            this.checkBoxExtraAnalogFunctions.UseVisualStyleBackColor = true;
            this.checkBoxExtraAnalogFunctions.CheckedChanged += new System.EventHandler(this.checkBoxExtraAnalogFunctions_CheckedChanged);
            // 
            // checkBoxMeasuredFunctions
            // 
            resources.ApplyResources(this.checkBoxMeasuredFunctions, "checkBoxMeasuredFunctions");
            this.checkBoxMeasuredFunctions.Name = "checkBoxMeasuredFunctions";
            this.checkBoxMeasuredFunctions.UseVisualStyleBackColor = true;
            this.checkBoxMeasuredFunctions.CheckedChanged += new System.EventHandler(this.checkBoxMeasuredFunctions_CheckedChanged);
            // 
            // checkBoxGenericFunctions
            // 
            resources.ApplyResources(this.checkBoxGenericFunctions, "checkBoxGenericFunctions");
            this.checkBoxGenericFunctions.Name = "checkBoxGenericFunctions";
            this.checkBoxGenericFunctions.UseVisualStyleBackColor = true;
            this.checkBoxGenericFunctions.CheckedChanged += new System.EventHandler(this.checkBoxGenericFunctions_CheckedChanged);
            // 
            // checkBoxCommunicationPage
            // 
            resources.ApplyResources(this.checkBoxCommunicationPage, "checkBoxCommunicationPage");
            this.checkBoxCommunicationPage.Name = "checkBoxCommunicationPage";
            this.checkBoxCommunicationPage.UseVisualStyleBackColor = true;
            this.checkBoxCommunicationPage.CheckedChanged += new System.EventHandler(this.checkBoxCommunicationPage_CheckedChanged);
            // 
            // checkBoxExternalBatteryPage
            // 
            resources.ApplyResources(this.checkBoxExternalBatteryPage, "checkBoxExternalBatteryPage");
            this.checkBoxExternalBatteryPage.Name = "checkBoxExternalBatteryPage";
            this.checkBoxExternalBatteryPage.UseVisualStyleBackColor = true;
            this.checkBoxExternalBatteryPage.CheckedChanged += new System.EventHandler(this.checkBoxExternalBatteryPage_CheckedChanged);
            // 
            // checkBoxAlarmsPage
            // 
            resources.ApplyResources(this.checkBoxAlarmsPage, "checkBoxAlarmsPage");
            this.checkBoxAlarmsPage.Name = "checkBoxAlarmsPage";
            this.checkBoxAlarmsPage.UseVisualStyleBackColor = true;
            this.checkBoxAlarmsPage.CheckedChanged += new System.EventHandler(this.checkBoxAlarmsPage_CheckedChanged);
            // 
            // checkBoxDisplayConfiguration
            // 
            resources.ApplyResources(this.checkBoxDisplayConfiguration, "checkBoxDisplayConfiguration");
            this.checkBoxDisplayConfiguration.Name = "checkBoxDisplayConfiguration";
            this.checkBoxDisplayConfiguration.UseVisualStyleBackColor = true;
            this.checkBoxDisplayConfiguration.CheckedChanged += new System.EventHandler(this.checkBoxDisplayConfiguration_CheckedChanged);
            // 
            // ultraGroupBoxMermaid
            // 
            this.ultraGroupBoxMermaid.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedRectangle;
            this.ultraGroupBoxMermaid.Controls.Add(this.checkBoxConfigureWellDimensions);
            appearance3.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance3.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.ultraGroupBoxMermaid.HeaderAppearance = appearance3;
            resources.ApplyResources(this.ultraGroupBoxMermaid, "ultraGroupBoxMermaid");
            this.ultraGroupBoxMermaid.Name = "ultraGroupBoxMermaid";
            // 
            // checkBoxConfigureWellDimensions
            // 
            resources.ApplyResources(this.checkBoxConfigureWellDimensions, "checkBoxConfigureWellDimensions");
            this.checkBoxConfigureWellDimensions.Name = "checkBoxConfigureWellDimensions";
            this.checkBoxConfigureWellDimensions.UseVisualStyleBackColor = true;
            this.checkBoxConfigureWellDimensions.CheckedChanged += new System.EventHandler(this.checkBoxConfigureWellDimensions_CheckedChanged);
            // 
            // ultraGroupBoxDisplayedPages
            // 
            this.ultraGroupBoxDisplayedPages.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedRectangle;
            this.ultraGroupBoxDisplayedPages.Controls.Add(this.checkBoxPredefinedAlarms);
            this.ultraGroupBoxDisplayedPages.Controls.Add(this.checkBoxAdvancedBatteryOptions);
            this.ultraGroupBoxDisplayedPages.Controls.Add(this.checkBoxReportsPage);
            this.ultraGroupBoxDisplayedPages.Controls.Add(this.checkBoxCommunicationPage);
            this.ultraGroupBoxDisplayedPages.Controls.Add(this.checkBoxDisplayConfiguration);
            this.ultraGroupBoxDisplayedPages.Controls.Add(this.checkBoxExternalBatteryPage);
            this.ultraGroupBoxDisplayedPages.Controls.Add(this.checkBoxAlarmsPage);
            appearance4.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance4.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.ultraGroupBoxDisplayedPages.HeaderAppearance = appearance4;
            resources.ApplyResources(this.ultraGroupBoxDisplayedPages, "ultraGroupBoxDisplayedPages");
            this.ultraGroupBoxDisplayedPages.Name = "ultraGroupBoxDisplayedPages";
            // 
            // checkBoxPredefinedAlarms
            // 
            resources.ApplyResources(this.checkBoxPredefinedAlarms, "checkBoxPredefinedAlarms");
            this.checkBoxPredefinedAlarms.Name = "checkBoxPredefinedAlarms";
            this.checkBoxPredefinedAlarms.UseVisualStyleBackColor = true;
            this.checkBoxPredefinedAlarms.CheckedChanged += new System.EventHandler(this.checkBoxPredefinedAlarms_CheckedChanged);
            // 
            // checkBoxAdvancedBatteryOptions
            // 
            resources.ApplyResources(this.checkBoxAdvancedBatteryOptions, "checkBoxAdvancedBatteryOptions");
            this.checkBoxAdvancedBatteryOptions.Name = "checkBoxAdvancedBatteryOptions";
            this.checkBoxAdvancedBatteryOptions.UseVisualStyleBackColor = true;
            this.checkBoxAdvancedBatteryOptions.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedBatteryOptions_CheckedChanged);
            // 
            // checkBoxReportsPage
            // 
            resources.ApplyResources(this.checkBoxReportsPage, "checkBoxReportsPage");
            this.checkBoxReportsPage.Name = "checkBoxReportsPage";
            this.checkBoxReportsPage.UseVisualStyleBackColor = true;
            this.checkBoxReportsPage.CheckedChanged += new System.EventHandler(this.checkBoxReportsPage_CheckedChanged);
            // 
            // ultraGroupBoxFunctions
            // 
            this.ultraGroupBoxFunctions.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedRectangle;
            this.ultraGroupBoxFunctions.Controls.Add(this.checkBoxManualOutputFunctions);
            this.ultraGroupBoxFunctions.Controls.Add(this.checkBoxGenericFunctions);
            this.ultraGroupBoxFunctions.Controls.Add(this.checkBoxExtraDigitalFunctions);
            this.ultraGroupBoxFunctions.Controls.Add(this.checkBoxMeasuredFunctions);
            this.ultraGroupBoxFunctions.Controls.Add(this.checkBoxExtraAnalogFunctions);
            appearance2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance2.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.ultraGroupBoxFunctions.HeaderAppearance = appearance2;
            resources.ApplyResources(this.ultraGroupBoxFunctions, "ultraGroupBoxFunctions");
            this.ultraGroupBoxFunctions.Name = "ultraGroupBoxFunctions";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedRectangle;
            this.ultraGroupBox1.Controls.Add(this.checkBoxObsoleteSensors);
            appearance5.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance5.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.ultraGroupBox1.HeaderAppearance = appearance5;
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // checkBoxObsoleteSensors
            // 
            resources.ApplyResources(this.checkBoxObsoleteSensors, "checkBoxObsoleteSensors");
            this.checkBoxObsoleteSensors.Name = "checkBoxObsoleteSensors";
            this.checkBoxObsoleteSensors.UseVisualStyleBackColor = true;
            this.checkBoxObsoleteSensors.CheckedChanged += new System.EventHandler(this.checkBoxObsoleteSensors_CheckedChanged);
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedRectangle;
            this.ultraGroupBox2.Controls.Add(this.radioButtonValidationLog);
            this.ultraGroupBox2.Controls.Add(this.radioButtonValidationDefault);
            this.ultraGroupBox2.Controls.Add(this.radioButtonValidationConfirm);
            this.ultraGroupBox2.Controls.Add(this.radioButtonValidationStrict);
            appearance1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance1.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraGroupBox2.HeaderAppearance = appearance1;
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            // 
            // radioButtonValidationLog
            // 
            resources.ApplyResources(this.radioButtonValidationLog, "radioButtonValidationLog");
            this.radioButtonValidationLog.Name = "radioButtonValidationLog";
            this.radioButtonValidationLog.TabStop = true;
            this.radioButtonValidationLog.UseVisualStyleBackColor = true;
            this.radioButtonValidationLog.CheckedChanged += new System.EventHandler(this.radioButtonValidationLog_CheckedChanged);
            // 
            // radioButtonValidationDefault
            // 
            resources.ApplyResources(this.radioButtonValidationDefault, "radioButtonValidationDefault");
            this.radioButtonValidationDefault.Name = "radioButtonValidationDefault";
            this.radioButtonValidationDefault.TabStop = true;
            this.radioButtonValidationDefault.UseVisualStyleBackColor = true;
            this.radioButtonValidationDefault.CheckedChanged += new System.EventHandler(this.radioButtonValidationDefault_CheckedChanged);
            // 
            // radioButtonValidationConfirm
            // 
            resources.ApplyResources(this.radioButtonValidationConfirm, "radioButtonValidationConfirm");
            this.radioButtonValidationConfirm.Name = "radioButtonValidationConfirm";
            this.radioButtonValidationConfirm.TabStop = true;
            this.radioButtonValidationConfirm.UseVisualStyleBackColor = true;
            this.radioButtonValidationConfirm.CheckedChanged += new System.EventHandler(this.radioButtonValidationConfirm_CheckedChanged);
            // 
            // radioButtonValidationStrict
            // 
            resources.ApplyResources(this.radioButtonValidationStrict, "radioButtonValidationStrict");
            this.radioButtonValidationStrict.Name = "radioButtonValidationStrict";
            this.radioButtonValidationStrict.TabStop = true;
            this.radioButtonValidationStrict.UseVisualStyleBackColor = true;
            this.radioButtonValidationStrict.CheckedChanged += new System.EventHandler(this.radioButtonValidationStrict_CheckedChanged);
            // 
            // panelWarning
            // 
            this.panelWarning.BackColor = System.Drawing.SystemColors.Info;
            this.panelWarning.Controls.Add(this.labelWarningMessage);
            this.panelWarning.Controls.Add(this.pictureBoxWarning);
            resources.ApplyResources(this.panelWarning, "panelWarning");
            this.panelWarning.Name = "panelWarning";
            // 
            // labelWarningMessage
            // 
            resources.ApplyResources(this.labelWarningMessage, "labelWarningMessage");
            this.labelWarningMessage.Name = "labelWarningMessage";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = global::BriraRa.BraveTia.Properties.Resources.Warning_32x42_72;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // ultraGroupBoxMileTecConnection
            // 
            this.ultraGroupBoxMileTecConnection.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedRectangle;
            this.ultraGroupBoxMileTecConnection.Controls.Add(this.linkLabelMileTec);
            this.ultraGroupBoxMileTecConnection.Controls.Add(this.labelUserValue);
            this.ultraGroupBoxMileTecConnection.Controls.Add(this.labelServerValue);
            this.ultraGroupBoxMileTecConnection.Controls.Add(this.labelUser);
            this.ultraGroupBoxMileTecConnection.Controls.Add(this.labelServer);
            appearance6.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance6.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.ultraGroupBoxMileTecConnection.HeaderAppearance = appearance6;
            resources.ApplyResources(this.ultraGroupBoxMileTecConnection, "ultraGroupBoxMileTecConnection");
            this.ultraGroupBoxMileTecConnection.Name = "ultraGroupBoxMileTecConnection";
            // 
            // linkLabelMileTec
            // 
            this.linkLabelMileTec.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            resources.ApplyResources(this.linkLabelMileTec, "linkLabelMileTec");
            this.linkLabelMileTec.Name = "linkLabelMileTec";
            this.linkLabelMileTec.TabStop = true;
            this.linkLabelMileTec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMileTec_LinkClicked);
            // 
            // labelUserValue
            // 
            this.labelUserValue.AutoEllipsis = true;
            resources.ApplyResources(this.labelUserValue, "labelUserValue");
            this.labelUserValue.Name = "labelUserValue";
            // 
            // labelServerValue
            // 
            this.labelServerValue.AutoEllipsis = true;
            resources.ApplyResources(this.labelServerValue, "labelServerValue");
            this.labelServerValue.Name = "labelServerValue";
            // 
            // labelUser
            // 
            resources.ApplyResources(this.labelUser, "labelUser");
            this.labelUser.Name = "labelUser";
            // 
            // labelServer
            // 
            resources.ApplyResources(this.labelServer, "labelServer");
            this.labelServer.Name = "labelServer";
            // 
            // ConfiguratorPanel
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ultraGroupBoxMileTecConnection);
            this.Controls.Add(this.panelWarning);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ultraGroupBoxFunctions);
            this.Controls.Add(this.ultraGroupBoxDisplayedPages);
            this.Controls.Add(this.ultraGroupBoxMermaid);
            this.Name = "ConfiguratorPanel";
            this.Load += new System.EventHandler(this.ConfiguratorPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxMermaid)).EndInit();
            this.ultraGroupBoxMermaid.ResumeLayout(false);
            this.ultraGroupBoxMermaid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxDisplayedPages)).EndInit();
            this.ultraGroupBoxDisplayedPages.ResumeLayout(false);
            this.ultraGroupBoxDisplayedPages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFunctions)).EndInit();
            this.ultraGroupBoxFunctions.ResumeLayout(false);
            this.ultraGroupBoxFunctions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            this.panelWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxMileTecConnection)).EndInit();
            this.ultraGroupBoxMileTecConnection.ResumeLayout(false);
            this.ultraGroupBoxMileTecConnection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxManualOutputFunctions;
        private System.Windows.Forms.CheckBox checkBoxExtraDigitalFunctions;
        private System.Windows.Forms.CheckBox checkBoxExtraAnalogFunctions;
        private System.Windows.Forms.CheckBox checkBoxMeasuredFunctions;
        private System.Windows.Forms.CheckBox checkBoxGenericFunctions;
        private System.Windows.Forms.CheckBox checkBoxCommunicationPage;
        private System.Windows.Forms.CheckBox checkBoxExternalBatteryPage;
        private System.Windows.Forms.CheckBox checkBoxAlarmsPage;
        private System.Windows.Forms.CheckBox checkBoxDisplayConfiguration;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxMermaid;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxDisplayedPages;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxFunctions;
        private System.Windows.Forms.CheckBox checkBoxReportsPage;
        private System.Windows.Forms.CheckBox checkBoxConfigureWellDimensions;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.CheckBox checkBoxObsoleteSensors;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.RadioButton radioButtonValidationLog;
        private System.Windows.Forms.RadioButton radioButtonValidationConfirm;
        private System.Windows.Forms.RadioButton radioButtonValidationStrict;
        private System.Windows.Forms.RadioButton radioButtonValidationDefault;
        private System.Windows.Forms.CheckBox checkBoxAdvancedBatteryOptions;
        private System.Windows.Forms.CheckBox checkBoxPredefinedAlarms;
        private System.Windows.Forms.Panel panelWarning;
        private System.Windows.Forms.Label labelWarningMessage;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxMileTecConnection;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelMileTec;
        private System.Windows.Forms.Label labelUserValue;
        private System.Windows.Forms.Label labelServerValue;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.Label labelServer;
    }
}
