using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace BriraRa.Controls.Grid {
    /// <summary>
    /// Customized grid.
    /// </summary>
    public class Grid : UltraGrid {
        /// <summary>
        /// Global appearances.
        /// </summary>
        static CommonAppearances commonAppearances;

        /// <summary>
        /// Class constructor.
        /// </summary>
        static Grid() {
            commonAppearances = new CommonAppearances();

			BriraRa.Common.Controls.InfragisticsResourceCustomizerHelper.SetCustomizedInfragisticsStrings(
				Infragistics.Win.UltraWinGrid.Resources.Customizer,
				BriraRa.Common.WinForms.Controls.Grid.UltraWinGridResources.ResourceManager);
        }
        /// <summary>
        /// Class constructor.
        /// </summary>
        public Grid() {
            InitializeComponent();
            helper = new Helper(this, Application.CurrentCulture);

            decimalSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            AutoConvertNumPadPoint = true;
        }

        /// <summary>
        /// Convert decimal point key into a non-numeric pad version when editing a cell.
        /// </summary>
        [Category("Behavior"), DefaultValue(true), Description("Convert decimal point from numeric key pad into decimal separator")]
        public bool AutoConvertNumPadPoint { get; set; }

        /// <summary>
        /// Global appearances.
        /// </summary>
        public CommonAppearances CommonAppearances {
            get { return commonAppearances; }
        }

        /// <summary>
        /// Copy the selected rows into the clipboard.
        /// </summary>
        public void CopySelectionToClipboard(bool? withGroups = null, bool? withSummaries = null) {
            if(Selected.Rows.Count < 1) {
                return;
            }
            UseWaitCursor = true;
            try {
                BriraRa.Common.WinForms.Controls.Grid.CopyGridHelper.CopySelectionToClipboard(this, withGroups ?? IncludeColumnsGroupsInCopy, withSummaries ?? IncludeColumnsSummariesInCopy);
            } catch(OutOfMemoryException) {
                MessageBox.Show(FindForm(), BriraRa.Common.WinForms.Controls.Grid.GridResources.ErrorCopySelectionOutOfMemory, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Add new behavior: select all rows with Ctrl+A when enabled.
        /// </summary>
        [Category("Extended behavior"), DefaultValue(false)]
        public bool EnabledSelectAllWithCtrlA { get; set; }
        /// <summary>
        /// Add new behavior: copy all selected rows with Ctrl+C when enabled.
        /// </summary>
        [Category("Extended behavior"), DefaultValue(false)]
        public bool EnabledCopyToClipboardWithCtrlC { get; set; }

        /// <summary>
        /// Helper for grid column configuration.
        /// </summary>
        public Helper Helper {
            get { return helper; }
        }

        /// <summary>
        /// Wether copying the selection should include the column groups.
        /// </summary>
        [Category("Extended behavior"), DefaultValue(false)]
        public bool IncludeColumnsGroupsInCopy { get; set; }
        /// <summary>
        /// Wether copying the selection should include the columns summaries.
        /// </summary>
        [Category("Extended behavior"), DefaultValue(false)]
        public bool IncludeColumnsSummariesInCopy { get; set; }

        /// <summary>
        /// Switch key <see cref="Keys.Tab"/> (cell navigation behavior) automatically when entering or exiting edit mode.
        /// </summary>
        [Category("Extended behavior"), DefaultValue(false)]
        [Description("Automatically toggle TabNavigation between NextControlOnLastCell and NextControl when entering or exiting edit mode respectively.")]
        public bool TabNavigationNextCellInEditMode {
            get { return tabNavigationNextCellInEditMode; }
            set {
                tabNavigationNextCellInEditMode = value;
                if(!DesignMode) {
                    DisplayLayout.TabNavigation = (ActiveCell != null) && ActiveCell.IsInEditMode ? TabNavigation.NextControlOnLastCell : TabNavigation.NextControl;
                }
            }
        }

        /// <summary>
        /// Add new behavior: switch between edition and non-edition mode when hitting F2 key.
        /// </summary>
        [Category("Extended behavior"), DefaultValue(false)]
        public bool ToggleEditionModeWithF2 { get; set; }

        /// <summary>
        /// Shortcut to know if the current grid has focused-only or focused-and-unfocused style.
        /// </summary>
        [DefaultValue(true), Browsable(false)]
        public bool UsesFocusedStyle {
            get {
                if(DesignMode) {
                    return true;
                } else {
                    return !DisplayLayout.Override.SelectedRowAppearance.HavePropertiesBeenSet(Infragistics.Win.AppearancePropFlags.AllRenderAndCursor);
                }
            }
            set {
                if(!DesignMode && (value != UsesFocusedStyle)) {
                    if(value) {
                        DisplayLayout.Override.SelectedRowAppearance.Reset();
                    } else {
                        DisplayLayout.Override.SelectedRowAppearance = commonAppearances.UnfocusedSelection.Clone() as Infragistics.Win.Appearance;
                    }
                }
            }
        }

        /// <summary>
        /// Handle <see cref="TabNavigationNextCellInEditMode"/> on entering edit mode.
        /// </summary>
        protected override void OnAfterEnterEditMode() {
            base.OnAfterEnterEditMode();

            if(!DesignMode && tabNavigationNextCellInEditMode) {
                DisplayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;
            }
        }
        /// <summary>
        /// Handle <see cref="TabNavigationNextCellInEditMode"/> on exiting edit mode.
        /// </summary>
        protected override void OnAfterExitEditMode() {
            base.OnAfterExitEditMode();

            if(!DesignMode && tabNavigationNextCellInEditMode) {
                DisplayLayout.TabNavigation = TabNavigation.NextControl;
            }
        }

        /// <summary>
        /// Handle key down event for <see cref="EnabledSelectAllWithCtrlA"/> and <see cref="EnabledCopyToClipboardWithCtrlC"/>.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e) {
            switch(e.Modifiers) {
            case Keys.None:
                switch(e.KeyCode) {
                case Keys.Decimal:
                    if(decimalSeparator != "." && AutoConvertNumPadPoint) {
                        UltraGridCell activeCell = ActiveCell;
                        if(activeCell != null) {
                            if(activeCell.IsInEditMode) {
                                if(activeCell.Column.DataType == typeof(double) || activeCell.Column.DataType == typeof(decimal) || activeCell.Column.DataType == typeof(float)) {
                                    activeCell.SelText = decimalSeparator;
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    break;
                case Keys.F2:
                    if(ToggleEditionModeWithF2) {
                        Helper.ToggleEditionMode();
                        e.Handled = true;
                    }
                    break;
                }
                break;
            case Keys.Control:
                switch(e.KeyCode) {
                case Keys.A:
                    if(EnabledSelectAllWithCtrlA) {
                        Selected.Rows.Clear();
                        Selected.Rows.AddRange(Rows.GetFilteredInNonGroupByRows());
                        e.Handled = true;
                    }
                    break;
                case Keys.C:
                    if(EnabledCopyToClipboardWithCtrlC) {
                        CopySelectionToClipboard();
                        e.Handled = true;
                    }
                    break;
                }
                break;
            }
            if(!e.Handled) {
                base.OnKeyDown(e);
            }
        }
        /// <summary>
        /// Handle key up event for <see cref="ToggleEditionModeWithF2"/>.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e) {
            if(ToggleEditionModeWithF2 && (e.KeyCode == Keys.F2) && (e.Modifiers == Keys.None)) {
                e.Handled = true; // Key down already handled, do not forward to parent class.
            } else {
                base.OnKeyUp(e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Designer components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Auto-toggle cell navigation behaviors on entering or exiting edit mode.
        /// </summary>
        private bool tabNavigationNextCellInEditMode;
        /// <summary>
        /// The decimal separator for the application culture.
        /// </summary>
        private string decimalSeparator;
        /// <summary>
        /// Helper for grid column configuration.
        /// </summary>
        Helper helper;
    }
}
