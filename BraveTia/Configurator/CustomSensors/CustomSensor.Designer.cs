namespace BriraRa.BraveTia.Configurator.CustomSensors
{
    /// <content>
    /// Part of the class CustomSensor.
    /// </content>
    public partial class CustomSensor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox comboBoxDataType;
        private System.Windows.Forms.Label labelMeasureType;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelOptions;
        private System.Windows.Forms.ComboBox comboBoxHardwareIO;
        private System.Windows.Forms.Label labelHardwareIO;
        private System.Windows.Forms.GroupBox groupBoxCalibration;
        private System.Windows.Forms.RadioButton radioButtonSensorRange;
        private System.Windows.Forms.RadioButton radioButtonField;
        private System.Windows.Forms.RadioButton radioButtonCurrentThroughResistor;
        private System.Windows.Forms.RadioButton radioButtonMeasured;
        private System.Windows.Forms.Panel panelCalibration;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomSensor));
            this.comboBoxDataType = new System.Windows.Forms.ComboBox();
            this.labelMeasureType = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.linkLabelOptions = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.comboBoxHardwareIO = new System.Windows.Forms.ComboBox();
            this.labelHardwareIO = new System.Windows.Forms.Label();
            this.groupBoxCalibration = new System.Windows.Forms.GroupBox();
            this.panelCalibration = new System.Windows.Forms.Panel();
            this.radioButtonSensorRange = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrentThroughResistor = new System.Windows.Forms.RadioButton();
            this.radioButtonMeasured = new System.Windows.Forms.RadioButton();
            this.radioButtonField = new System.Windows.Forms.RadioButton();
            this.groupBoxCalibration.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxDataType
            // 
            resources.ApplyResources(this.comboBoxDataType, "comboBoxDataType");
            this.comboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataType.FormattingEnabled = true;
            this.comboBoxDataType.Name = "comboBoxDataType";
            this.comboBoxDataType.Sorted = true;
            this.comboBoxDataType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataType_SelectedIndexChanged);
            // 
            // labelMeasureType
            // 
            resources.ApplyResources(this.labelMeasureType, "labelMeasureType");
            this.labelMeasureType.Name = "labelMeasureType";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // linkLabelOptions
            // 
            resources.ApplyResources(this.linkLabelOptions, "linkLabelOptions");
            this.linkLabelOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelOptions.Name = "linkLabelOptions";
            this.linkLabelOptions.TabStop = true;
            this.linkLabelOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOptions_LinkClicked);
            // 
            // comboBoxHardwareIO
            // 
            resources.ApplyResources(this.comboBoxHardwareIO, "comboBoxHardwareIO");
            this.comboBoxHardwareIO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHardwareIO.FormattingEnabled = true;
            this.comboBoxHardwareIO.Name = "comboBoxHardwareIO";
            this.comboBoxHardwareIO.SelectedIndexChanged += new System.EventHandler(this.comboBoxHardwareIO_SelectedIndexChanged);
            // 
            // labelHardwareIO
            // 
            resources.ApplyResources(this.labelHardwareIO, "labelHardwareIO");
            this.labelHardwareIO.Name = "labelHardwareIO";
            // 
            // groupBoxCalibration
            // 
            this.groupBoxCalibration.Controls.Add(this.panelCalibration);
            this.groupBoxCalibration.Controls.Add(this.radioButtonSensorRange);
            this.groupBoxCalibration.Controls.Add(this.radioButtonCurrentThroughResistor);
            this.groupBoxCalibration.Controls.Add(this.radioButtonMeasured);
            this.groupBoxCalibration.Controls.Add(this.radioButtonField);
            resources.ApplyResources(this.groupBoxCalibration, "groupBoxCalibration");
            this.groupBoxCalibration.Name = "groupBoxCalibration";
            this.groupBoxCalibration.TabStop = false;
            // 
            // panelCalibration
            // 
            resources.ApplyResources(this.panelCalibration, "panelCalibration");
            this.panelCalibration.Name = "panelCalibration";
            // 
            // radioButtonSensorRange
            // 
            resources.ApplyResources(this.radioButtonSensorRange, "radioButtonSensorRange");
            this.radioButtonSensorRange.Name = "radioButtonSensorRange";
            this.radioButtonSensorRange.TabStop = true;
            this.radioButtonSensorRange.UseVisualStyleBackColor = true;
            this.radioButtonSensorRange.CheckedChanged += new System.EventHandler(this.radioButtonSensorRange_CheckedChanged);
            // 
            // radioButtonCurrentThroughResistor
            // 
            resources.ApplyResources(this.radioButtonCurrentThroughResistor, "radioButtonCurrentThroughResistor");
            this.radioButtonCurrentThroughResistor.Name = "radioButtonCurrentThroughResistor";
            this.radioButtonCurrentThroughResistor.TabStop = true;
            this.radioButtonCurrentThroughResistor.UseVisualStyleBackColor = true;
            this.radioButtonCurrentThroughResistor.CheckedChanged += new System.EventHandler(this.radioButtonCurrentThroughResistor_CheckedChanged);
            // 
            // radioButtonMeasured
            // 
            resources.ApplyResources(this.radioButtonMeasured, "radioButtonMeasured");
            this.radioButtonMeasured.Name = "radioButtonMeasured";
            this.radioButtonMeasured.TabStop = true;
            this.radioButtonMeasured.UseVisualStyleBackColor = true;
            this.radioButtonMeasured.CheckedChanged += new System.EventHandler(this.radioButtonMeasured_CheckedChanged);
            // 
            // radioButtonField
            // 
            resources.ApplyResources(this.radioButtonField, "radioButtonField");
            this.radioButtonField.Name = "radioButtonField";
            this.radioButtonField.TabStop = true;
            this.radioButtonField.UseVisualStyleBackColor = true;
            this.radioButtonField.CheckedChanged += new System.EventHandler(this.radioButtonField_CheckedChanged);
            // 
            // CustomSensor
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBoxCalibration);
            this.Controls.Add(this.comboBoxHardwareIO);
            this.Controls.Add(this.linkLabelOptions);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelHardwareIO);
            this.Controls.Add(this.labelMeasureType);
            this.Controls.Add(this.comboBoxDataType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomSensor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CustomSensor_Load);
            this.groupBoxCalibration.ResumeLayout(false);
            this.groupBoxCalibration.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// A measure type with its display name.
        /// </summary>
        public class MeasureInfo
        {
            private string measureName;

            /// <summary>
            /// Initializes a new instance of the <see cref="MeasureInfo"/> class.
            /// </summary>
            /// <param name="measureType">Type of the measure.</param>
            /// <param name="measureName">Name of the measure.</param>
            public MeasureInfo(BriraRa.Common.Units.Converters.MeasureType measureType, string measureName)
            {
                this.MeasureType = measureType;
                this.measureName = measureName;
            }
            
            /// <summary>
            /// Gets the type of the measure.
            /// </summary>
            /// <value>
            /// The type of the measure.
            /// </value>
            public BriraRa.Common.Units.Converters.MeasureType MeasureType { get; private set; }
            
            /// <summary>
            /// Returns a <see cref="System.String" /> that represents this instance.
            /// </summary>
            /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
            public override string ToString()
            {
                return this.measureName;
            }
        }
    }
}
