namespace BriraRa.BraveTia.Configurator
{
    partial class CustomNamesSetup
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomNamesSetup));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnInput = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnInput);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnCustomName = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnCustomName);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnCustomUnit = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnCustomUnit);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dcInput = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnInput);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dcCustomName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnCustomName);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dcCustomUnit = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnCustomUnit);
            this.gridCustomNames = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSourceNames = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceNames)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // gridCustomNames
            // 
            resources.ApplyResources(this.gridCustomNames, "gridCustomNames");
            this.gridCustomNames.DataSource = this.ultraDataSourceNames;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Appearance = appearance1;
            this.gridCustomNames.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            columnInput.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            columnInput.Header.VisiblePosition = 0;
            columnInput.Width = 167;
            columnCustomName.Header.VisiblePosition = 1;
            columnCustomName.Width = 195;
            columnCustomUnit.Header.VisiblePosition = 2;
            columnCustomUnit.Width = 158;
            ultraGridBand1.Columns.AddRange(new object[] {
            columnInput,
            columnCustomName,
            columnCustomUnit});
            this.gridCustomNames.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridCustomNames.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridCustomNames.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.gridCustomNames.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridCustomNames.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.gridCustomNames.DisplayLayout.MaxColScrollRegions = 1;
            this.gridCustomNames.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance6, "appearance6");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.gridCustomNames.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.gridCustomNames.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridCustomNames.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance7, "appearance7");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            appearance8.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Override.CellAppearance = appearance8;
            this.gridCustomNames.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.gridCustomNames.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance9, "appearance9");
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            appearance9.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            resources.ApplyResources(appearance10, "appearance10");
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            appearance10.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.gridCustomNames.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance11, "appearance11");
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            appearance11.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Override.RowAppearance = appearance11;
            this.gridCustomNames.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance12, "appearance12");
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            appearance12.ForceApplyResources = "FontData|";
            this.gridCustomNames.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.gridCustomNames.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.gridCustomNames.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridCustomNames.Name = "gridCustomNames";
            this.gridCustomNames.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridCustomNames_InitializeLayout);
            // 
            // ultraDataSourceNames
            // 
            this.ultraDataSourceNames.AllowAdd = false;
            this.ultraDataSourceNames.AllowDelete = false;
            this.ultraDataSourceNames.Band.Columns.AddRange(new object[] {
            dcInput,
            dcCustomName,
            dcCustomUnit});
            this.ultraDataSourceNames.RowEndEdit += new Infragistics.Win.UltraWinDataSource.RowEndEditEventHandler(this.CustomNamesSetup_KeyPress);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridCustomNames);
            this.Name = "CustomNamesSetup";
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.CustomNamesSetup_WizardNext);
            this.Load += new System.EventHandler(this.CustomNamesSetup_Load);
            this.Controls.SetChildIndex(this.gridCustomNames, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceNames)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid gridCustomNames;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceNames;
    }
}
