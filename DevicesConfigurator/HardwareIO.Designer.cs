namespace BriraRa.DevicesConfigurator
{
    partial class HardwareIO
    {
        #region Private fields

        private BriraRa.Controls.Grid.Grid gridIO;

        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceIO;

        private System.ComponentModel.IContainer components;

        #endregion Private fields

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareIO));
            Infragistics.Win.Appearance appearanceGenericFunction = new Infragistics.Win.Appearance(HardwareIO.keyAppearanceGenericFunction, 20383668);
            Infragistics.Win.Appearance appearanceUnusedFunction = new Infragistics.Win.Appearance(HardwareIO.keyAppearanceUnusedFunction, 20861234);
            Infragistics.Win.Appearance appearanceCustomSensor = new Infragistics.Win.Appearance(HardwareIO.keyAppearanceCustomSensor, 21670287);
            Infragistics.Win.Appearance appearanceGenericFunctionDisabled = new Infragistics.Win.Appearance(HardwareIO.keyAppearanceGenericFunctionDisabled, 3089117);
            Infragistics.Win.Appearance appearanceCustomSensorDisabled = new Infragistics.Win.Appearance(HardwareIO.keyAppearanceCustomSensorDisabled, 3122251);
            Infragistics.Win.Appearance appearanceDisabled = new Infragistics.Win.Appearance(HardwareIO.keyAppearanceDisabled, 3654620);
            Infragistics.Win.UltraWinGrid.UltraGridBand Band0 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnDirection = new Infragistics.Win.UltraWinGrid.UltraGridColumn(HardwareIO.keyColumnDirection);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnHardware = new Infragistics.Win.UltraWinGrid.UltraGridColumn(HardwareIO.keyColumnHardware);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnHardware2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(HardwareIO.keyColumnHardware2);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnFunction = new Infragistics.Win.UltraWinGrid.UltraGridColumn(HardwareIO.keyColumnFunction, -1, 16453722);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnIO = new Infragistics.Win.UltraWinGrid.UltraGridColumn(HardwareIO.keyColumnIO, -1, 27721316);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnSensor = new Infragistics.Win.UltraWinGrid.UltraGridColumn(HardwareIO.keyColumnSensor, -1, 20856601);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnRange = new Infragistics.Win.UltraWinGrid.UltraGridColumn(HardwareIO.keyColumnRange);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueListFunctions = new Infragistics.Win.ValueList(16453722);
            Infragistics.Win.ValueList valueListSensors = new Infragistics.Win.ValueList(20856601);
            Infragistics.Win.ValueList valueListIOs = new Infragistics.Win.ValueList(27721316);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnDirection = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(HardwareIO.keyColumnDirection);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnHardware = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(HardwareIO.keyColumnHardware);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnHardware2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(HardwareIO.keyColumnHardware2);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnFunction = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(HardwareIO.keyColumnFunction);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnIO = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(HardwareIO.keyColumnIO);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnSensor = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(HardwareIO.keyColumnSensor);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnRange = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(HardwareIO.keyColumnRange);
            this.gridIO = new BriraRa.Controls.Grid.Grid();
            this.ultraDataSourceIO = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridIO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceIO)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // gridIO
            // 
            resources.ApplyResources(this.gridIO, "gridIO");
            this.gridIO.DataSource = this.ultraDataSourceIO;
            resources.ApplyResources(appearanceGenericFunction.FontData, "appearance11.FontData");
            resources.ApplyResources(appearanceGenericFunction, "appearance11");
            appearanceGenericFunction.ForceApplyResources = "FontData|";
            resources.ApplyResources(appearanceUnusedFunction.FontData, "appearance12.FontData");
            appearanceUnusedFunction.ForeColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearanceUnusedFunction, "appearance12");
            appearanceUnusedFunction.ForceApplyResources = "FontData|";
            resources.ApplyResources(appearanceCustomSensor.FontData, "appearance13.FontData");
            resources.ApplyResources(appearanceCustomSensor, "appearance13");
            appearanceCustomSensor.ForceApplyResources = "FontData|";
            resources.ApplyResources(appearanceGenericFunctionDisabled.FontData, "appearance14.FontData");
            appearanceGenericFunctionDisabled.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearanceGenericFunctionDisabled, "appearance14");
            appearanceGenericFunctionDisabled.ForceApplyResources = "FontData|";
            resources.ApplyResources(appearanceCustomSensorDisabled.FontData, "appearance15.FontData");
            appearanceCustomSensorDisabled.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearanceCustomSensorDisabled, "appearance15");
            appearanceCustomSensorDisabled.ForceApplyResources = "FontData|";
            appearanceDisabled.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearanceDisabled.FontData, "appearance16.FontData");
            resources.ApplyResources(appearanceDisabled, "appearance16");
            appearanceDisabled.ForceApplyResources = "FontData|";
            this.gridIO.DisplayLayout.Appearances.Add(appearanceGenericFunction);
            this.gridIO.DisplayLayout.Appearances.Add(appearanceUnusedFunction);
            this.gridIO.DisplayLayout.Appearances.Add(appearanceCustomSensor);
            this.gridIO.DisplayLayout.Appearances.Add(appearanceGenericFunctionDisabled);
            this.gridIO.DisplayLayout.Appearances.Add(appearanceCustomSensorDisabled);
            this.gridIO.DisplayLayout.Appearances.Add(appearanceDisabled);
            this.gridIO.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            columnDirection.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "";
            columnDirection.CellAppearance = appearance4;
            columnDirection.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            columnDirection.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FormattedText;
            columnDirection.Header.VisiblePosition = 0;
            columnDirection.MaxWidth = 40;
            columnDirection.MinWidth = 20;
            columnDirection.TabStop = false;
            columnDirection.Width = 20;
            columnHardware.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData";
            columnHardware.CellAppearance = appearance5;
            columnHardware.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            columnHardware.Header.VisiblePosition = 1;
            columnHardware.MaxWidth = 200;
            columnHardware.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
            columnHardware.MergedCellEvaluationType = Infragistics.Win.UltraWinGrid.MergedCellEvaluationType.MergeSameValue;
            columnHardware.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            columnHardware.MinWidth = 80;
            columnHardware.TabStop = false;
            columnHardware.Width = 116;
            columnHardware2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            columnHardware2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            columnHardware2.Header.VisiblePosition = 2;
            columnHardware2.Hidden = true;
            columnHardware2.MaxWidth = 150;
            columnHardware2.MinWidth = 80;
            columnHardware2.TabStop = false;
            columnHardware2.Width = 90;
            columnFunction.Header.VisiblePosition = 3;
            columnFunction.MaxWidth = 200;
            columnFunction.MinWidth = 80;
            columnFunction.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            columnFunction.Width = 134;
            columnIO.Header.VisiblePosition = 6;
            columnIO.MaxWidth = 150;
            columnIO.MinWidth = 80;
            columnIO.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            columnIO.Width = 82;
            columnSensor.Header.VisiblePosition = 4;
            columnSensor.MaxWidth = 200;
            columnSensor.MinWidth = 80;
            columnSensor.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            columnSensor.Width = 134;
            appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
            columnRange.CellAppearance = appearance11;
            columnRange.Header.VisiblePosition = 5;
            columnRange.MaxWidth = 200;
            columnRange.MinWidth = 80;
            columnRange.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.FormattedText;
            columnRange.Width = 128;
            Band0.Columns.AddRange(new object[] {
            columnDirection,
            columnHardware,
            columnHardware2,
            columnFunction,
            columnIO,
            columnSensor,
            columnRange});
            this.gridIO.DisplayLayout.BandsSerializer.Add(Band0);
            this.gridIO.DisplayLayout.MaxColScrollRegions = 1;
            this.gridIO.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridIO.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridIO.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.gridIO.DisplayLayout.Override.CellAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.gridIO.DisplayLayout.Override.RowAppearance = appearance20;
            this.gridIO.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridIO.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridIO.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridIO.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            valueListFunctions.Key = HardwareIO.keyValueListFunctions;
            valueListFunctions.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            valueListSensors.Key = HardwareIO.keyValueListSensors;
            valueListSensors.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            valueListIOs.Key = HardwareIO.keyValueListIOs;
            this.gridIO.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
            valueListFunctions,
            valueListSensors,
            valueListIOs});
            this.gridIO.Name = "gridIO";
            this.gridIO.TabNavigationNextCellInEditMode = true;
            this.gridIO.ToggleEditionModeWithF2 = true;
            this.gridIO.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGridIO_InitializeRow);
            this.gridIO.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridIO_CellListSelect);
            this.gridIO.BeforeCellListDropDown += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.ultraGridIO_BeforeCellListDropDown);
            this.gridIO.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGridIO_MouseEnterElement);
            this.gridIO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridIO_KeyPress);
            // 
            // ultraDataSourceIO
            // 
            this.ultraDataSourceIO.Band.Columns.AddRange(new object[] {
            ultraDataColumnDirection,
            ultraDataColumnHardware,
            ultraDataColumnHardware2,
            ultraDataColumnFunction,
            ultraDataColumnIO,
            ultraDataColumnSensor,
            ultraDataColumnRange});
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridIO);
            this.Name = "HardwareIO";
            this.PreChangePage += new System.EventHandler<Wizard.UI.WizardPreChangePageArgs>(this.HardwareIO_PreChangePage);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.HardwareIO_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.HardwareIO_WizardNext);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.HardwareIO_WizardBack);
            this.Load += new System.EventHandler(this.HardwareIO_Load);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.gridIO, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridIO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceIO)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
