/*
 * A modal dialog edits one polynomial volume formula entry: a from-level plus coefficients A to D,
 * or no coefficients when the volume is unknown. On load, the initial entry is passed through
 * VolumeFormulaConverter with true and written to the controls. On OK, an entry is rebuilt from
 * the controls, converted back with false, and stored in Entry. It is then checked against the
 * existing entries before the dialog closes with OK. While the dialog is open, unit-manager events
 * save the values before a unit change and reload them afterwards.
 */
#region Using directives

using System;
using System.Windows.Forms;

using BriraRa.Common.Context;
using BriraRa.Common.Units;
using BriraRa.Common.WinForms;
using BriraRa.Project.VolumetricFlow;

#endregion

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
	public class FormVolumeFormula : Form
	{
		#region Constants

		/// <summary>
		/// Shown in the web browser after AddSurroundingHtml wraps it; h is the level.
		/// </summary>
		public const string PolynomialVolumeFormulaHtmlText = "V = A<i>h</i><sup>3</sup> + B<i>h</i><sup>2</sup> + C<i>h</i> + D";

		// Options
		private const string keyUnitsPage = "Units";

		#endregion

		#region Private data

		private VolumeFormulaEntry initialSelection;
		private VolumeFormulaEntries exitingEntries;
		private UnitManager unitManager;
		private bool addMode;
		/// <summary>
		/// Nesting counter that is nonzero during Load; while it is set, CheckedChanged skips
		/// UpdateEnabling because Load calls it once itself after filling the controls.
		/// </summary>
		private int preventUpdate;

		#endregion

		#region Designer fields

		private System.ComponentModel.IContainer components;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownFromLevel;
		private System.Windows.Forms.Label labelFromLabel;
		private System.Windows.Forms.Label labelLevelUnit;
		private System.Windows.Forms.GroupBox groupBoxFormula;
		private System.Windows.Forms.Label labelD;
		private System.Windows.Forms.Label labelC;
		private System.Windows.Forms.Label labelB;
		private System.Windows.Forms.Label labelA;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownD;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownC;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownB;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownA;
		private System.Windows.Forms.WebBrowser webBrowserFormula;
		private System.Windows.Forms.Label labelVolumeUnit;
		private System.Windows.Forms.Label labelAbsoluteOrRelativeInfo;
		private System.Windows.Forms.Label labelFormulaInfo;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxUnknownVolume;
		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelSelectUnits;

		#endregion


		#region Public Ctor and Properties

		public FormVolumeFormula(VolumeFormulaEntry initialSelection,
			VolumeFormulaEntries exitingEntries,
			UnitManager unitManager,
			bool addMode)
		{
			InitializeComponent();

			this.initialSelection = initialSelection;
			this.exitingEntries = exitingEntries;
			this.unitManager = unitManager;
			this.addMode = addMode;
		}

		/// <summary>
		/// Null until ValidateAndSaveValues runs; holds values after the false conversion. It is
		/// assigned even when validation fails, and PreDispose clears it, so callers read it after
		/// an OK result and before disposing.
		/// </summary>
		public VolumeFormulaEntry Entry
		{
			get;
			private set;
		}

		#endregion

		#region Controls <-> Class

		private VolumeFormulaEntry CreateUserEntryFromControls()
		{
			double? level = null;
			// An empty text box means no level was entered, even though Value still holds a
			// number; the level stays null and ValidateFromLevel then rejects it.
			if ( !String.IsNullOrEmpty( numericUpDownFromLevel.Text ) )
			{
				level = (double)numericUpDownFromLevel.Value;
			}

			var entry = new VolumeFormulaEntry
			{
				FromLevel = level,
			};

            if (checkBoxUnknownVolume.Checked)
            {
                // With unknown volume the A to D boxes are ignored and the coefficients are
                // cleared instead.
                entry.ClearFormulaParameters();
            }
            else
            {
                entry.A = (double)numericUpDownA.Value;
                entry.B = (double)numericUpDownB.Value;
                entry.C = (double)numericUpDownC.Value;
                entry.D = (double)numericUpDownD.Value;
            }
			return entry;
		}

		#endregion

		#region Utility

		private void LoadValues(VolumeFormulaEntry entryToLoad)
		{
			// The level box is blanked below only when the list is non-empty and the loaded entry
			// has no level. For example, adding to a list of three entries with a null selection
			// starts with an empty level.
			bool isFirstInList = exitingEntries.Entries.Count > 0;
			if ( entryToLoad != null )
			{
				var convertedEntryForUi = VolumeFormulaConverter.ConvertParams(unitManager, entryToLoad, true);

				if ( convertedEntryForUi.FromLevel.HasValue )
				{
					numericUpDownFromLevel.SetValueRestrictedToRange(convertedEntryForUi.FromLevel.Value);
					isFirstInList = false;
				}
				SetUpDownValue(numericUpDownA, convertedEntryForUi.A);
				SetUpDownValue(numericUpDownB, convertedEntryForUi.B);
				SetUpDownValue(numericUpDownC, convertedEntryForUi.C);
				SetUpDownValue(numericUpDownD, convertedEntryForUi.D);
				// Checked only when all four coefficients are null. During Load the resulting
				// CheckedChanged is suppressed by preventUpdate.
				checkBoxUnknownVolume.Checked = !convertedEntryForUi.A.HasValue && !convertedEntryForUi.B.HasValue &&
					!convertedEntryForUi.C.HasValue && !convertedEntryForUi.D.HasValue;
			}
			if ( isFirstInList )
			{
				numericUpDownFromLevel.Text = String.Empty;
			}
			labelAbsoluteOrRelativeInfo.Text = exitingEntries.IsUsingRelativeFormulas ?
				VolumetricFlowResources.InfoHeightAndVolumesRelative :
				VolumetricFlowResources.InfoHeightAndVolumesAbsolute;
		}

		private void SetUpDownValue(NumericUpDown numericUpDown, double? value)
		{
			// A null coefficient is displayed as 0.
			numericUpDown.SetValueRestrictedToRange(value ?? 0);
		}

		private void UpdateEnabling()
		{
            groupBoxFormula.Enabled = !checkBoxUnknownVolume.Checked;
		}

		private void UpdateFormulaText()
		{
			var html = this.AddSurroundingHtml(PolynomialVolumeFormulaHtmlText);
			webBrowserFormula.SetDocumentTextWorkaround(html);
		}

		private void UpdateUnitsLabels()
		{
			labelLevelUnit.Text = unitManager.LengthUnitConverter.UnitSymbol;
			labelVolumeUnit.Text = unitManager.VolumeUnitConverter.UnitSymbol;
		}

		#endregion



		#region Event handlers

		private void unitManager_OnUnitChanged(object sender, EventArgs e)
		{
			// if the unit has changed, the level is in the new unit,
			// causing mayhem when re-loading
			if ( Entry != null )
			{
				// Entry was saved with the old units by OnUnitChanging, so converting it again
				// shows the same values in the new units; if nothing was saved, the controls are
				// left as they are.
				LoadValues(Entry);
			}
			UpdateUnitsLabels();
		}

		private void unitManager_OnUnitChanging(object sender, EventArgs e)
		{
			// Saves without validating, so no message box appears in the middle of a unit switch.
			ValidateAndSaveValues(false);
		}

		private bool ValidateAndSaveValues(bool validate)
		{
			var controlsEntry = CreateUserEntryFromControls();

			// Save our new converted user entry.
			Entry = VolumeFormulaConverter.ConvertParams(unitManager, controlsEntry, false);

			bool validateResult = true;
			if ( validate )
			{
				// The level is checked first; the per-mode checks run only if it passes, and both
				// currently return true.
				validateResult = ValidateFromLevel(Entry.FromLevel);
				if ( validateResult )
				{
					validateResult = checkBoxUnknownVolume.Checked ? ValidateUnknownVolumeFromLevel(Entry) :
						ValidateKnownVolumeFromLevel(Entry);
				}
			}
			return validateResult;
		}

		private bool ValidateKnownVolumeFromLevel(VolumeFormulaEntry entry)
		{
			return true;
		}

		private bool ValidateUnknownVolumeFromLevel(VolumeFormulaEntry entry)
		{
			return true;
		}

		private bool ValidateFromLevel(double? levelInMeters)
		{
			// Don't worry about min/max of NumericUpDowns, they are taken care of automatically

			string warning = null;

			// If From Level specified, look for duplicates
			if ( levelInMeters != null )
			{
				foreach ( VolumeFormulaEntry existing in exitingEntries.Entries )
				{
					// In edit mode the entry being edited is skipped by reference, so keeping its
					// own level is allowed; in add mode every entry counts. The match is exact
					// double equality on the converted level, so an existing 1.5 and an entered
					// 1.5 conflict.
					if ( ( addMode || existing != initialSelection ) && existing.FromLevel == levelInMeters )
					{
						warning = VolumetricFlowResources.WarningDuplicateFormulaLevel;
						break;
					}
				}
			}
			else
			{
				warning = VolumetricFlowResources.MustSpecifyFormulaFromLevel;
			}

			if ( warning != null )
			{
				// Returning false keeps the dialog open with focus on the level box.
				MessageBox.Show( ParentForm, warning, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				numericUpDownFromLevel.Focus();
				return false;
			}
			return true;
		}

		#endregion

		#region Control event handlers

		private void checkBoxUnknownVolume_CheckedChanged(object sender, EventArgs e)
		{
			if ( preventUpdate == 0 )
			{
				UpdateEnabling();
			}
		}

		private void FormVolumeFormula_Load(object sender, EventArgs e)
		{
			// Incremented before any control is filled; the finally block restores the counter
			// even if loading throws.
			preventUpdate++;
			try
			{
                LoadValues(initialSelection);

                UpdateEnabling();
				UpdateFormulaText();
                UpdateUnitsLabels();

				// Subscribed only after the initial load so the handlers cannot run on half-filled
				// controls; PreDispose removes both subscriptions.
				unitManager.OnUnitChanged += unitManager_OnUnitChanged;
				unitManager.OnUnitChanging += unitManager_OnUnitChanging;
			}
			finally
			{
				preventUpdate--;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if ( ValidateAndSaveValues( true ) )
			{
				// The dialog closes only when validation passes; Cancel gets its result from the
				// designer setting.
				DialogResult = DialogResult.OK;
			}
		}

		private void linkLabelSelectUnits_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			FormAppBase.ApplicationContext.DisplaysToolsOptions( this, keyUnitsPage );
		}

		#endregion

		#region Boilerplate dispose

		private void PreDispose()
		{
			// Detaches from the unit manager, which outlives this form, so its events stop
			// reaching a disposed dialog.
			Entry = null;
			unitManager.OnUnitChanged -= unitManager_OnUnitChanged;
			unitManager.OnUnitChanging -= unitManager_OnUnitChanging;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				PreDispose();
                if ( components != null )
				{
                    components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer code

		/// <summary>
		/// Designer layout. The level box accepts plus or minus 10000 and each coefficient box plus
		/// or minus 1000000, all with 3 decimals; the last int of each decimal array sets the sign.
		/// </summary>
		private void InitializeComponent()
		{
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVolumeFormula));
            this.numericUpDownFromLevel = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelFromLabel = new System.Windows.Forms.Label();
            this.labelLevelUnit = new System.Windows.Forms.Label();
            this.groupBoxFormula = new System.Windows.Forms.GroupBox();
            this.labelVolumeUnit = new System.Windows.Forms.Label();
            this.labelAbsoluteOrRelativeInfo = new System.Windows.Forms.Label();
            this.labelFormulaInfo = new System.Windows.Forms.Label();
            this.webBrowserFormula = new System.Windows.Forms.WebBrowser();
            this.labelD = new System.Windows.Forms.Label();
            this.labelC = new System.Windows.Forms.Label();
            this.labelB = new System.Windows.Forms.Label();
            this.labelA = new System.Windows.Forms.Label();
            this.numericUpDownD = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownC = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownB = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownA = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxUnknownVolume = new System.Windows.Forms.CheckBox();
            this.linkLabelSelectUnits = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFromLevel)).BeginInit();
            this.groupBoxFormula.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownA)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownFromLevel
            // 
            resources.ApplyResources(this.numericUpDownFromLevel, "numericUpDownFromLevel");
            this.numericUpDownFromLevel.DecimalPlaces = 3;
            this.numericUpDownFromLevel.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownFromLevel.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numericUpDownFromLevel.Name = "numericUpDownFromLevel";
            // 
            // labelFromLabel
            // 
            resources.ApplyResources(this.labelFromLabel, "labelFromLabel");
            this.labelFromLabel.Name = "labelFromLabel";
            // 
            // labelLevelUnit
            // 
            resources.ApplyResources(this.labelLevelUnit, "labelLevelUnit");
            this.labelLevelUnit.Name = "labelLevelUnit";
            // 
            // groupBoxFormula
            // 
            resources.ApplyResources(this.groupBoxFormula, "groupBoxFormula");
            this.groupBoxFormula.Controls.Add(this.labelVolumeUnit);
            this.groupBoxFormula.Controls.Add(this.labelAbsoluteOrRelativeInfo);
            this.groupBoxFormula.Controls.Add(this.labelFormulaInfo);
            this.groupBoxFormula.Controls.Add(this.webBrowserFormula);
            this.groupBoxFormula.Controls.Add(this.labelD);
            this.groupBoxFormula.Controls.Add(this.labelC);
            this.groupBoxFormula.Controls.Add(this.labelB);
            this.groupBoxFormula.Controls.Add(this.labelA);
            this.groupBoxFormula.Controls.Add(this.numericUpDownD);
            this.groupBoxFormula.Controls.Add(this.numericUpDownC);
            this.groupBoxFormula.Controls.Add(this.numericUpDownB);
            this.groupBoxFormula.Controls.Add(this.numericUpDownA);
            this.groupBoxFormula.Name = "groupBoxFormula";
            this.groupBoxFormula.TabStop = false;
            // 
            // labelVolumeUnit
            // 
            resources.ApplyResources(this.labelVolumeUnit, "labelVolumeUnit");
            this.labelVolumeUnit.Name = "labelVolumeUnit";
            // 
            // labelAbsoluteOrRelativeInfo
            // 
            resources.ApplyResources(this.labelAbsoluteOrRelativeInfo, "labelAbsoluteOrRelativeInfo");
            this.labelAbsoluteOrRelativeInfo.Name = "labelAbsoluteOrRelativeInfo";
            // 
            // labelFormulaInfo
            // 
            resources.ApplyResources(this.labelFormulaInfo, "labelFormulaInfo");
            this.labelFormulaInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelFormulaInfo.Name = "labelFormulaInfo";
            // 
            // webBrowserFormula
            // 
            resources.ApplyResources(this.webBrowserFormula, "webBrowserFormula");
            this.webBrowserFormula.AllowNavigation = false;
            this.webBrowserFormula.AllowWebBrowserDrop = false;
            this.webBrowserFormula.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserFormula.Name = "webBrowserFormula";
            this.webBrowserFormula.ScriptErrorsSuppressed = true;
            this.webBrowserFormula.ScrollBarsEnabled = false;
            this.webBrowserFormula.WebBrowserShortcutsEnabled = false;
            // 
            // labelD
            // 
            resources.ApplyResources(this.labelD, "labelD");
            this.labelD.Name = "labelD";
            // 
            // labelC
            // 
            resources.ApplyResources(this.labelC, "labelC");
            this.labelC.Name = "labelC";
            // 
            // labelB
            // 
            resources.ApplyResources(this.labelB, "labelB");
            this.labelB.Name = "labelB";
            // 
            // labelA
            // 
            resources.ApplyResources(this.labelA, "labelA");
            this.labelA.Name = "labelA";
            // 
            // numericUpDownD
            // 
            resources.ApplyResources(this.numericUpDownD, "numericUpDownD");
            this.numericUpDownD.DecimalPlaces = 3;
            this.numericUpDownD.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownD.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericUpDownD.Name = "numericUpDownD";
            // 
            // numericUpDownC
            // 
            resources.ApplyResources(this.numericUpDownC, "numericUpDownC");
            this.numericUpDownC.DecimalPlaces = 3;
            this.numericUpDownC.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownC.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericUpDownC.Name = "numericUpDownC";
            // 
            // numericUpDownB
            // 
            resources.ApplyResources(this.numericUpDownB, "numericUpDownB");
            this.numericUpDownB.DecimalPlaces = 3;
            this.numericUpDownB.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownB.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericUpDownB.Name = "numericUpDownB";
            // 
            // numericUpDownA
            // 
            resources.ApplyResources(this.numericUpDownA, "numericUpDownA");
            this.numericUpDownA.DecimalPlaces = 3;
            this.numericUpDownA.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownA.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numericUpDownA.Name = "numericUpDownA";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxUnknownVolume
            // 
            resources.ApplyResources(this.checkBoxUnknownVolume, "checkBoxUnknownVolume");
            this.checkBoxUnknownVolume.Name = "checkBoxUnknownVolume";
            this.checkBoxUnknownVolume.UseVisualStyleBackColor = true;
            this.checkBoxUnknownVolume.CheckedChanged += new System.EventHandler(this.checkBoxUnknownVolume_CheckedChanged);
            // 
            // linkLabelSelectUnits
            // 
            resources.ApplyResources(this.linkLabelSelectUnits, "linkLabelSelectUnits");
            this.linkLabelSelectUnits.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelSelectUnits.Name = "linkLabelSelectUnits";
            this.linkLabelSelectUnits.TabStop = true;
            this.linkLabelSelectUnits.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelectUnits_LinkClicked);
            // 
            // FormVolumeFormula
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.linkLabelSelectUnits);
            this.Controls.Add(this.checkBoxUnknownVolume);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxFormula);
            this.Controls.Add(this.labelLevelUnit);
            this.Controls.Add(this.labelFromLabel);
            this.Controls.Add(this.numericUpDownFromLevel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVolumeFormula";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormVolumeFormula_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFromLevel)).EndInit();
            this.groupBoxFormula.ResumeLayout(false);
            this.groupBoxFormula.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
