/*
 * Modal dialog that edits a PumpCurveSetup. Assigning the property copies three display flags into
 * the check boxes and fills the method combo, selecting the setup's current method. On Load, a
 * default setup is created if none was assigned, and the combo is filled if it is still empty. On
 * OK, the form replaces its reference with setup.Clone() and writes the control states into that
 * object. The caller then reads the result back through PumpCurveSetup.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BriraRa.Project.PumpCurves;

namespace BriraRa.PumpCurveEditor
{
	public class FormAdvancedPumpCurveSetup : Form
	{
		private PumpCurveSetup setup;
		private IContainer components;
		private GroupBox groupBoxDisplay;
		private CheckBox checkBoxGraphFromHead;
		private CheckBox checkBoxCurvePoints;
		private CheckBox checkBoxReference;
		private ComboBox comboBoxMethod;
		private GroupBox groupBoxPumpCurve;
		private Button buttonOK;
		private Button buttonCancel;

		public FormAdvancedPumpCurveSetup()
		{
			InitializeComponent();
			PostInit();
		}

		/// <summary>
		/// The getter creates a default setup on demand, so it never returns null.
		/// </summary>
		public PumpCurveSetup PumpCurveSetup
		{
			get
			{
				if (setup == null)
				{
					setup = new PumpCurveSetup();
				}
				return setup;
			}
			set
			{
				setup = value;
				// Precondition: value must not be null, because it is read right away.
				checkBoxCurvePoints.Checked = value.DisplayCurveSegmentsPoints;
				checkBoxGraphFromHead.Checked = value.GenerateCurveFromHead;
				checkBoxReference.Checked = value.ReferenceCurve;
				// The items are cleared first, so assigning a setup again does not duplicate the
				// method list.
				comboBoxMethod.Items.Clear();
				FillMethods();
			}
		}

		private void FillMethods()
		{
			comboBoxMethod.Items.AddRange(setup.AllPumpCurveMethods.ToArray());
			// The selection works only if SelectedCurveMethodData equals one of the items just
			// added.
			comboBoxMethod.SelectedItem = setup.SelectedCurveMethodData;
		}

		private void PostInit()
		{
		}

		private void UpdateSetup()
		{
			setup.DisplayCurveSegmentsPoints = checkBoxCurvePoints.Checked;
			setup.GenerateCurveFromHead = checkBoxGraphFromHead.Checked;
			setup.ReferenceCurve = checkBoxReference.Checked;
			// The items are the methods of the setup before its cloning: the clone's own method of
			// the same kind is selected, or none when nothing is selected.
			var selected = comboBoxMethod.SelectedItem as PumpCurveMethodData;
			setup.SelectedCurveMethod = selected != null ? selected.Method : PumpCurveMethod.None;
		}

		private void FormAdvancedPumpCurveSetup_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				if (setup == null)
				{
					PumpCurveSetup = new PumpCurveSetup();
				}
			}
			// This fills the combo only when no setup was assigned through the property, so the
			// list is never added twice.
			if (comboBoxMethod.Items.Count == 0)
			{
				FillMethods();
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The OK button's DialogResult closes the dialog after this handler, so the clone is
			// what the caller reads back.
			setup = setup.Clone();
			UpdateSetup();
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAdvancedPumpCurveSetup));
			groupBoxDisplay = new GroupBox();
			checkBoxGraphFromHead = new CheckBox();
			checkBoxCurvePoints = new CheckBox();
			checkBoxReference = new CheckBox();
			comboBoxMethod = new ComboBox();
			groupBoxPumpCurve = new GroupBox();
			buttonOK = new Button();
			buttonCancel = new Button();
			groupBoxDisplay.SuspendLayout();
			groupBoxPumpCurve.SuspendLayout();
			SuspendLayout();
			// 
			// groupBoxDisplay
			// 
			groupBoxDisplay.Controls.Add(checkBoxGraphFromHead);
			groupBoxDisplay.Controls.Add(checkBoxCurvePoints);
			groupBoxDisplay.Controls.Add(checkBoxReference);
			resources.ApplyResources(groupBoxDisplay, "groupBoxDisplay");
			groupBoxDisplay.Name = "groupBoxDisplay";
			groupBoxDisplay.TabStop = false;
			// 
			// checkBoxGraphFromHead
			// 
			resources.ApplyResources(checkBoxGraphFromHead, "checkBoxGraphFromHead");
			checkBoxGraphFromHead.Name = "checkBoxGraphFromHead";
			checkBoxGraphFromHead.UseVisualStyleBackColor = true;
			// 
			// checkBoxCurvePoints
			// 
			resources.ApplyResources(checkBoxCurvePoints, "checkBoxCurvePoints");
			checkBoxCurvePoints.Name = "checkBoxCurvePoints";
			checkBoxCurvePoints.UseVisualStyleBackColor = true;
			// 
			// checkBoxReference
			// 
			resources.ApplyResources(checkBoxReference, "checkBoxReference");
			checkBoxReference.Checked = true;
			checkBoxReference.CheckState = CheckState.Checked;
			checkBoxReference.Name = "checkBoxReference";
			checkBoxReference.UseVisualStyleBackColor = true;
			// 
			// comboBoxMethod
			// 
			resources.ApplyResources(comboBoxMethod, "comboBoxMethod");
			comboBoxMethod.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxMethod.FormattingEnabled = true;
			comboBoxMethod.Name = "comboBoxMethod";
			// 
			// groupBoxPumpCurve
			// 
			resources.ApplyResources(groupBoxPumpCurve, "groupBoxPumpCurve");
			groupBoxPumpCurve.Controls.Add(comboBoxMethod);
			groupBoxPumpCurve.Name = "groupBoxPumpCurve";
			groupBoxPumpCurve.TabStop = false;
			// 
			// buttonOK
			// 
			resources.ApplyResources(buttonOK, "buttonOK");
			buttonOK.DialogResult = DialogResult.OK;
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
			// FormAdvancedPumpCurveSetup
			// 
			AcceptButton = buttonOK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			Controls.Add(buttonCancel);
			Controls.Add(buttonOK);
			Controls.Add(groupBoxPumpCurve);
			Controls.Add(groupBoxDisplay);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormAdvancedPumpCurveSetup";
			ShowInTaskbar = false;
			Load += new EventHandler(FormAdvancedPumpCurveSetup_Load);
			groupBoxDisplay.ResumeLayout(false);
			groupBoxDisplay.PerformLayout();
			groupBoxPumpCurve.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
