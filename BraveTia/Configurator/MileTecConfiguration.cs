/*
 * Wizard page that lists the configuration files the wizard model reports, lets the user pick one,
 * downloads it to a temporary file and passes it to the supplied open function. Activating the
 * page starts backgroundWorkerLoadConfig, and its result becomes the grid's data source.
 * Double-clicking a row or pressing Next starts backgroundWorkerDownloadFile instead of leaving
 * the page. When the download completes and the open function returns true, the model's
 * ShowDownloadConfiguration is cleared and Next is pressed again, which this time passes through
 * PreChangePage. Wizard buttons are recomputed after each selection change and worker completion,
 * and are all disabled while either worker is busy.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using BriraRa.Common.Commands;
using BriraRa.BraveTia.Models;
using BriraRa.MileTec.Client.Models;
using BriraRa.Project.Products;
using Wizard.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace BriraRa.BraveTia.Configurator
{
    using static BriraRa.Common.Context.FormAppBase;

    public partial class MileTecConfiguration : InternalWizardPage
    {
        /// <summary>
        /// Keys used to look up the grid columns built in InitializeComponent; each must match a
        /// column key on the designer's band or the lookup in PostInit does not find the column.
        /// </summary>
        private const string keyColumnSerialNumber = "SerialNumber";
        private const string keyColumnProduct = "Product";
        private const string keyColumnProductName = "ProductName";
        private const string keyColumnCity = "City";
        private const string keyColumnLocalModificationTime = "LocalModificationTime";
        private const string keyColumnLocation = "Location";
        private const string keyColumnDisplayProject = "DisplayProject";
        private const string keyColumnURL = "URL";
        private const string keyColumnCurrentConfigFromServer = "CurrentConfigFromServer";
        private const string keyColumnNewConfigAvailable = "NewConfigAvailable";
        private const string keyColumnFileName = "FileName";
        private const string keyColumnFromWhat = "FromWhat";
        /// <summary>
        /// Key of the named appearance that InitializeComponent adds to the layout's Appearances
        /// collection; InitializeRow reuses it for rows whose file has several projects.
        /// </summary>
        private const string keyItalicAppearance = "Italic";

        private readonly IWizardConfigurationModel model;
        /// <summary>
        /// Called with the path of the downloaded file; a true result means the file was opened and
        /// the wizard may move on.
        /// </summary>
        private readonly Func<string, bool> openConfigurationFile;

        private UltraGridColumn columnSerialNumber;
        private UltraGridColumn columnProduct;
        private UltraGridColumn columnProductName;
        private UltraGridColumn columnCity;
        private UltraGridColumn columnLocalModificationTime;
        private UltraGridColumn columnLocation;
        private UltraGridColumn columnDisplayProject;
        private UltraGridColumn columnURL;
        private UltraGridColumn columnCurrentConfigFromServer;
        private UltraGridColumn columnNewConfigAvailable;
        private UltraGridColumn columnFileName;
        private UltraGridColumn columnFromWhat;

        /// <summary>
        /// Columns that are hidden in the designer when PostInit runs; after that, their visibility
        /// follows the Technician command group instead of the designer setting.
        /// </summary>
        private List<UltraGridColumn> technicianColumns;

        /// <summary>
        /// Create the MileTec configurations list page.
        /// </summary>
        /// <param name="model">Wizard configuration singleton.</param>
        /// <param name="openConfigurationFile">Function for opening a configuration file.</param>
        public MileTecConfiguration(IWizardConfigurationModel model, Func<string, bool> openConfigurationFile)
        {
            // InitializeComponent must run first because PostInit reads the band's columns, which
            // exist only once the designer code has built them.
            InitializeComponent();
            this.model = model;
            this.openConfigurationFile = openConfigurationFile;

            PostInit();
        }

        /// <summary>
        /// Builds the download path inside a folder named after Application.CompanyName under the
        /// user's temp directory, creating the folder if needed, and rejects names that would land
        /// outside it.
        /// </summary>
        private static string GetDownloadTargetFileName(ConfigurationFileMermaid file)
        {
            string tempFolder = Path.Combine(Path.GetTempPath(), Application.CompanyName);
            Directory.CreateDirectory(tempFolder);

            // baseFolder always ends with exactly one separator, so the prefix test below cannot
            // match a sibling folder: for a temp folder "C:\Tmp\Co" it is "C:\Tmp\Co\", and a
            // sibling path "C:\Tmp\Co2\x" fails StartsWith.
            string baseFolder = Path.GetFullPath(tempFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string targetFileName = Path.GetFullPath(Path.Combine(baseFolder, file.FileName));
            // Example: FileName "a.cfg" gives "C:\Tmp\Co\a.cfg" and passes. "..\a.cfg" resolves to
            // "C:\Tmp\a.cfg", and a rooted name replaces the base in Path.Combine, so both fail
            // the prefix test. A name that resolves to the folder itself is also rejected. The
            // exception is thrown inside the download worker, so it reaches the completion handler
            // as e.Error.
            if (!targetFileName.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) || targetFileName.Length == baseFolder.Length)
            {
                throw new ArgumentException("Invalid configuration file name.", "file");
            }
            return targetFileName;
        }

        private bool HasSelection
        {
            get
            {
                return gridListFileConfiguration.Selected.Rows.Count > 0;
            }
        }
        private void InitializeColumnsCaptions()
        {
            columnSerialNumber.Header.Caption = TelveTiaResources.CaptionSerialNumber;
            columnProduct.Header.Caption = TelveTiaResources.CaptionProduct;
            columnProductName.Header.Caption = TelveTiaResources.CaptionProduct;
            columnCity.Header.Caption = TelveTiaResources.CaptionCity;
            columnLocation.Header.Caption = TelveTiaResources.CaptionLocation;
            columnLocalModificationTime.Header.Caption = TelveTiaResources.CaptionLastModificationTime;
            columnDisplayProject.Header.Caption = TelveTiaResources.CaptionProject;
            columnURL.Header.Caption = TelveTiaResources.CaptionURL;
            columnCurrentConfigFromServer.Header.Caption = TelveTiaResources.CaptionCurrentConfig;
            columnNewConfigAvailable.Header.Caption = TelveTiaResources.CaptionNewConfigAvaillable;
            columnFileName.Header.Caption = TelveTiaResources.CaptionFileName;
            columnFromWhat.Header.Caption = TelveTiaResources.CaptionCurrentConfig;
        }


        private bool IsDownloadingData
        {
            get
            {
                return backgroundWorkerDownloadFile.IsBusy;
            }
        }
        /// <summary>
        /// Becomes true once a downloaded file has been opened, because the download completion
        /// handler clears ShowDownloadConfiguration at that point.
        /// </summary>
        private bool IsFileOpened
        {
            get
            {
                return !this.model.ShowDownloadConfiguration;
            }
        }
        private bool IsLoadingData
        {
            get
            {
                return backgroundWorkerLoadConfig.IsBusy;
            }
        }

        private void FixMissingProductIds(List<ConfigurationFileMermaid> configurations)
        {
            foreach (var config in configurations)
            {
            }
        }
        private void PostInit()
        {
            // Find columns
            var columns = gridListFileConfiguration.DisplayLayout.Bands[0].Columns;
            columnSerialNumber = columns[keyColumnSerialNumber];
            columnProduct = columns[keyColumnProduct];
            columnProductName = columns[keyColumnProductName];
            columnCity = columns[keyColumnCity];
            columnLocalModificationTime = columns[keyColumnLocalModificationTime];
            columnLocation = columns[keyColumnLocation];
            columnDisplayProject = columns[keyColumnDisplayProject];
            columnURL = columns[keyColumnURL];
            columnCurrentConfigFromServer = columns[keyColumnCurrentConfigFromServer];
            columnNewConfigAvailable = columns[keyColumnNewConfigAvailable];
            columnFileName = columns[keyColumnFileName];
            columnFromWhat = columns[keyColumnFromWhat];

            // Find technician columns
            this.technicianColumns = new List<UltraGridColumn>();
            foreach (UltraGridColumn column in columns)
            {
                if (column.Hidden)
                {
                    this.technicianColumns.Add(column);
                }
            }
        }
        /// <summary>
        /// Returns the bound object of the first selected row, or null when nothing is selected or
        /// the row is not a ConfigurationFileMermaid; the designer sets single row selection, so
        /// the first row is the selection.
        /// </summary>
        private ConfigurationFileMermaid SelectedFile
        {
            get
            {
                var selectedRows = gridListFileConfiguration.Selected.Rows;
                if (selectedRows.Count > 0)
                {
                    return selectedRows[0].ListObject as ConfigurationFileMermaid;
                }
                return null;
            }
        }
        /// <summary>
        /// Shared by double-click and Next; the busy check keeps RunWorkerAsync from being called
        /// on a worker that is still running, which BackgroundWorker rejects with an exception.
        /// </summary>
        private void StartFileDownload()
        {
            this.ParentForm.UseWaitCursor = true;

            var selectedFile = SelectedFile;
            if (selectedFile != null && !this.IsDownloadingData)
            {
                backgroundWorkerDownloadFile.RunWorkerAsync(selectedFile);
            }
        }
        /// <summary>
        /// Best-effort delete: any exception from File.Delete is ignored, so the cleanup never
        /// replaces the outcome the caller is reporting.
        /// </summary>
        private void TryDeleteFile(string fileName)
        {
            try
            {
                File.Delete(fileName);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shows the technician columns only while the Technician command group is enabled and
        /// hides them otherwise; it is called on Load and on each CommandsChanged.
        /// </summary>
        private void UpdateTechnicianColumnsVisibilities()
        {
            bool showTechnician = ApplicationContext.IsCommandEnabled(CommandGroups.Technician);

            foreach (var column in this.technicianColumns)
            {
                column.Hidden = !showTechnician;
            }
        }
        /// <summary>
        /// Example: while either worker runs, the buttons are None; when idle with a selected row
        /// they are Back|Next, and with no selection only Back.
        /// </summary>
        private void UpdateWizardNextEnabling()
        {
            WizardButtons buttons;
            if (this.IsLoadingData || this.IsDownloadingData)
            {
                // don't allow navigation while our background worker are working
                buttons = WizardButtons.None;
            }
            else
            {
                buttons = WizardButtons.Back;
                if (this.HasSelection)
                {
                    // accept next only if something has been selected
                    buttons |= WizardButtons.Next;
                }
            }
            this.SetWizardButtons(buttons);
        }

        private void gridListFileConfiguration_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            this.StartFileDownload();
        }

        private void MileTecConfiguration_Load(object sender, EventArgs e)
        {
            this.InitializeColumnsCaptions();
            this.UpdateTechnicianColumnsVisibilities();

            ApplicationContext.CommandsChanged += this.ApplicationContext_CommandsChanged;
        }

        private void ApplicationContext_CommandsChanged(object sender, EventArgs e)
        {
            this.UpdateTechnicianColumnsVisibilities();
        }

        /// <summary>
        /// Each activation reloads the list in the background and disables navigation until the
        /// load completion handler recomputes the buttons; nothing runs in the designer.
        /// </summary>
        private void MileTecConfiguration_SetActive(object sender, CancelEventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            backgroundWorkerLoadConfig.RunWorkerAsync();
            this.ParentForm.UseWaitCursor = true;
            this.UpdateWizardNextEnabling();
        }

        /// <summary>
        /// While no file has been opened, a validated page change becomes a download request and is
        /// cancelled. The download completion presses Next again after opening the file, and
        /// IsFileOpened then lets the change through. Page changes without Validate are not blocked
        /// here.
        /// </summary>
        private void MileTecConfiguration_PreChangePage(object sender, WizardPreChangePageArgs e)
        {
            if (e.Validate && !this.IsFileOpened)
            {
                // start the downloading of selected configuration file
                StartFileDownload();

                e.Cancel = true;
            }
        }
        /// <summary>
        /// Once a file has been opened, every later activation of this page is cancelled.
        /// </summary>
        private void MileTecConfiguration_PreActivate(object sender, CancelEventArgs e)
        {
            if (!model.ShowDownloadConfiguration)
            {
                // cancel activate if the configuration has been opened
                e.Cancel = true;
            }
        }

        private void gridListFileConfiguration_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (this.ParentForm == null)
            {
                // don't change banner image if the form has not parent (designer support)
                return;
            }
            var selectedFile = this.SelectedFile;
            if (selectedFile != null)
            {
                // A product id of None clears the banner image; otherwise the image comes from the
                // product's feature entry.
                var product = selectedFile.GetProductId();
                if (product == ProductId.None)
                {
                    this.BannerImage = null;
                }
                else
                {
                    var feature = ProductsFeaturesList.GetByProductId(product);
                    this.BannerImage = feature.Image;
                }
            }
            else
            {
                this.BannerImage = null;
            }
            this.UpdateWizardNextEnabling();
        }

        /// <summary>
        /// Runs on a worker thread, so it only queries the model; the list is bound to the grid in
        /// the completion handler on the UI thread.
        /// </summary>
        private void backgroundWorkerLoadConfig_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = model.GetConfigurationFilesList();
        }

        private void backgroundWorkerLoadConfig_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.ParentForm.UseWaitCursor = false;
            // On error, the previously bound list stays in place and only the status text changes.
            if (e.Error != null)
            {
                labelStatus.Text = TelveTiaResources.StatusCannotGetConfigurationFileList;
            }
            else
            {
                // A null result, or a result of another type, binds an empty list, which clears
                // the grid and, with it, the selection and the Next button.
                var configurations = e.Result as List<ConfigurationFileMermaid>;
                if (configurations != null)
                {
                    FixMissingProductIds(configurations);

                    labelStatus.Text = TelveTiaResources.StatusSelectConfigurationToEdit;
                    this.configurationModelBindingSource.DataSource = configurations;
                }
                else
                {
                    labelStatus.Text = TelveTiaResources.CantManageConfig;
                    this.configurationModelBindingSource.DataSource = new List<ConfigurationFileMermaid>();
                }
            }
            this.UpdateWizardNextEnabling();
        }
        
        /// <summary>
        /// Runs on a worker thread; a missing argument, an invalid file name and a download failure
        /// all surface as e.Error in the completion handler.
        /// </summary>
        private void backgroundWorkerDownloadFile_DoWork(object sender, DoWorkEventArgs e)
        {
            var file = e.Argument as ConfigurationFileMermaid;
            if (file == null)
            {
                throw new ArgumentException();
            }

            // download the file
            bool downloadDone = false;
            string targetFileName = GetDownloadTargetFileName(file);
            try
            {
                using (var client = new WebClient())
                {
                    client.DownloadFile(file.URL, targetFileName);
                    e.Result = targetFileName;
                    downloadDone = true;
                }
            }
            finally
            {
                // downloadDone is set only after DownloadFile returns, so any failure during the
                // transfer deletes the partial target file while the exception still propagates.
                if (!downloadDone)
                {
                    // something goes wrong, ensure to delete the temporary file
                    TryDeleteFile(targetFileName);
                }
            }
        }

        private void backgroundWorkerDownloadFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.ParentForm.UseWaitCursor = false;

            bool navigateToNextPageOnFinish = false;
            if (e.Error == null)
            {
                // e.Result is read only when e.Error is null, because reading Result after a
                // failed worker throws.
                string downloadedFile = e.Result as string;
                if (!string.IsNullOrEmpty(downloadedFile))
                {
                    try
                    {
                        // If openConfigurationFile returns false, the status text stays unchanged
                        // and the page stays active; if it throws, the cannot-open status is
                        // shown.
                        if (this.openConfigurationFile(downloadedFile))
                        {
                            this.model.ShowDownloadConfiguration = false;
                            this.model.IsFromMileTec = true;

                            this.labelStatus.Text = string.Empty;

                            // start navigation to next page after enable back the UI
                            navigateToNextPageOnFinish = true;
                        }
                    }
                    catch
                    {
                        this.labelStatus.Text = TelveTiaResources.StatusCannotOpenConfigurationFile;
                    }
                    finally
                    {
                        // The temporary file is deleted whatever the outcome, so the open function
                        // has to finish reading it before it returns.
                        this.TryDeleteFile(downloadedFile);
                    }
                }
            }

            this.UpdateWizardNextEnabling();

            if (navigateToNextPageOnFinish)
            {
                // Pressing Next re-enters PreChangePage, which now lets the change through because
                // ShowDownloadConfiguration was cleared above.
                this.GetWizard().PressButton(WizardButtons.Next);
            }
        }

        /// <summary>
        /// Runs for each row as the grid binds it. It replaces the Product cell's value with the
        /// product's full name when the file's product id is not None and has a feature entry;
        /// otherwise the bound value stays.
        /// </summary>
        private void gridListFileConfiguration_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            var file = e.Row.ListObject as ConfigurationFileMermaid;
            var productId = file.GetProductId();
            if (productId != ProductId.None)
            {
                // set the complete product name
                var feature = ProductsFeaturesList.GetByProductId(productId);
                if (feature != null)
                {
                    e.Row.Cells[keyColumnProduct].Value = feature.ProductName;
                }
            }

            // Rows whose file has several projects get the shared italic appearance on the
            // DisplayProject cell; the others reset it, so a reinitialized row does not keep an
            // earlier italic style.
            if (file.MultipleProjects)
            {
                // the cell value is semantically relevant and the font style should change for it (italic)
                e.Row.Cells[keyColumnDisplayProject].Appearance = this.gridListFileConfiguration.DisplayLayout.Appearances[keyItalicAppearance];
            }
            else
            {
                // ensure cell is normal
                e.Row.Cells[keyColumnDisplayProject].Appearance.Reset();
            }
        }

        private void PreDispose()
        {
            // remove application context command change on dispose
            ApplicationContext.CommandsChanged -= this.ApplicationContext_CommandsChanged;
        }
        /// <summary>
        /// Detaches the CommandsChanged handler added in Load, so the application context no longer
        /// calls into a disposed page, then releases the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.PreDispose();

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
