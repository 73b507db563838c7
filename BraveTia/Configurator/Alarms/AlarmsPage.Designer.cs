namespace BriraRa.BraveTia.Configurator.Alarms
{
   partial class AlarmsPage
   {
      /// <summary> 
      /// Variable del diseñador necesaria.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary> 
      /// Limpiar los recursos que se estén utilizando.
      /// </summary>
      /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            this.PreDisposing();
            if (components != null) components.Dispose();
         }
         base.Dispose (disposing);
      }

      #region Código generado por el Diseñador de componentes

      /// <summary> 
      /// Método necesario para admitir el Diseñador. No se puede modificar
      /// el contenido de este método con el editor de código.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmsPage));
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnActive = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnActive);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnDisplayName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnDisplayName);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnThresholds = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnThresholds);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnRelays = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnRelays);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnDelays = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnDelays);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnSlotIndex = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnSlotIndex);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnCritical = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnCritical);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnAlert = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnAlert);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnFastReading = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnFastReading);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnAcknowledge = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnAcknowledge);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnMileTec = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnMileTec);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnPredefined = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnPredefined);
          Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnStatus = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnStatus);
          Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance("CellCenterAlign", 91118219);
          Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance("CellRightAlign", 93551532);
          Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance("CellDefault", 93575860);
          Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance(keyRowAppearancePredefined, 93741188);
          Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnActive = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnActive);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnDisplayName = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnDisplayName);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnThresholds = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnThresholds);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnRelays = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnRelays);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnDelays = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnDelays);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnSlotIndex = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnSlotIndex);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnCritical = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnCritical, -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnAlert = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnAlert);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnFastReading = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnFastReading);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnAcknowledge = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnAcknowledge);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnMileTec = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnMileTec);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnPredefined = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnPredefined);
          Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnStatus = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnStatus);
          Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
          Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
          this.ultraDataSourceAlarms = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
          this.gridAlarms = new BriraRa.Controls.Grid.Grid();
          this.buttonAdd = new System.Windows.Forms.Button();
          this.buttonModify = new System.Windows.Forms.Button();
          this.buttonDelete = new System.Windows.Forms.Button();
          this.linkLabelAutomaticGenerator = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
          this.buttonDuplicate = new System.Windows.Forms.Button();
          this.labelAlarmsList = new System.Windows.Forms.Label();
          ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceAlarms)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.gridAlarms)).BeginInit();
          this.SuspendLayout();
          // 
          // Banner
          // 
          resources.ApplyResources(this.Banner, "Banner");
          // 
          // ultraDataSourceAlarms
          // 
          ultraDataColumnActive.DataType = typeof(bool);
          ultraDataColumnActive.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
          ultraDataColumnDisplayName.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnThresholds.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnRelays.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnDelays.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnSlotIndex.DataType = typeof(int);
          ultraDataColumnSlotIndex.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnCritical.DataType = typeof(System.Drawing.Bitmap);
          ultraDataColumnCritical.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnAlert.DataType = typeof(System.Drawing.Bitmap);
          ultraDataColumnAlert.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnFastReading.DataType = typeof(System.Drawing.Bitmap);
          ultraDataColumnFastReading.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnAcknowledge.DataType = typeof(System.Drawing.Bitmap);
          ultraDataColumnAcknowledge.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnMileTec.DataType = typeof(System.Drawing.Bitmap);
          ultraDataColumnMileTec.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnPredefined.DataType = typeof(System.Drawing.Bitmap);
          ultraDataColumnPredefined.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          ultraDataColumnStatus.DataType = typeof(System.Drawing.Bitmap);
          ultraDataColumnStatus.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
          this.ultraDataSourceAlarms.Band.Columns.AddRange(new object[] {
            ultraDataColumnActive,
            ultraDataColumnDisplayName,
            ultraDataColumnThresholds,
            ultraDataColumnRelays,
            ultraDataColumnDelays,
            ultraDataColumnSlotIndex,
            ultraDataColumnCritical,
            ultraDataColumnAlert,
            ultraDataColumnFastReading,
            ultraDataColumnAcknowledge,
            ultraDataColumnMileTec,
            ultraDataColumnPredefined,
            ultraDataColumnStatus});
          this.ultraDataSourceAlarms.CellDataRequested += new Infragistics.Win.UltraWinDataSource.CellDataRequestedEventHandler(this.ultraDataSourceAlarms_CellDataRequested);
          // 
          // gridAlarms
          // 
          resources.ApplyResources(this.gridAlarms, "gridAlarms");
          this.gridAlarms.DataSource = this.ultraDataSourceAlarms;
          appearance20.ImageHAlign = Infragistics.Win.HAlign.Center;
          resources.ApplyResources(appearance20, "appearance20");
          resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
          appearance20.ForceApplyResources = "FontData|";
          appearance13.ImageHAlign = Infragistics.Win.HAlign.Right;
          resources.ApplyResources(appearance13, "appearance13");
          resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
          appearance13.ForceApplyResources = "FontData|";
          resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
          resources.ApplyResources(appearance15, "appearance15");
          appearance15.ForceApplyResources = "FontData|";
          appearance17.ForeColor = System.Drawing.Color.Silver;
          resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
          resources.ApplyResources(appearance17, "appearance17");
          appearance17.ForceApplyResources = "FontData|";
          this.gridAlarms.DisplayLayout.Appearances.Add(appearance20);
          this.gridAlarms.DisplayLayout.Appearances.Add(appearance13);
          this.gridAlarms.DisplayLayout.Appearances.Add(appearance15);
          this.gridAlarms.DisplayLayout.Appearances.Add(appearance17);
          this.gridAlarms.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
          ultraGridColumnActive.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnActive.Header.CheckBoxAlignment = Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment.Center;
          ultraGridColumnActive.Header.CheckBoxSynchronization = Infragistics.Win.UltraWinGrid.HeaderCheckBoxSynchronization.None;
          ultraGridColumnActive.Header.CheckBoxVisibility = Infragistics.Win.UltraWinGrid.HeaderCheckBoxVisibility.WhenUsingCheckEditor;
          ultraGridColumnActive.Header.VisiblePosition = 2;
          ultraGridColumnActive.MaxWidth = 24;
          ultraGridColumnActive.MinWidth = 24;
          ultraGridColumnActive.Width = 24;
          ultraGridColumnDisplayName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnDisplayName.CellAppearance = new Infragistics.Win.LinkedAppearance(93575860);
          ultraGridColumnDisplayName.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnDisplayName.Header.VisiblePosition = 5;
          ultraGridColumnDisplayName.MinWidth = 40;
          ultraGridColumnDisplayName.TabStop = false;
          ultraGridColumnDisplayName.Width = 124;
          ultraGridColumnThresholds.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnThresholds.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnThresholds.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnThresholds.Header.VisiblePosition = 6;
          ultraGridColumnThresholds.MaxWidth = 200;
          ultraGridColumnThresholds.MinWidth = 40;
          ultraGridColumnThresholds.TabStop = false;
          ultraGridColumnThresholds.Width = 92;
          ultraGridColumnRelays.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnRelays.CellAppearance = new Infragistics.Win.LinkedAppearance(93575860);
          ultraGridColumnRelays.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnRelays.Header.VisiblePosition = 11;
          ultraGridColumnRelays.MaxWidth = 80;
          ultraGridColumnRelays.MinWidth = 40;
          ultraGridColumnRelays.TabStop = false;
          ultraGridColumnRelays.Width = 59;
          ultraGridColumnDelays.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnDelays.CellAppearance = new Infragistics.Win.LinkedAppearance(93575860);
          ultraGridColumnDelays.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnDelays.Header.VisiblePosition = 12;
          ultraGridColumnDelays.MaxWidth = 200;
          ultraGridColumnDelays.MinWidth = 40;
          ultraGridColumnDelays.TabStop = false;
          ultraGridColumnDelays.Width = 61;
          ultraGridColumnSlotIndex.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnSlotIndex.CellAppearance = new Infragistics.Win.LinkedAppearance(93551532);
          ultraGridColumnSlotIndex.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnSlotIndex.Header.VisiblePosition = 0;
          ultraGridColumnSlotIndex.MaxWidth = 50;
          ultraGridColumnSlotIndex.MinWidth = 40;
          ultraGridColumnSlotIndex.TabStop = false;
          ultraGridColumnSlotIndex.Width = 40;
          ultraGridColumnCritical.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnCritical.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnCritical.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnCritical.Header.VisiblePosition = 3;
          ultraGridColumnCritical.MaxWidth = 24;
          ultraGridColumnCritical.MinWidth = 24;
          ultraGridColumnCritical.TabStop = false;
          ultraGridColumnCritical.Width = 24;
          ultraGridColumnAlert.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnAlert.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnAlert.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnAlert.Header.VisiblePosition = 7;
          ultraGridColumnAlert.MaxWidth = 24;
          ultraGridColumnAlert.MinWidth = 24;
          ultraGridColumnAlert.TabStop = false;
          ultraGridColumnAlert.Width = 24;
          ultraGridColumnFastReading.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnFastReading.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnFastReading.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnFastReading.Header.VisiblePosition = 9;
          ultraGridColumnFastReading.MaxWidth = 24;
          ultraGridColumnFastReading.MinWidth = 24;
          ultraGridColumnFastReading.TabStop = false;
          ultraGridColumnFastReading.Width = 24;
          ultraGridColumnAcknowledge.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnAcknowledge.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnAcknowledge.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnAcknowledge.Header.VisiblePosition = 8;
          ultraGridColumnAcknowledge.MaxWidth = 24;
          ultraGridColumnAcknowledge.MinWidth = 24;
          ultraGridColumnAcknowledge.TabStop = false;
          ultraGridColumnAcknowledge.Width = 24;
          ultraGridColumnMileTec.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnMileTec.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnMileTec.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnMileTec.Header.VisiblePosition = 10;
          ultraGridColumnMileTec.MaxWidth = 24;
          ultraGridColumnMileTec.MinWidth = 24;
          ultraGridColumnMileTec.TabStop = false;
          ultraGridColumnMileTec.Width = 24;
          ultraGridColumnPredefined.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnPredefined.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnPredefined.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnPredefined.Header.VisiblePosition = 4;
          ultraGridColumnPredefined.MaxWidth = 24;
          ultraGridColumnPredefined.MinWidth = 24;
          ultraGridColumnPredefined.TabStop = false;
          ultraGridColumnPredefined.Width = 24;
          ultraGridColumnStatus.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
          ultraGridColumnStatus.CellAppearance = new Infragistics.Win.LinkedAppearance(91118219);
          ultraGridColumnStatus.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
          ultraGridColumnStatus.Header.VisiblePosition = 1;
          ultraGridColumnStatus.MaxWidth = 24;
          ultraGridColumnStatus.MinWidth = 24;
          ultraGridColumnStatus.TabStop = false;
          ultraGridColumnStatus.Width = 24;
          ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumnActive,
            ultraGridColumnDisplayName,
            ultraGridColumnThresholds,
            ultraGridColumnRelays,
            ultraGridColumnDelays,
            ultraGridColumnSlotIndex,
            ultraGridColumnCritical,
            ultraGridColumnAlert,
            ultraGridColumnFastReading,
            ultraGridColumnAcknowledge,
            ultraGridColumnMileTec,
            ultraGridColumnPredefined,
            ultraGridColumnStatus});
          ultraGridBand1.LevelCount = 2;
          this.gridAlarms.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
          this.gridAlarms.DisplayLayout.MaxColScrollRegions = 1;
          this.gridAlarms.DisplayLayout.MaxRowScrollRegions = 1;
          this.gridAlarms.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
          this.gridAlarms.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
          this.gridAlarms.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
          appearance76.BorderColor = System.Drawing.SystemColors.Control;
          resources.ApplyResources(appearance76.FontData, "appearance76.FontData");
          resources.ApplyResources(appearance76, "appearance76");
          appearance76.ForceApplyResources = "FontData|";
          this.gridAlarms.DisplayLayout.Override.CellAppearance = appearance76;
          this.gridAlarms.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
          appearance77.BorderColor = System.Drawing.SystemColors.Control;
          resources.ApplyResources(appearance77.FontData, "appearance77.FontData");
          resources.ApplyResources(appearance77, "appearance77");
          appearance77.ForceApplyResources = "FontData|";
          this.gridAlarms.DisplayLayout.Override.RowAppearance = appearance77;
          this.gridAlarms.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
          this.gridAlarms.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
          this.gridAlarms.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
          this.gridAlarms.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
          this.gridAlarms.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
          this.gridAlarms.Name = "gridAlarms";
          this.gridAlarms.TabNavigationNextCellInEditMode = true;
          this.gridAlarms.ToggleEditionModeWithF2 = true;
          this.gridAlarms.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridAlarms_InitializeRow);
          this.gridAlarms.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridAlarms_CellChange);
          this.gridAlarms.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridAlarms_AfterSelectChange);
          this.gridAlarms.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.gridAlarms_BeforeCellActivate);
          this.gridAlarms.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.gridAlarms_BeforeCellUpdate);
          this.gridAlarms.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.gridAlarms_DoubleClickRow);
          this.gridAlarms.AfterHeaderCheckStateChanged += new Infragistics.Win.UltraWinGrid.AfterHeaderCheckStateChangedEventHandler(this.gridAlarms_AfterHeaderCheckStateChanged);
          this.gridAlarms.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.gridAlarms_MouseEnterElement);
          this.gridAlarms.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridAlarms_KeyDown);
          this.gridAlarms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridAlarms_KeyPress);
          // 
          // buttonAdd
          // 
          resources.ApplyResources(this.buttonAdd, "buttonAdd");
          this.buttonAdd.Name = "buttonAdd";
          this.buttonAdd.UseVisualStyleBackColor = true;
          this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
          // 
          // buttonModify
          // 
          resources.ApplyResources(this.buttonModify, "buttonModify");
          this.buttonModify.Name = "buttonModify";
          this.buttonModify.UseVisualStyleBackColor = true;
          this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
          // 
          // buttonDelete
          // 
          resources.ApplyResources(this.buttonDelete, "buttonDelete");
          this.buttonDelete.Name = "buttonDelete";
          this.buttonDelete.UseVisualStyleBackColor = true;
          this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
          // 
          // linkLabelAutomaticGenerator
          // 
          resources.ApplyResources(this.linkLabelAutomaticGenerator, "linkLabelAutomaticGenerator");
          this.linkLabelAutomaticGenerator.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
          this.linkLabelAutomaticGenerator.Name = "linkLabelAutomaticGenerator";
          this.linkLabelAutomaticGenerator.TabStop = true;
          this.linkLabelAutomaticGenerator.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAutomaticGenerator_LinkClicked);
          // 
          // buttonDuplicate
          // 
          resources.ApplyResources(this.buttonDuplicate, "buttonDuplicate");
          this.buttonDuplicate.Name = "buttonDuplicate";
          this.buttonDuplicate.UseVisualStyleBackColor = true;
          this.buttonDuplicate.Click += new System.EventHandler(this.buttonDuplicate_Click);
          // 
          // labelAlarmsList
          // 
          resources.ApplyResources(this.labelAlarmsList, "labelAlarmsList");
          this.labelAlarmsList.Name = "labelAlarmsList";
          // 
          // AlarmsPage
          // 
          this.Controls.Add(this.labelAlarmsList);
          this.Controls.Add(this.buttonDuplicate);
          this.Controls.Add(this.linkLabelAutomaticGenerator);
          this.Controls.Add(this.buttonDelete);
          this.Controls.Add(this.buttonModify);
          this.Controls.Add(this.buttonAdd);
          this.Controls.Add(this.gridAlarms);
          this.Name = "AlarmsPage";
          resources.ApplyResources(this, "$this");
          this.PreActivate += new System.ComponentModel.CancelEventHandler(this.Alarms_PreActivate);
          this.SetActive += new System.ComponentModel.CancelEventHandler(this.Alarms_SetActive);
          this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.AlarmsPage_WizardBack);
          this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.Alarms_WizardNext);
          this.Load += new System.EventHandler(this.AlarmsPage_Load);
          this.Controls.SetChildIndex(this.Banner, 0);
          this.Controls.SetChildIndex(this.gridAlarms, 0);
          this.Controls.SetChildIndex(this.buttonAdd, 0);
          this.Controls.SetChildIndex(this.buttonModify, 0);
          this.Controls.SetChildIndex(this.buttonDelete, 0);
          this.Controls.SetChildIndex(this.linkLabelAutomaticGenerator, 0);
          this.Controls.SetChildIndex(this.buttonDuplicate, 0);
          this.Controls.SetChildIndex(this.labelAlarmsList, 0);
          ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceAlarms)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.gridAlarms)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

      }

      #endregion
      private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceAlarms;
      private BriraRa.Controls.Grid.Grid gridAlarms;
      private System.Windows.Forms.Button buttonAdd;
      private System.Windows.Forms.Button buttonModify;
      private System.Windows.Forms.Button buttonDelete;
      private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelAutomaticGenerator;
      private System.Windows.Forms.Button buttonDuplicate;
      private System.Windows.Forms.Label labelAlarmsList;


   }
}
