namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	partial class FlowWeir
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowWeir));

            this.labelUnit1 = new System.Windows.Forms.Label();
            this.labelParameter1 = new System.Windows.Forms.Label();
            this.numericUpDownParameter1 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameter1)).BeginInit();
            
            base.SuspendLayout();

            resources.ApplyResources(this.labelUnit1, "labelUnit1");
            this.labelUnit1.Name = "labelUnit1";

            resources.ApplyResources(this.labelParameter1, "labelParameter1");
            this.labelParameter1.Name = "labelParameter1";

            resources.ApplyResources(this.numericUpDownParameter1, "numericUpDownParameter1");
            this.numericUpDownParameter1.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
            this.numericUpDownParameter1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownParameter1.Name = "numericUpDownParameter1";
            this.numericUpDownParameter1.Value = new decimal(new int[] { 45, 0, 0, 0 });
            this.numericUpDownParameter1.ValueChanged += new System.EventHandler(this.numericUpDownParameter1_ValueChanged);

            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.labelUnit1);
            base.Controls.Add(this.labelParameter1);
            base.Controls.Add(this.numericUpDownParameter1);
            base.Name = "FlowWeir";
            base.Controls.SetChildIndex(this.numericUpDownParameter1, 0);
            base.Controls.SetChildIndex(this.labelParameter1, 0);
            base.Controls.SetChildIndex(this.labelUnit1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameter1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
		}

		private System.Windows.Forms.Label labelUnit1;
		private System.Windows.Forms.Label labelParameter1;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownParameter1;
		#endregion
	}
}
