/*
 * Modal dialog that asks for one pump speed and closes with OK only when the speed is nonzero and
 * not within 0.05 of any speed the caller passed in. Clicking OK runs the checks. If a check
 * fails, the dialog shows a warning, puts focus back on the number box and leaves DialogResult
 * unset, so it stays open. After OK, the caller reads the accepted value from PumpSpeed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.PumpCurvesUI;

namespace BriraRa.PumpCurveEditor
{
	public class FormAddPumpSpeed : Form
	{
		/// <summary>
		/// Speeds already on the curve; when null, the duplicate check is skipped and every speed
		/// counts as new.
		/// </summary>
		private IEnumerable<double> existingSpeeds;
		private IContainer components;
		private Label labelSpeed;
		private NumericUpDownWithNumPad numericUpDownSpeed;
		private Button buttonOK;
		private Button buttonCancel;
		private Label labelRpm;

		public FormAddPumpSpeed()
		{
			InitializeComponent();
		}

		public FormAddPumpSpeed(IEnumerable<double> existingSpeeds, double? initialSpeed)
		{
			InitializeComponent();
			this.existingSpeeds = existingSpeeds;
			if (initialSpeed.HasValue)
			{
				numericUpDownSpeed.SetValueRestrictedToRange(initialSpeed.Value);
			}
		}

		public double PumpSpeed { get { return (double)numericUpDownSpeed.Value; } }

		private bool IsExistingSpeed(double actualSpeed)
		{
			if (existingSpeeds != null)
			{
				// Speeds match when they lie within 0.05 rpm of each other in either direction,
				// bounds included; for 1500, any existing speed from 1499.95 to 1500.05 rejects
				// it.
				const double tolerance = 0.05;
				double tolMin = actualSpeed - tolerance;
				double tolMax = actualSpeed + tolerance;
				foreach (double s in existingSpeeds)
				{
					if (s >= tolMin && s <= tolMax)
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool ValidateSpeed()
		{
			string message = null;
			// Zero is checked before duplicates, so a zero speed always gets the invalid-speed
			// warning, even if zero is also in the list.
			if (numericUpDownSpeed.Value == 0m)
			{
				message = TelveTiaResources.WarningInvalidSpeed;
			}
			else if (IsExistingSpeed((double)numericUpDownSpeed.Value))
			{
				message = string.Format(PumpCurvesResources.StringSpeedAlreadyUsed, numericUpDownSpeed.Value);
			}
			if (message != null)
			{
				MessageBox.Show(this, message,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				numericUpDownSpeed.Focus();
				return false;
			}
			return true;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (ValidateSpeed())
			{
				// buttonOK has no DialogResult of its own, so only this assignment closes the
				// dialog; a failed check keeps it open for another try.
				DialogResult = DialogResult.OK;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAddPumpSpeed));
			labelSpeed = new Label();
			numericUpDownSpeed = new NumericUpDownWithNumPad();
			buttonOK = new Button();
			buttonCancel = new Button();
			labelRpm = new Label();
			((ISupportInitialize)numericUpDownSpeed).BeginInit();
			SuspendLayout();
			// 
			// labelSpeed
			// 
			resources.ApplyResources(labelSpeed, "labelSpeed");
			labelSpeed.Name = "labelSpeed";
			// 
			// numericUpDownSpeed
			// 
			resources.ApplyResources(numericUpDownSpeed, "numericUpDownSpeed");
			numericUpDownSpeed.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			numericUpDownSpeed.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			numericUpDownSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numericUpDownSpeed.Name = "numericUpDownSpeed";
			numericUpDownSpeed.Value = new decimal(new int[] { 1000, 0, 0, 0 });
			// 
			// buttonOK
			// 
			resources.ApplyResources(buttonOK, "buttonOK");
			buttonOK.Name = "buttonOK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// labelRpm
			// 
			resources.ApplyResources(labelRpm, "labelRpm");
			labelRpm.Name = "labelRpm";
			// 
			// FormAddPumpSpeed
			// 
			AcceptButton = buttonOK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			Controls.Add(labelRpm);
			Controls.Add(buttonCancel);
			Controls.Add(buttonOK);
			Controls.Add(numericUpDownSpeed);
			Controls.Add(labelSpeed);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormAddPumpSpeed";
			ShowIcon = false;
			ShowInTaskbar = false;
			((ISupportInitialize)numericUpDownSpeed).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
