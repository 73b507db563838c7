namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	partial class ChannelFlowPanel
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
            {
                FlowFormulaBasePanel panel = GetCurrentFlowFormulaPanel();
                if (panel != null)
                {
                    panel.OnParameterChanged -= FlowFormulaPanel_OnParameterChanged;
                }
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelFlowPanel));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelOverflowParameters = new System.Windows.Forms.Panel();
            this.flowValidationPanel = new BriraRa.BraveTia.Configurator.OpenChannelFlow.FlowValidationPanel();
            this.tableLayoutPanelOverflowComputationWarning = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelFormula = new System.Windows.Forms.Label();
            this.comboBoxFlowFormula = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelOverflowComputationWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelOverflowParameters, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowValidationPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelOverflowComputationWarning, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelOverflowParameters
            // 
            resources.ApplyResources(this.panelOverflowParameters, "panelOverflowParameters");
            this.panelOverflowParameters.Name = "panelOverflowParameters";
            // 
            // flowValidationPanel
            // 
            resources.ApplyResources(this.flowValidationPanel, "flowValidationPanel");
            this.flowValidationPanel.Name = "flowValidationPanel";
            // 
            // tableLayoutPanelOverflowComputationWarning
            // 
            resources.ApplyResources(this.tableLayoutPanelOverflowComputationWarning, "tableLayoutPanelOverflowComputationWarning");
            this.tableLayoutPanelOverflowComputationWarning.BackColor = System.Drawing.SystemColors.Info;
            this.tableLayoutPanelOverflowComputationWarning.Controls.Add(this.pictureBoxWarning, 0, 0);
            this.tableLayoutPanelOverflowComputationWarning.Controls.Add(this.labelMessage, 1, 0);
            this.tableLayoutPanelOverflowComputationWarning.Name = "tableLayoutPanelOverflowComputationWarning";
            // 
            // pictureBoxWarning
            // 
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.UseMnemonic = false;
            // 
            // labelFormula
            // 
            resources.ApplyResources(this.labelFormula, "labelFormula");
            this.labelFormula.Name = "labelFormula";
            // 
            // comboBoxFlowFormula
            // 
            this.comboBoxFlowFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFlowFormula.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxFlowFormula, "comboBoxFlowFormula");
            this.comboBoxFlowFormula.Name = "comboBoxFlowFormula";
            this.comboBoxFlowFormula.Sorted = true;
            this.comboBoxFlowFormula.SelectedIndexChanged += new System.EventHandler(this.comboBoxFlowFormula_SelectedIndexChanged);
            // 
            // ChannelFlowPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.labelFormula);
            this.Controls.Add(this.comboBoxFlowFormula);
            this.DoubleBuffered = true;
            this.Name = "ChannelFlowPanel";
            this.Load += new System.EventHandler(this.ChannelFlowPanel_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelOverflowComputationWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        #endregion
        private System.Windows.Forms.ComboBox comboBoxFlowFormula;
        private System.Windows.Forms.Label labelFormula;
        private System.Windows.Forms.Panel panelOverflowParameters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOverflowComputationWarning;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private System.Windows.Forms.Label labelMessage;
        private FlowValidationPanel flowValidationPanel;
    }
}
