/*
 * Lets the user choose a well geometry from a combo box and enter up to two dimensions, A and B.
 * The dimensions are shown in the user's chosen unit but stored in the WellDimensionsData supplied
 * through CurrentData. Setting CurrentData selects the matching combo entry, picks a unit
 * converter for the geometry's measure type and fills both fields. User edits flow back through
 * GetMeasure, which converts display values into stored ones. The preventUpdate counter is shared
 * by the data setter, the Load handler and the combo handler, so selection changes made by code
 * skip the user-change path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Controls.LiftStation;
using BriraRa.Project.LiftStation;

namespace BriraRa.Controls.Station
{
	public partial class WellGeometryControl : UserControl
	{
		/// <summary>
		/// Combo entry for one geometry. Its localized name is looked up by the enum name on first
		/// use and cached, and ToString returns it, so the sorted combo shows and orders entries by
		/// that name.
		/// </summary>
		private class ComboGeometryItem
		{
			private WellGeometryType geometry;
			private string name;

			public ComboGeometryItem(WellGeometryType geometry)
			{
				this.geometry = geometry;
			}

			public WellGeometryType Geometry
			{
				get { return geometry; }
			}

			public string Name
			{
				get
				{
					if (name == null)
					{
						name = WellGeometriesResources.ResourceManager.GetString(geometry.ToString());
					}
					return name;
				}
			}

			public override string ToString()
			{
				return Name;
			}
		}

		private WellDimensionsData currentData;
		/// <summary>
		/// A counter rather than a flag, so nested suppressions stack. While it is above zero,
		/// comboBoxGeometry_SelectedIndexChanged ignores selection changes.
		/// </summary>
		private int preventUpdate = 0;
        /// <summary>
        /// Null when the geometry has no measure type, and then GetMeasure and
        /// UpdateMeasurementLabel treat every value as empty.
        /// </summary>
        private BriraRa.Common.Units.Converters.IUnitConverter unitConverter;
		/// <summary>
		/// Unit code of unitConverter as last shown, compared in unitManager_OnUnitChanged to
		/// detect a real unit change.
		/// </summary>
		private byte oldUnitCode = 0;

		public WellGeometryControl()
		{
			InitializeComponent();

			// Other is offered by default; a host can set this false before Load, when
			// FillGeometries reads it.
			this.AllowsGeometryOther = true;
		}

		public bool AllowsGeometryOther
		{
			get;
			set;
		}

		public bool CreationMode
		{
			get;
			set;
		}

		public WellDimensionsData CurrentData
		{
			get
			{
				return currentData;
			}
			set
			{
				// Null is ignored, so the previous data stays loaded.
				if (value != null)
				{
					currentData = value;

					// Keeps the combo handler idle while LoadFromSetup moves the selection, so
					// loading neither clears measurements nor raises SelectedGeometryChanged.
					preventUpdate++;
					try
					{
						LoadFromSetup();
					}
					finally
					{
						preventUpdate--;
					}
				}
			}
		}

		public Bitmap GetCurrentGeometryPicture()
		{
			// The picture resource name is the geometry name plus "_Dimensions". CurrentData must
			// already be set.
			string name = CurrentData.Geometry.ToString() + "_Dimensions";
			return (Bitmap)WellGeometriesResources.ResourceManager.GetObject(name, WellGeometriesResources.Culture);
		}

		public void SetFocusOnGeometry()
		{
			this.comboBoxGeometry.Focus();
		}

		/// <summary>
		/// Validates whether the specified dimensions are filled in as required.
		/// Some dimensions will never be required, so that signal will never
		/// be returned in those cases.
		/// </summary>
		public bool ValidateRequiredDimensionsFilled()
		{
			// Short-circuits, so if A fails B is not checked, only one warning appears and focus
			// goes to the first bad field.
			bool valid =
				ValidateMeasure(this.numericUpDownA) &&
				ValidateMeasure(this.numericUpDownB);

			if (valid)
			{
				valid = this.ValidateAndCommitPendingChanges();
			}

			return valid;
		}

		public event EventHandler SelectedGeometryChanged;

		private void FillGeometries()
		{
			foreach (WellGeometryType geometry in Enum.GetValues(typeof(WellGeometryType)))
			{
				if (this.AllowsGeometryOther || geometry != WellGeometryType.Formulas)
				{
					this.comboBoxGeometry.Items.Add(new ComboGeometryItem(geometry));
				}
			}

			// Because the combo is sorted, index 0 is the entry whose localized name sorts first,
			// not the first enum value.
			this.comboBoxGeometry.SelectedIndex = 0;

			// Data assigned before Load found the combo empty, so select its geometry now.
			if (this.currentData != null)
			{
				SetComboSelection(this.currentData.Geometry);
			}
		}

		/// <summary>
		/// Reads the field in display units and converts it into stored units. Blank text or
		/// exactly zero become null before conversion, so an empty field and 0 are stored alike.
		/// With no converter the result is always null.
		/// </summary>
		private double? GetMeasure(NumericUpDown control)
		{
            double? value = null;

			if (this.unitConverter != null)
			{
				if (!string.IsNullOrWhiteSpace(control.Text))
				{
					value = (double)control.Value;
					if (value == 0D)
					{
						value = null;
					}
				}

				value = this.unitConverter.ConvertFrom(value);
			}

			return value;
		}

		private void LoadFromSetup()
		{
			// Geometry goes first because UpdateMeasurements picks the converter that the next two
			// calls use.
			UpdateGeometry(this.CurrentData.Geometry, true);
			SetMeasurements();
			SetDimensionUnitType();
		}

		private WellGeometryType? SelectedGeometry
		{
			get
			{
				ComboGeometryItem item = this.comboBoxGeometry.SelectedItem as ComboGeometryItem;

				if (item != null)
				{
					return item.Geometry;
				}

				return null;
			}
		}

		/// <summary>
		/// Changes the index only when the geometry is not already selected, so the user-driven
		/// path does not set it again. If no entry matches, such as Other when it is not offered,
		/// the selection stays as it is.
		/// </summary>
		private void SetComboSelection(WellGeometryType geometry)
		{
			if (this.SelectedGeometry != geometry)
			{
				for (int i = 0; i != this.comboBoxGeometry.Items.Count; i++)
				{
					if ((this.comboBoxGeometry.Items[i] as ComboGeometryItem).Geometry == geometry)
					{
						this.comboBoxGeometry.SelectedIndex = i;
						return;
					}
				}
			}
		}

		private void SetDimensionUnitType()
		{
			string unitSymbol = (this.unitConverter != null) ? this.unitConverter.UnitSymbol : string.Empty;
			this.labelUnitA.Text = unitSymbol;
			this.labelUnitB.Text = unitSymbol;
		}

		private void SetMeasurements()
		{
            UpdateMeasurementLabel(this.numericUpDownA, this.CurrentData.DimensionMeasurementA);
			UpdateMeasurementLabel(this.numericUpDownB, this.CurrentData.DimensionMeasurementB);
		}

		/// <summary>
		/// Converts a stored value into display units and shows it within the field's range. Null,
		/// or no converter, blanks the field, and GetMeasure later reads that blank text back as
		/// null.
		/// </summary>
		private void UpdateMeasurementLabel(NumericUpDown control, double? measure)
		{
            double? actualMeasure = null;

			if (this.unitConverter != null)
			{
                actualMeasure = this.unitConverter.ConvertTo(measure);
			}

			if (actualMeasure != null)
			{
				control.SetValueRestrictedToRange((double)actualMeasure);
			}
			else
			{
				control.Value = 0.0M;
				control.Text = string.Empty;
			}
		}

		private void UpdateMeasurements(bool loading)
		{
            BriraRa.Common.Units.Converters.MeasureType geometryMeasureType = this.CurrentData.GeometryMeasureType;
			bool usesA = this.CurrentData.GeometryUsesDimensionA;
			bool usesB = this.CurrentData.GeometryUsesDimensionB;

			this.labelUnitA.Visible =
			this.lblA.Visible = this.numericUpDownA.Visible = usesA;

			this.lblB.Visible =
			this.labelUnitB.Visible = this.numericUpDownB.Visible = usesB;

            // The measure type the shown values are in. When loading it equals the new type, so
            // stored values are kept; otherwise it is the previous converter's type, or None if
            // there was none.
            BriraRa.Common.Units.Converters.MeasureType oldMesureType = loading ? geometryMeasureType : ((this.unitConverter != null) ? this.unitConverter.MeasureType : BriraRa.Common.Units.Converters.MeasureType.None);

			if (geometryMeasureType != BriraRa.Common.Units.Converters.MeasureType.None)
			{
                this.unitConverter = this.unitComponent.Manager.GetConverter(geometryMeasureType);
				this.oldUnitCode = this.unitConverter.UserUnitCode;
			}
			else
			{
				this.unitConverter = null;
				this.oldUnitCode = 0;
			}

			// A number in one measure type means nothing in another. Switching between geometries
			// with the same measure type keeps A and B, while switching to a different type blanks
			// both.
			if (!usesA || geometryMeasureType != oldMesureType)
			{
				this.CurrentData.DimensionMeasurementA = null;
				UpdateMeasurementLabel(this.numericUpDownA, null);
			}

			if (!usesB || geometryMeasureType != oldMesureType)
			{
				this.CurrentData.DimensionMeasurementB = null;
				UpdateMeasurementLabel(this.numericUpDownB, null);
			}

			SetDimensionUnitType();
		}

		private void UpdateGeometry(WellGeometryType geometry, bool loading)
		{
			SetComboSelection(geometry);
			this.CurrentData.Geometry = geometry;
			UpdateMeasurements(loading);
		}

		private bool ValidateMeasure(NumericUpDown control)
		{
			bool valid = true;

			// Hidden or disabled fields always pass, so dimensions the geometry does not use are
			// never required.
			if (control.Visible && control.Enabled)
			{
			    double? measure = this.GetMeasure(control);
				if (measure == null || measure <= 0.0)
				{
					MessageBox.Show(this.ParentForm, LiftStationResources.WarningMustSpecifyValidDimensions, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					control.Focus();
					valid = false;
				}
			}
			return valid;
		}

		public bool ValidateAndCommitPendingChanges()
		{
			return true;
		}

		private void StationSetupWellPanel_Load(object sender, EventArgs e)
		{
			// Skipped in the designer. Runs under preventUpdate, so selecting index 0 leaves
			// CurrentData untouched.
			if (!this.DesignMode)
			{
				preventUpdate++;
				try
				{
					FillGeometries();
				}
				finally
				{
					preventUpdate--;
				}
			}
		}

		private void comboBoxGeometry_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (preventUpdate == 0)
			{
			    // Copies ActualVolumes into Volumes in order and stops once Volumes is full. Extra
			    // actual volumes are dropped, and any remaining Volumes entries are left
			    // unchanged.
			    if (this.SelectedGeometry != null && this.SelectedGeometry == WellGeometryType.VolumeBetweenLevels)
			    {
			        int i = 0;
			        foreach (double? actualVolume in this.CurrentData.ActualVolumes)
			        {
			            if (i >= this.CurrentData.Volumes.Length)
			            {
			                break;
			            }
                        this.CurrentData.Volumes[i] = actualVolume;
			            i++;
			        }
			    }

				// Called with loading false, so a change of measure type clears the entered
				// dimensions before listeners are told.
				UpdateGeometry(this.SelectedGeometry.Value, false);

				if (SelectedGeometryChanged != null)
				{
					SelectedGeometryChanged(sender, e);
				}
			}
		}

		private void unitManager_OnUnitChanged(object sender, EventArgs e)
		{
			// Stored values stay in stored units and are shown again converted into the new unit,
			// after which the new code is remembered.
			if (unitConverter != null && unitConverter.UserUnitCode != oldUnitCode)
			{
				SetMeasurements();
				SetDimensionUnitType();
				oldUnitCode = unitConverter.UserUnitCode;
			}
		}

		private void unitManager_OnUnitChanging(object sender, EventArgs e)
		{
		}

		private void numericUpDownA_ValueChanged(object sender, EventArgs e)
		{
            // Also fires when code sets Value, keeping CurrentData in stored units. The Validated
            // handlers repeat this when focus leaves.
            CurrentData.DimensionMeasurementA = GetMeasure(this.numericUpDownA);
		}

		private void numericUpDownB_ValueChanged(object sender, EventArgs e)
		{
			CurrentData.DimensionMeasurementB = GetMeasure(this.numericUpDownB);
		}

		private void numericUpDownA_Validated(object sender, EventArgs e)
		{
			// Mono validates every control when the wizard closes, also on a page never shown (no data).
			if (CurrentData != null)
				CurrentData.DimensionMeasurementA = GetMeasure(this.numericUpDownA);
		}

		private void numericUpDownB_Validated(object sender, EventArgs e)
		{
			if (CurrentData != null)
				CurrentData.DimensionMeasurementB = GetMeasure(this.numericUpDownB);
		}

		private void labelGeometry_Click(object sender, EventArgs e)
		{

		}
	}
}
