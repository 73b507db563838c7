#pragma warning disable 1591

namespace BriraRa.Controls.Station
{
    partial class WellVolumesControl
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnId = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnLevelName);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnLevel = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Level");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnVolume = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Volume");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellVolumesControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance("Main", 802787198);
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance("ActiveCell", 802868740);
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance("Cell", 802903107);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance("Header", 802937365);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance("Row", 802946850);
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance("TemplateAddRow", 802997300);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnId = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnLevelName, -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnLevel = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Level");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnVolume = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Volume");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings("VolumeSummary", Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, "Volume", 2, true, "Band 0", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.unitComponent = new BriraRa.Common.WinForms.Units.UnitComponent(this.components);
            this.dataSourceVolumes = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.gridVolumes = new BriraRa.Controls.Grid.Grid();
            this.linksGroupConvertToVolumes = new BriraRa.Controls.Navigation.LinksGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize) (this.dataSourceVolumes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.gridVolumes)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // unitComponent
            // 
            this.unitComponent.AutoDetectChanges = true;
            this.unitComponent.OnUnitChanged += new System.EventHandler(this.unitManager_OnUnitChanged);
            this.unitComponent.OnUnitChanging += new System.EventHandler(this.unitManager_OnUnitChanging);
            // 
            // dataSourceVolumes
            // 
            this.dataSourceVolumes.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
            this.dataSourceVolumes.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumnId.DataType = typeof(int);
            ultraDataColumnVolume.DataType = typeof(double);
            this.dataSourceVolumes.Band.Columns.AddRange(new object[] {
            ultraDataColumnId,
            ultraDataColumnLevel,
            ultraDataColumnVolume});
            // 
            // gridVolumes
            // 
            resources.ApplyResources(this.gridVolumes, "gridVolumes");
            this.gridVolumes.DataSource = this.dataSourceVolumes;
            this.gridVolumes.DisplayLayout.Appearance = new Infragistics.Win.LinkedAppearance(802787198);
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            resources.ApplyResources(appearance11, "appearance11");
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            appearance11.ForceApplyResources = "FontData|";
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            appearance26.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.gridVolumes.DisplayLayout.Appearances.Add(appearance1);
            this.gridVolumes.DisplayLayout.Appearances.Add(appearance6);
            this.gridVolumes.DisplayLayout.Appearances.Add(appearance8);
            this.gridVolumes.DisplayLayout.Appearances.Add(appearance11);
            this.gridVolumes.DisplayLayout.Appearances.Add(appearance12);
            this.gridVolumes.DisplayLayout.Appearances.Add(appearance26);
            this.gridVolumes.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            ultraGridColumnId.CellAppearance = appearance2;
            ultraGridColumnId.Header.VisiblePosition = 0;
            ultraGridColumnId.Width = 67;
            ultraGridColumnLevel.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumnLevel.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            ultraGridColumnLevel.CellAppearance = appearance3;
            ultraGridColumnLevel.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumnLevel.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(ultraGridColumnLevel.Header, "ultraGridColumn2.Header");
            ultraGridColumnLevel.Header.VisiblePosition = 1;
            ultraGridColumnLevel.TabStop = false;
            ultraGridColumnLevel.Width = 343;
            ultraGridColumnLevel.ForceApplyResources = "Header";
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            ultraGridColumnVolume.CellAppearance = appearance4;
            resources.ApplyResources(ultraGridColumnVolume, "ultraGridColumn3");
            ultraGridColumnVolume.Header.VisiblePosition = 2;
            ultraGridColumnVolume.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Null;
            ultraGridColumnVolume.Width = 71;
            ultraGridColumnVolume.ForceApplyResources = "";
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumnId,
            ultraGridColumnLevel,
            ultraGridColumnVolume});
            ultraGridBand1.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            ultraGridBand1.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            ultraGridBand1.Override.SummaryFooterAppearance = appearance7;
            ultraGridBand1.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            ultraGridBand1.Override.SummaryValueAppearance = appearance9;
            resources.ApplyResources(appearance10, "appearance10");
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            appearance10.ForceApplyResources = "FontData|";
            summarySettings1.Appearance = appearance10;
            summarySettings1.DisplayFormat = "unit";
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            summarySettings1.GroupBySummaryValueAppearance = appearance13;
            ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1});
            this.gridVolumes.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridVolumes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridVolumes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.gridVolumes.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.gridVolumes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.gridVolumes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.gridVolumes.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.gridVolumes.DisplayLayout.MaxColScrollRegions = 1;
            this.gridVolumes.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridVolumes.DisplayLayout.Override.ActiveCellAppearance = new Infragistics.Win.LinkedAppearance(802868740);
            this.gridVolumes.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.gridVolumes.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridVolumes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridVolumes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridVolumes.DisplayLayout.Override.CellAppearance = new Infragistics.Win.LinkedAppearance(802903107);
            this.gridVolumes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridVolumes.DisplayLayout.Override.CellPadding = 0;
            this.gridVolumes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridVolumes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsVista;
            this.gridVolumes.DisplayLayout.Override.RowAppearance = new Infragistics.Win.LinkedAppearance(802946850);
            this.gridVolumes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridVolumes.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.gridVolumes.DisplayLayout.Override.TemplateAddRowAppearance = new Infragistics.Win.LinkedAppearance(802997300);
            this.gridVolumes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.gridVolumes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridVolumes.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            this.gridVolumes.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridVolumes.Name = "gridVolumes";
            this.gridVolumes.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.gridVolumes_AfterRowUpdate);
            // 
            // linksGroupConvertToVolumes
            // 
            resources.ApplyResources(this.linksGroupConvertToVolumes, "linksGroupConvertToVolumes");
            appearance5.AlphaLevel = ((short)(1));
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "|FontData";
            this.linksGroupConvertToVolumes.HoverAppearance = appearance5;
            this.linksGroupConvertToVolumes.Image = global::BriraRa.BraveTia.Configurator.TelveTiaResources.Crayon_64;
            this.linksGroupConvertToVolumes.ImageSize = new System.Drawing.Size(48, 48);
            this.linksGroupConvertToVolumes.Name = "linksGroupConvertToVolumes";
            this.linksGroupConvertToVolumes.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.linksGroupConvertToVolumes.MainLinkClicked += new System.EventHandler(this.linksGroupConvertToVolumes_MainLinkClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.linksGroupConvertToVolumes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridVolumes, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // WellVolumesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "WellVolumesControl";
            this.Load += new System.EventHandler(this.StationSetupVolumesPanel_Load);
            ((System.ComponentModel.ISupportInitialize) (this.dataSourceVolumes)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.gridVolumes)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private Infragistics.Win.UltraWinDataSource.UltraDataSource dataSourceVolumes;
        private BriraRa.Controls.Grid.Grid gridVolumes;
        private BriraRa.Common.WinForms.Units.UnitComponent unitComponent;
        private Navigation.LinksGroup linksGroupConvertToVolumes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}

#pragma warning restore 1591
