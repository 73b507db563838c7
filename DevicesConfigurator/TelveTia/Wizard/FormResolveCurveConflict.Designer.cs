namespace BriraRa.DevicesConfigurator.TelveTia.Wizard
{
    partial class FormResolveCurveConflict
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.radioButtonKeepLocalFile = new System.Windows.Forms.RadioButton();
            this.radioButtonUpdateLocalFile = new System.Windows.Forms.RadioButton();
            this.radioButtonRenameFile = new System.Windows.Forms.RadioButton();
            this.textBoxNewCurveName = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Margin = new System.Windows.Forms.Padding(3);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(428, 26);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "The curve \"{0}\" already exists on the computer and is different form the one save" +
                "d in the device configuration file.";
            // 
            // radioButtonKeepLocalFile
            // 
            this.radioButtonKeepLocalFile.AutoSize = true;
            this.radioButtonKeepLocalFile.Checked = true;
            this.radioButtonKeepLocalFile.Location = new System.Drawing.Point(6, 19);
            this.radioButtonKeepLocalFile.Name = "radioButtonKeepLocalFile";
            this.radioButtonKeepLocalFile.Size = new System.Drawing.Size(165, 17);
            this.radioButtonKeepLocalFile.TabIndex = 1;
            this.radioButtonKeepLocalFile.TabStop = true;
            this.radioButtonKeepLocalFile.Text = "Keep the file on this computer";
            this.radioButtonKeepLocalFile.UseVisualStyleBackColor = true;
            this.radioButtonKeepLocalFile.CheckedChanged += new System.EventHandler(this.radioButtonKeepLocalFile_CheckedChanged);
            // 
            // radioButtonUpdateLocalFile
            // 
            this.radioButtonUpdateLocalFile.AutoSize = true;
            this.radioButtonUpdateLocalFile.Location = new System.Drawing.Point(6, 58);
            this.radioButtonUpdateLocalFile.Name = "radioButtonUpdateLocalFile";
            this.radioButtonUpdateLocalFile.Size = new System.Drawing.Size(99, 17);
            this.radioButtonUpdateLocalFile.TabIndex = 2;
            this.radioButtonUpdateLocalFile.TabStop = true;
            this.radioButtonUpdateLocalFile.Text = "Replace the file";
            this.radioButtonUpdateLocalFile.UseVisualStyleBackColor = true;
            this.radioButtonUpdateLocalFile.CheckedChanged += new System.EventHandler(this.radioButtonUpdateLocalFile_CheckedChanged);
            // 
            // radioButtonRenameFile
            // 
            this.radioButtonRenameFile.AutoSize = true;
            this.radioButtonRenameFile.Location = new System.Drawing.Point(6, 97);
            this.radioButtonRenameFile.Name = "radioButtonRenameFile";
            this.radioButtonRenameFile.Size = new System.Drawing.Size(180, 17);
            this.radioButtonRenameFile.TabIndex = 3;
            this.radioButtonRenameFile.TabStop = true;
            this.radioButtonRenameFile.Text = "Rename the curve in the device:";
            this.radioButtonRenameFile.UseVisualStyleBackColor = true;
            this.radioButtonRenameFile.CheckedChanged += new System.EventHandler(this.radioButtonRenameFile_CheckedChanged);
            // 
            // textBoxNewCurveName
            // 
            this.textBoxNewCurveName.Enabled = false;
            this.textBoxNewCurveName.Location = new System.Drawing.Point(25, 120);
            this.textBoxNewCurveName.Name = "textBoxNewCurveName";
            this.textBoxNewCurveName.Size = new System.Drawing.Size(297, 20);
            this.textBoxNewCurveName.TabIndex = 4;
            this.textBoxNewCurveName.Text = "{0} ({1})";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(284, 223);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(365, 223);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label1.Location = new System.Drawing.Point(22, 39);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(252, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Curves on the computer will be copied to the device";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label2.Location = new System.Drawing.Point(22, 78);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(268, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Curves from the device will be compied to the computer";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label3.Location = new System.Drawing.Point(22, 143);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(359, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Curves from the device will be compied to the computer under a new name";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.radioButtonKeepLocalFile);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.radioButtonUpdateLocalFile);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.radioButtonRenameFile);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxNewCurveName);
            this.groupBox1.Location = new System.Drawing.Point(12, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(428, 173);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select the action to take:";
            // 
            // FormResolveCurveConflict
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(452, 258);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormResolveCurveConflict";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Curves conflict";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormResolveCurveConflict_FormClosing);
            this.Load += new System.EventHandler(this.FormResolveCurveConflict_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.RadioButton radioButtonKeepLocalFile;
        private System.Windows.Forms.RadioButton radioButtonUpdateLocalFile;
        private System.Windows.Forms.RadioButton radioButtonRenameFile;
        private System.Windows.Forms.TextBox textBoxNewCurveName;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
