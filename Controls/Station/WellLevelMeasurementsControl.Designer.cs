namespace BriraRa.Controls.Station
{
    partial class WellLevelMeasurementsControl
    {
        private System.ComponentModel.IContainer components;
        private BriraRa.Controls.Grid.Grid gridLevelMeasurements;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource dataSourceLevelMeasurements;
        private Infragistics.Win.UltraWinCalcManager.UltraCalcManager calcManager;
        private System.Windows.Forms.Label labelMeasurementMethod;
        private System.Windows.Forms.ComboBox comboBoxMeasurementMethod;
        private BriraRa.Common.WinForms.Units.UnitComponent unitComponent;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellLevelMeasurementsControl));
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance("Main", 802787198);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance("ActiveCell", 802868740);
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance("Cell", 802903107);
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance("Header", 802937365);
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance("Row", 802946850);
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance("TemplateAddRow", 802997300);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Level", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Level");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Measure 1");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Measure 2");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Measure 3");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Average");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings("Measure 1", Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, "Measure 1", 2, true, "Level", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings2 = new Infragistics.Win.UltraWinGrid.SummarySettings("Measure 2", Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, null, -1, false, null, -1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "Measure 2", 3, true);
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings3 = new Infragistics.Win.UltraWinGrid.SummarySettings("Measure 3", Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, null, -1, false, null, -1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "Measure 3", 4, true);
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings4 = new Infragistics.Win.UltraWinGrid.SummarySettings("Measure 4", Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, null, -1, false, null, -1, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "Average", 5, true);
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Level");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Measure 1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Measure 2");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Measure 3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Average");
            this.unitComponent = new BriraRa.Common.WinForms.Units.UnitComponent(this.components);
            this.gridLevelMeasurements = new BriraRa.Controls.Grid.Grid();
            this.calcManager = new Infragistics.Win.UltraWinCalcManager.UltraCalcManager(this.components);
            this.dataSourceLevelMeasurements = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.comboBoxMeasurementMethod = new System.Windows.Forms.ComboBox();
            this.labelMeasurementMethod = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridLevelMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceLevelMeasurements)).BeginInit();
            this.SuspendLayout();
            // 
            // unitComponent
            // 
            this.unitComponent.AutoDetectChanges = true;
            this.unitComponent.OnUnitChanged += new System.EventHandler(this.unitManager_OnUnitChanged);
            this.unitComponent.OnUnitChanging += new System.EventHandler(this.unitManager_OnUnitChanging);
            // 
            // gridLevelMeasurements
            // 
            resources.ApplyResources(this.gridLevelMeasurements, "gridLevelMeasurements");
            this.gridLevelMeasurements.CalcManager = this.calcManager;
            this.gridLevelMeasurements.DataSource = this.dataSourceLevelMeasurements;
            this.gridLevelMeasurements.DisplayLayout.Appearance = new Infragistics.Win.LinkedAppearance(802787198);
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            appearance25.BorderColor = System.Drawing.Color.Silver;
            appearance25.TextTrimming = Infragistics.Win.TextTrimming.Word;
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            resources.ApplyResources(appearance25, "appearance25");
            appearance25.ForceApplyResources = "FontData|";
            resources.ApplyResources(appearance28, "appearance28");
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            appearance28.ForceApplyResources = "FontData|";
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            appearance32.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            this.gridLevelMeasurements.DisplayLayout.Appearances.Add(appearance8);
            this.gridLevelMeasurements.DisplayLayout.Appearances.Add(appearance12);
            this.gridLevelMeasurements.DisplayLayout.Appearances.Add(appearance25);
            this.gridLevelMeasurements.DisplayLayout.Appearances.Add(appearance28);
            this.gridLevelMeasurements.DisplayLayout.Appearances.Add(appearance29);
            this.gridLevelMeasurements.DisplayLayout.Appearances.Add(appearance32);
            this.gridLevelMeasurements.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(appearance18, "appearance18");
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            appearance18.ForceApplyResources = "FontData|";
            ultraGridColumn7.CellAppearance = appearance18;
            resources.ApplyResources(ultraGridColumn7, "ultraGridColumn7");
            ultraGridColumn7.Header.VisiblePosition = 0;
            ultraGridColumn7.TabStop = false;
            ultraGridColumn7.Width = 34;
            ultraGridColumn7.ForceApplyResources = "";
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(appearance19, "appearance19");
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            appearance19.ForceApplyResources = "FontData|";
            ultraGridColumn8.CellAppearance = appearance19;
            ultraGridColumn8.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn8.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn8.Header.VisiblePosition = 1;
            ultraGridColumn8.TabStop = false;
            ultraGridColumn8.Width = 183;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(appearance20, "appearance20");
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            appearance20.ForceApplyResources = "FontData|";
            ultraGridColumn9.CellAppearance = appearance20;
            resources.ApplyResources(ultraGridColumn9, "ultraGridColumn9");
            ultraGridColumn9.Header.VisiblePosition = 2;
            ultraGridColumn9.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
            ultraGridColumn9.Width = 68;
            ultraGridColumn9.ForceApplyResources = "";
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(appearance21, "appearance21");
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            appearance21.ForceApplyResources = "FontData|";
            ultraGridColumn10.CellAppearance = appearance21;
            resources.ApplyResources(ultraGridColumn10, "ultraGridColumn10");
            ultraGridColumn10.Header.VisiblePosition = 3;
            ultraGridColumn10.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
            ultraGridColumn10.Width = 68;
            ultraGridColumn10.ForceApplyResources = "";
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(appearance22, "appearance22");
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            appearance22.ForceApplyResources = "FontData|";
            ultraGridColumn11.CellAppearance = appearance22;
            resources.ApplyResources(ultraGridColumn11, "ultraGridColumn11");
            ultraGridColumn11.Header.VisiblePosition = 4;
            ultraGridColumn11.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
            ultraGridColumn11.Width = 68;
            ultraGridColumn11.ForceApplyResources = "";
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(appearance23, "appearance23");
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            appearance23.ForceApplyResources = "FontData|";
            ultraGridColumn12.CellAppearance = appearance23;
            ultraGridColumn12.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            resources.ApplyResources(ultraGridColumn12, "ultraGridColumn12");
            ultraGridColumn12.Formula = "if( count([Measure 1] , [Measure 2] , [Measure 3]) > 0 , average([Measure 1] , [Measure 2] , [Measure 3]) ,\"\")";
            ultraGridColumn12.FormulaErrorValue = "";
            ultraGridColumn12.Header.VisiblePosition = 5;
            ultraGridColumn12.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
            ultraGridColumn12.TabStop = false;
            ultraGridColumn12.Width = 68;
            ultraGridColumn12.ForceApplyResources = "";
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12});
            ultraGridBand1.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            ultraGridBand1.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom;
            appearance24.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            ultraGridBand1.Override.SummaryFooterAppearance = appearance24;
            ultraGridBand1.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            ultraGridBand1.Override.SummaryValueAppearance = appearance26;
            summarySettings1.DisplayFormat = "unit";
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            summarySettings1.GroupBySummaryValueAppearance = appearance27;
            summarySettings2.DisplayFormat = "unit";
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            summarySettings2.GroupBySummaryValueAppearance = appearance30;
            summarySettings3.DisplayFormat = "unit";
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            summarySettings3.GroupBySummaryValueAppearance = appearance31;
            summarySettings4.DisplayFormat = "unit";
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            summarySettings4.GroupBySummaryValueAppearance = appearance33;
            ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1,
            summarySettings2,
            summarySettings3,
            summarySettings4});
            this.gridLevelMeasurements.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridLevelMeasurements.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridLevelMeasurements.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.gridLevelMeasurements.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.gridLevelMeasurements.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.gridLevelMeasurements.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.gridLevelMeasurements.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.gridLevelMeasurements.DisplayLayout.MaxColScrollRegions = 1;
            this.gridLevelMeasurements.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridLevelMeasurements.DisplayLayout.Override.ActiveCellAppearance = new Infragistics.Win.LinkedAppearance(802868740);
            this.gridLevelMeasurements.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.gridLevelMeasurements.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridLevelMeasurements.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridLevelMeasurements.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridLevelMeasurements.DisplayLayout.Override.CellAppearance = new Infragistics.Win.LinkedAppearance(802903107);
            this.gridLevelMeasurements.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridLevelMeasurements.DisplayLayout.Override.CellPadding = 0;
            this.gridLevelMeasurements.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridLevelMeasurements.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.gridLevelMeasurements.DisplayLayout.Override.RowAppearance = new Infragistics.Win.LinkedAppearance(802946850);
            this.gridLevelMeasurements.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridLevelMeasurements.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.gridLevelMeasurements.DisplayLayout.Override.TemplateAddRowAppearance = new Infragistics.Win.LinkedAppearance(802997300);
            this.gridLevelMeasurements.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridLevelMeasurements.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridLevelMeasurements.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.gridLevelMeasurements.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridLevelMeasurements.Name = "gridLevelMeasurements";
            this.gridLevelMeasurements.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.gridLevelMeasurements_BeforeRowUpdate);
            // 
            // calcManager
            // 
            this.calcManager.ContainingControl = this;
            // 
            // dataSourceLevelMeasurements
            // 
            this.dataSourceLevelMeasurements.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
            this.dataSourceLevelMeasurements.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn1.DataType = typeof(int);
            ultraDataColumn3.DataType = typeof(double);
            ultraDataColumn4.DataType = typeof(double);
            ultraDataColumn5.DataType = typeof(double);
            ultraDataColumn6.DataType = typeof(double);
            this.dataSourceLevelMeasurements.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6});
            this.dataSourceLevelMeasurements.Band.Key = "Level";
            // 
            // comboBoxMeasurementMethod
            // 
            resources.ApplyResources(this.comboBoxMeasurementMethod, "comboBoxMeasurementMethod");
            this.comboBoxMeasurementMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeasurementMethod.FormattingEnabled = true;
            this.comboBoxMeasurementMethod.Name = "comboBoxMeasurementMethod";
            this.comboBoxMeasurementMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeasurementMethod_SelectedIndexChanged);
            // 
            // labelMeasurementMethod
            // 
            resources.ApplyResources(this.labelMeasurementMethod, "labelMeasurementMethod");
            this.labelMeasurementMethod.Name = "labelMeasurementMethod";
            // 
            // WellLevelMeasurementsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMeasurementMethod);
            this.Controls.Add(this.comboBoxMeasurementMethod);
            this.Controls.Add(this.gridLevelMeasurements);
            this.Name = "WellLevelMeasurementsControl";
            this.Load += new System.EventHandler(this.StationSetupWellLevelMeasurementsPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridLevelMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceLevelMeasurements)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
