/*
 * Hosts the geometry control alongside a picture of the chosen shape and a level information
 * panel, all sharing one WellDimensionsData. Setting CurrentData hands it to both child controls,
 * then refreshes the picture and the panel's visibility. A geometry change in the inner control is
 * forwarded as SelectedGeometryChanged, and the same refresh follows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Controls.LiftStation;
using BriraRa.Project.LiftStation;

namespace BriraRa.Controls.Station
{
	public partial class WellDimensionsControlMermaid : UserControl
	{
		private int preventUpdate = 0;
		
		public WellDimensionsControlMermaid()
		{
			InitializeComponent();
		}

		public bool SimplifiedMode
		{
			get
			{
				return this.wellLevelInformationPanel.SimplifiedMode;
			}
			set
			{
				// Only a real change updates the panel and reruns the visibility rule.
				if (value != this.wellLevelInformationPanel.SimplifiedMode)
				{
					this.wellLevelInformationPanel.SimplifiedMode = value;
					HandleSimplifiedModeChange();
				}
			}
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
				return this.wellGeometryControl.CurrentData;
			}
			set
			{
				this.preventUpdate++;
				try
				{
					// Assigning the data already held is ignored, so the child controls are not
					// reloaded.
					if (value != this.CurrentData)
					{
						this.wellGeometryControl.CurrentData = value;
						HandleCurrentDataChanged(value);
					}
				}
				finally
				{
					this.preventUpdate--;
				}
			}
		}
		
		public event EventHandler SelectedGeometryChanged;

		public bool ValidateAndCommitPendingChanges()
		{
			// VolumeMeter passes without asking the level panel, which is hidden for that
			// geometry.
			return
				this.CurrentData.Geometry == WellGeometryType.VolumeBetweenLevels ||
				this.wellLevelInformationPanel.ValidateAndCommitPendingChanges();
		}

		private void HandleCurrentDataChanged(WellDimensionsData newData)
		{
			this.wellLevelInformationPanel.CurrentData = newData;
			HandleGeometryChanged();
		}

		private void HandleGeometryChanged()
		{
			UpdatePicture();
			UpdateLevelInformationVisibility();
		}

		private void HandleSimplifiedModeChange()
		{
			UpdateLevelInformationVisibility();
		}

		private void UpdateLevelInformationVisibility()
		{
			// Hidden for VolumeMeter and Other. In simplified creation mode it is also hidden when
			// no level count override is set and InflowAboveLevel is null or Int32.MaxValue.
			bool visible = this.CurrentData.Geometry != WellGeometryType.VolumeBetweenLevels && this.CurrentData.Geometry != WellGeometryType.Formulas;

			if (visible &&
				this.SimplifiedMode && this.CreationMode &&
				this.CurrentData.LevelCountOverride == null &&
				(this.CurrentData.InflowAboveLevel == null || this.CurrentData.InflowAboveLevel == Int32.MaxValue))
			{
				visible = false;
			}

			this.wellLevelInformationPanel.Visible = visible;
		}

		private void UpdatePicture()
		{
			this.picWellGeometry.Image = this.wellGeometryControl.GetCurrentGeometryPicture();
		}

		private void wellGeometryControl_SelectedGeometryChanged(object sender, EventArgs e)
		{
			// Listeners are told before the picture and panel refresh.
			if (this.SelectedGeometryChanged != null)
			{
				this.SelectedGeometryChanged(sender, e);
			}
			HandleGeometryChanged();
		}
	}
}
