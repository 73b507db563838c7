/*
 * Modal dialog that asks for a new name for one pump curve file. The caller sets CurveName and
 * FileName before showing it. OK checks the name through the manager: it must not be empty, must
 * give a valid file name in the curves folder and must not be taken by another file. The curve
 * file is then moved to the file name of the new curve name, and the caller reads the new
 * CurveName and FileName.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BriraRa.DevicesConfigurator;
using BriraRa.BraveTia.PumpCurvesUI;

namespace BriraRa.PumpCurveEditor
{
	public class FormRenamePumpCurve : Form
	{
		private PumpCurvesManager manager;
		private IContainer components;
		private Label labelName;
		private TextBox textBoxName;
		private Button buttonOK;
		private Button buttonCancel;

		public FormRenamePumpCurve(PumpCurvesManager manager)
		{
			InitializeComponent();
			this.manager = manager;
		}

		public string CurveName
		{
			get { return textBoxName.Text.Trim(); }
			set { textBoxName.Text = value; }
		}

		public string FileName { get; set; }

		private bool RenameCurveFile()
		{
			string newFileName;
			string message = null;
			if (CurveName.Length == 0)
			{
				message = PumpCurvesResources.StringCurveNameCannotBeEmpty;
			}
			else if (!manager.ValidateName(CurveName, out newFileName))
			{
				message = PumpCurvesResources.StringInvalidCurveFileName;
			}
			else if (!string.Equals(newFileName, FileName, StringComparison.OrdinalIgnoreCase) && File.Exists(newFileName))
			{
				message = PumpCurvesResources.StringCurveNameAlreadyUsed;
			}
			else
			{
				try
				{
					if (newFileName != FileName && File.Exists(FileName))
					{
						File.Move(FileName, newFileName);
					}
					FileName = newFileName;
				}
				catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
				{
					message = PumpCurvesResources.StringCannotRenameCurveFile;
				}
			}
			if (message != null)
			{
				MessageBox.Show(this, message,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxName.Focus();
				return false;
			}
			return true;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (RenameCurveFile())
			{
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
			labelName = new Label();
			textBoxName = new TextBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			SuspendLayout();
			// 
			// labelName
			// 
			labelName.AutoSize = true;
			labelName.Location = new System.Drawing.Point(12, 15);
			labelName.Name = "labelName";
			labelName.Text = PumpCurvesResources.ColumnName;
			// 
			// textBoxName
			// 
			textBoxName.Location = new System.Drawing.Point(80, 12);
			textBoxName.Name = "textBoxName";
			textBoxName.Size = new System.Drawing.Size(240, 20);
			// 
			// buttonOK
			// 
			buttonOK.Location = new System.Drawing.Point(164, 46);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new System.Drawing.Size(75, 23);
			buttonOK.Text = "OK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			// 
			// buttonCancel
			// 
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(245, 46);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(75, 23);
			buttonCancel.Text = "Cancel";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormRenamePumpCurve
			// 
			AcceptButton = buttonOK;
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(332, 81);
			Controls.Add(buttonCancel);
			Controls.Add(buttonOK);
			Controls.Add(textBoxName);
			Controls.Add(labelName);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormRenamePumpCurve";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Application.ProductName;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
