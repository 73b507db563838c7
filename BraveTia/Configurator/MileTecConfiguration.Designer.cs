namespace BriraRa.BraveTia.Configurator
{
    partial class MileTecConfiguration
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MileTecConfiguration));
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance("Italic", 355649313);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ConfigurationFileMermaid", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn fromWhat = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FromWhat");
            Infragistics.Win.UltraWinGrid.UltraGridColumn serialNumber = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SerialNumber");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn productId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn product = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Product", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn productName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn location = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Location");
            Infragistics.Win.UltraWinGrid.UltraGridColumn city = new Infragistics.Win.UltraWinGrid.UltraGridColumn("City");
            Infragistics.Win.UltraWinGrid.UltraGridColumn project = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Project");
            Infragistics.Win.UltraWinGrid.UltraGridColumn displayProject = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayProject");
            Infragistics.Win.UltraWinGrid.UltraGridColumn currentConfigFromServer = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CurrentConfigFromServer");
            Infragistics.Win.UltraWinGrid.UltraGridColumn multipleProjects = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MultipleProjects");
            Infragistics.Win.UltraWinGrid.UltraGridColumn newConfigAvailable = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NewConfigAvailable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn modificationTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ModificationTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn localModificationTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LocalModificationTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn uRL = new Infragistics.Win.UltraWinGrid.UltraGridColumn("URL");
            Infragistics.Win.UltraWinGrid.UltraGridColumn fileName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FileName");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.configurationModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridListFileConfiguration = new BriraRa.Controls.Grid.Grid();
            this.labelStatus = new System.Windows.Forms.Label();
            this.backgroundWorkerLoadConfig = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerDownloadFile = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.configurationModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridListFileConfiguration)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // configurationModelBindingSource
            // 
            this.configurationModelBindingSource.DataSource = typeof(BriraRa.MileTec.Client.Models.ConfigurationFileMermaid);
            // 
            // gridListFileConfiguration
            // 
            resources.ApplyResources(this.gridListFileConfiguration, "gridListFileConfiguration");
            this.gridListFileConfiguration.DataSource = this.configurationModelBindingSource;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.Appearance = appearance13;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.Appearances.Add(appearance1);
            this.gridListFileConfiguration.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            fromWhat.Header.VisiblePosition = 15;
            fromWhat.Width = 156;
            serialNumber.Header.VisiblePosition = 0;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            serialNumber.CellAppearance = appearance2;
            resources.ApplyResources(serialNumber, "ultraGridColumn18");
            serialNumber.Width = 84;
            serialNumber.ForceApplyResources = "";
            productId.Header.VisiblePosition = 1;
            productId.Hidden = true;
            productId.Width = 52;
            product.Header.VisiblePosition = 3;
            product.Width = 116;
            productName.Header.VisiblePosition = 2;
            productName.Hidden = true;
            productName.Width = 101;
            location.Header.VisiblePosition = 4;
            location.Width = 190;
            city.Header.VisiblePosition = 5;
            city.Hidden = true;
            city.Width = 102;
            project.Header.VisiblePosition = 6;
            project.Hidden = true;
            project.Width = 125;
            currentConfigFromServer.Header.VisiblePosition = 10;
            currentConfigFromServer.Hidden = true;
            currentConfigFromServer.Width = 109;
            multipleProjects.Header.VisiblePosition = 8;
            multipleProjects.Hidden = true;
            multipleProjects.Width = 98;
            newConfigAvailable.Header.VisiblePosition = 12;
            newConfigAvailable.Hidden = true;
            newConfigAvailable.Width = 140;
            modificationTime.Header.VisiblePosition = 11;
            modificationTime.Hidden = true;
            modificationTime.Width = 94;
            resources.ApplyResources(localModificationTime, "ultraGridColumn28");
            localModificationTime.Header.VisiblePosition = 13;
            localModificationTime.Width = 143;
            localModificationTime.ForceApplyResources = "";
            uRL.Header.VisiblePosition = 9;
            uRL.Hidden = true;
            uRL.Width = 95;
            fileName.Header.VisiblePosition = 14;
            fileName.Hidden = true;
            fileName.Width = 179;
            displayProject.Header.VisiblePosition = 7;
            displayProject.Width = 98;
            ultraGridBand1.Columns.AddRange(new object[] {
            displayProject,
            serialNumber,
            productId,
            productName,
            location,
            city,
            project,
            currentConfigFromServer,
            multipleProjects,
            newConfigAvailable,
            modificationTime,
            localModificationTime,
            fromWhat,
            uRL,
            fileName,
            product});
            ultraGridBand1.GroupHeadersVisible = false;
            this.gridListFileConfiguration.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridListFileConfiguration.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.SolidAutoErase;
            this.gridListFileConfiguration.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.gridListFileConfiguration.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.SolidAutoErase;
            this.gridListFileConfiguration.DisplayLayout.GroupByBox.Hidden = true;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.gridListFileConfiguration.DisplayLayout.MaxColScrollRegions = 1;
            this.gridListFileConfiguration.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridListFileConfiguration.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridListFileConfiguration.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridListFileConfiguration.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.Override.CellAppearance = appearance20;
            this.gridListFileConfiguration.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridListFileConfiguration.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            resources.ApplyResources(appearance22, "appearance22");
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            appearance22.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.gridListFileConfiguration.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.gridListFileConfiguration.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.Override.RowAppearance = appearance23;
            this.gridListFileConfiguration.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridListFileConfiguration.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridListFileConfiguration.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            this.gridListFileConfiguration.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.gridListFileConfiguration.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridListFileConfiguration.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridListFileConfiguration.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.gridListFileConfiguration.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.gridListFileConfiguration.Name = "gridListFileConfiguration";
            this.gridListFileConfiguration.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridListFileConfiguration_InitializeRow);
            this.gridListFileConfiguration.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridListFileConfiguration_AfterSelectChange);
            this.gridListFileConfiguration.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.gridListFileConfiguration_DoubleClickRow);
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.SystemColors.Info;
            this.labelStatus.ForeColor = System.Drawing.SystemColors.InfoText;
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // backgroundWorkerLoadConfig
            // 
            this.backgroundWorkerLoadConfig.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLoadConfig_DoWork);
            this.backgroundWorkerLoadConfig.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLoadConfig_RunWorkerCompleted);
            // 
            // backgroundWorkerDownloadFile
            // 
            this.backgroundWorkerDownloadFile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDownloadFile_DoWork);
            this.backgroundWorkerDownloadFile.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDownloadFile_RunWorkerCompleted);
            // 
            // MileTecConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.gridListFileConfiguration);
            this.Name = "MileTecConfiguration";
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.MileTecConfiguration_PreActivate);
            this.PreChangePage += new System.EventHandler<Wizard.UI.WizardPreChangePageArgs>(this.MileTecConfiguration_PreChangePage);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.MileTecConfiguration_SetActive);
            this.Load += new System.EventHandler(this.MileTecConfiguration_Load);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.gridListFileConfiguration, 0);
            this.Controls.SetChildIndex(this.labelStatus, 0);
            ((System.ComponentModel.ISupportInitialize)(this.configurationModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridListFileConfiguration)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BriraRa.Controls.Grid.Grid gridListFileConfiguration;
        private System.Windows.Forms.BindingSource configurationModelBindingSource;
        private System.Windows.Forms.Label labelStatus;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLoadConfig;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDownloadFile;

    }
}
