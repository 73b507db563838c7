/*
 * Drives the opening page of a device configuration wizard: the user can start a new
 * configuration, open a configuration file for editing, use one as a template, download one, or
 * drop a file onto the page. Each time the page becomes active it resets the model if later pages
 * exist, removes every page after itself and re-adds the follow-on pages. DoOpenConfigurationFile
 * loads settings into the shared configuration, validates them, asks for the unlock password when
 * the file has one, and decides whether device identification is skipped. The wizard only moves to
 * the next page when that method returns true. A file named in the model is opened shortly after
 * the page becomes visible, through a one-shot timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using BriraRa.Common.WinForms;
using BriraRa.Common.Context;
using BriraRa.Common.Commands;
using BriraRa.Common;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using BriraRa.BraveTia;
using BriraRa.BraveTia.Models;
using BriraRa.BraveTia.Configurator;
using Wizard.UI;
using BriraRa.Common.Utilities;

namespace BriraRa.DevicesConfigurator
{
    /// <summary>
    /// First page of the Wizard.
    /// </summary>
    public class WelcomePage : Wizard.UI.ExternalWizardPage
    {
        /// <summary>
        /// Total number of wizard pages in "static" state (not created via Page flow)
        /// </summary>
        public const int FixedPageCount = 7;

        /// <summary>
        /// Pages from this index onward are removed when the page activates, so only index 0 is
        /// kept; that page plus the six added in WelcomePage_SetActive gives FixedPageCount of 7.
        /// </summary>
        const int InitialPageCount = 1;

        readonly IWizardConfigurationModel model;
        /// <summary>
        /// Read once in the constructor, so this refers to the configuration object the model held
        /// at that time.
        /// </summary>
        readonly DeviceConfiguration configuration;

        private Label titleLabel;
        private Label introductionLabel;
        private IContainer components;
        private LinkLabelWithMnemonic linkLabelWebSite;
        private Label labelVersion;
        private LinkLabelWithMnemonic linkLabelCreateFromExistingFile;
        private LinkLabelWithMnemonic linkLabelOpenExistingFile;
        private LinkLabelWithMnemonic linkLabelCreateNewFile;
        private PictureBox pictureBox1;
        private Label labelCompilationDate;
        /// <summary>
        /// Enabled in WelcomePage_VisibleChanged and disabled on its first tick, so each enable
        /// opens the initial file at most once.
        /// </summary>
        private Timer timerDelayedOpen;
        private LinkLabelWithMnemonic linkLabelOpenFromMileTecFiles;

        public WelcomePage( IWizardConfigurationModel model )
        {
            this.InitializeComponent();

            this.model = model;
            this.configuration = model.Configuration;
        }
        
        #region Actions

        /// <summary>
        /// Opens the named configuration file and updates the configuration model accordingly
        /// </summary>
        /// <param name="fileName">Name of the file to open</param>
        /// <param name="editExisting">True to open the file and allow editing of existing data, false to use the file as a template</param>
        /// <param name="updateConfigurationDirectory">True to update the default configuration directory with the folder for the file</param>
        /// <returns>True if the file is opened (even with errors), false otherwise</returns>
        bool DoOpenConfigurationFile( string fileName, bool editExisting, bool updateConfigurationDirectory )
        {
            DateTime? fileDate = null;
            bool fileIsObsolete = false;

            bool supportLog = true;
            // Cleared first so that only a validated file opened for editing can set it back to
            // true further down.
            this.model.SkipDeviceIdentification = false;

            // Try to load the settings to display already configured information
            try { this.configuration.LoadSettings( fileName, editExisting, out fileDate, out fileIsObsolete ); }
            catch( InvalidConfigurationFileException exception )
            {
                bool error; 
                // The validation callback decides whether the load failure should be reported; no
                // message is shown when it reports no error.
                this.configuration.ValidationCallback.ProcessException( exception, out error );
                
                if( error )
                {
                    string message = null;
                    switch(exception.Code)
                    { 
                        // A file written by a newer version gets its own warning; every other
                        // error code shares the generic invalid-file warning.
                        case InvalidConfigurationFileException.ErrorCode.FileToRecent :
                            message = TelveTiaResources.WarningNewerConfigurationFile;
                            break;

                        default:
                            message = TelveTiaResources.WarningInvalidConfigurationFile;
                            break;
                    }

                    MessageBox.Show( this.ParentForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                }

                // Set even when the callback reported no error, so any load exception leads to the
                // settings being reset below.
                this.configuration.HasFatalErrors = true;
            }

            // Runs after a failed load as well, because the catch block falls through to this
            // check.
            if( !this.configuration.ValidationCallback.PostOpenValidation( this.configuration ) )
            {
                this.configuration.HasFatalErrors = true;
            }

            // On fatal errors the return value comes from the callback's SupportLog, so the wizard
            // can still advance with reset settings. Otherwise the password prompt runs only when
            // the file has a password, and a rejected or cancelled password sends control to the
            // final else branch.
            if( this.configuration.HasFatalErrors )
            {
                supportLog = this.configuration.ValidationCallback.SupportLog;
                
                this.configuration.ResetSettings();
            }
            else if( this.configuration.dSettings.userOptions.HasPassword == false ||
                    (        this.configuration.dSettings.userOptions.HasPassword == true
                        && this.ValidatePassword() == true ) )
            {
                // By default all the pages of the wizard should be shown
                if( editExisting && this.configuration.SelectedProduct.UseSerial )
                {
                    // Product serial: the file stays editable. User-range serial: editExisting
                    // becomes false and the file is used as a template. Serial 0 or any other
                    // value: a warning is shown and the file is also used as a template.
                    bool userSerial;

                    // We are opening a file for edit allowing the change of data, check whether it is valid
                    if( this.IsValidSerialForProduct( out userSerial ) == true )
                    {
                        editExisting = !userSerial;
                    }
                    else
                    {                        
                        MessageBox.Show( this.ParentForm, TelveTiaResources.WarningInvalidFileNameDetected, Application.ProductName,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        
                        editExisting = false;
                    }
                }

                if( editExisting == true )
                {
                    // Only a file still open for editing skips device identification; template use
                    // keeps that step.
                    this.model.SkipDeviceIdentification = true;
                }

                if( updateConfigurationDirectory )
                {
                    // Only the dialog path passes true here, so the initial file, dropped files
                    // and the delegate leave the default folder unchanged.
                    PumpCurvesManager.ConfigurationDirectory = Path.GetDirectoryName( fileName );
                }
            }
            else
            {
                // Discard settings due to invalid unlock password
                this.configuration.ResetSettings();
                
                // A false return stops OpenConfigurationFile from pressing Next, so the user stays
                // on this page.
                supportLog = false;
            }

            return supportLog;
        }

        /// <summary>
        /// Checks run in order. Zero is rejected, then a serial valid for the selected product,
        /// then one in the user range; only the user range sets isUserSerial.
        /// </summary>
        bool IsValidSerialForProduct( out bool isUserSerial )
        {
            if( this.configuration.Serial == 0 )
            {
                isUserSerial = false;
                return false;
            }
            if( SerialNumberHelper.IsValidProductSerialNumber( this.configuration.SelectedProduct.ProductId, this.configuration.Serial ) )
            {   
                isUserSerial = false;
                return true;
            }
            if( SerialNumberHelper.IsInUserSerialRange( this.configuration.Serial ) )
            {   
                isUserSerial = true;
                return true;
            }
          
            isUserSerial = false;
            return false;
        }

        void OpenConfigurationFile( bool editExisting )
        {
            // The using block disposes the dialog whether or not a file is chosen.
            using( OpenFileDialog openFileDialog = new OpenFileDialog() )
            {
                openFileDialog.InitialDirectory = PumpCurvesManager.ConfigurationDirectory;
                openFileDialog.Filter = TelveTiaResources.FileDialogFilter_mlcfg;
                openFileDialog.DefaultExt = "mlcfg";

                if( openFileDialog.ShowDialog( this ) == DialogResult.OK )
                {
                    string fileName = openFileDialog.FileName;
                    this.OpenConfigurationFile( fileName, editExisting, true );
                }
            }
        }

        void OpenConfigurationFile( string fileName, bool editExisting, bool updateConfigurationDirectory )
        {
            if( this.DoOpenConfigurationFile( fileName, editExisting, updateConfigurationDirectory ) )
            {
                // A false result leaves the wizard on this page. True also covers files whose
                // settings were reset because of fatal errors, when SupportLog allows it.
                this.GetWizard().PressButton( WizardButtons.Next );
            }
        }

        void OpenInitialFileIfSpecified()
        {
            if( !string.IsNullOrEmpty( this.model.FileToOpen ) )
            {
                // The name is copied before ResetFileToOpen, so it is still available for the open
                // below.
                string fileName = this.model.FileToOpen;

                this.model.ResetFileToOpen();

                if( File.Exists( fileName ) )
                {
                    // The file opens for editing, and the remembered configuration directory is
                    // not changed.
                    OpenConfigurationFile( fileName, true, false );
                }
                else
                {
                    string warning = string.Format( TelveTiaResources.WarningFileNotFound, fileName );
                    MessageBox.Show( this.ParentForm, warning, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                }
            }
        }

        bool ValidatePassword()
        {
            // When the Unlock command group is enabled in the application context, the password
            // prompt is skipped.
            bool validated = FormAppBase.ApplicationContext.IsCommandEnabled( CommandGroups.Unlock );

            if( validated == false )
            {
                using( FormCheckPassword formPassword = new FormCheckPassword() )
                {
                    if( formPassword.ShowDialog( this.ParentForm ) == DialogResult.OK )
                    {
                        // Plain string equality with the password stored in the loaded settings.
                        if( formPassword.Password == this.configuration.dSettings.userOptions.Password )
                        {
                            validated = true;
                        }
                        else
                        {
                            // A wrong password discards the loaded settings before warning, and
                            // the method returns false.
                            this.configuration.ResetSettings();

                            MessageBox.Show( this.ParentForm, TelveTiaResources.InvalidPassword, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        }
                    }
                    else
                    {
                        // Discard settings due to invalid unlock password
                        this.configuration.ResetSettings();
                    }
                }
            }

            return validated;
        }

        #endregion

        #region Methods & Events (WizardPage)

        private void WelcomePage_SetActive( object sender, System.ComponentModel.CancelEventArgs e )
        {
            WizardSheet wizard = this.GetWizard();

            // More than one page means later pages were built on an earlier visit, so the model
            // goes back to its defaults before they are rebuilt.
            if( wizard.PageCount > 1 )
            {               
                this.model.ResetDefaults();
            }                
            
            SetWizardButtons( WizardButtons.Next );
            wizard.RemovePagesFrom( InitialPageCount );

            // Gives the configuration page the same loading and validation as this page, opening
            // for editing without changing the directory. Unlike OpenConfigurationFile, it does
            // not press Next.
            Func<string, bool> openAction = delegate( string fileName ) { return this.DoOpenConfigurationFile( fileName, true, false ); };

            // Add the first set of pages
            wizard.AddPage( () => new MileTecConnection( this.model ) );
            wizard.AddPage( () => new MileTecConfiguration( this.model, openAction ) );
            wizard.AddPage( () => new OpenFileLog( this.model ) );
            wizard.AddPage( () => new DeviceIdentification( this.model ) );
            wizard.AddPage( () => new GeneralInfo( model ) );
            wizard.AddPage( () => new LCDSetup( model ) );

            // The version and the build date derived from it are read from the executing assembly.
            // Both are shown only when the model is standalone.
            Version assemblyVersion = Assembly.GetExecutingAssembly().GetVersion();
            this.labelVersion.Text = assemblyVersion.ToString();
            this.labelCompilationDate.Text = assemblyVersion.GetBuildDate().ToShortDateString();
            this.linkLabelWebSite.Text = BriraRaHelper.MainSiteDisplayAddress;
            bool standalone = this.model.IsStandalone;
            this.linkLabelWebSite.Visible = standalone;
            this.labelVersion.Visible = standalone;
            this.labelCompilationDate.Visible = standalone;
        }

        private void linkLabelWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BriraRaHelper.BrowseMainWebSite();

            // Marks the link as visited after the browser is asked to open the site.
            this.linkLabelWebSite.LinkVisited = true;
        }

        private void linkLabelCreateNewFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WizardSheet wizard = this.GetWizard();
            // Moves on with the settings the model already holds, which WelcomePage_SetActive
            // reset if later pages existed.
            wizard.PressButton( WizardButtons.Next );
        }

        private void linkLabelOpenExistingFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenConfigurationFile( true );
        }

        private void linkLabelCreateFromExistingFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenConfigurationFile( false );
        }

        private void WelcomePage_VisibleChanged(object sender, EventArgs e)
        {
            // The open is deferred to the timer rather than done here, and only while the page is
            // visible. The Windows Forms timer's default interval of 100 ms applies, since none is
            // set.
            if( this.model.FileToOpen != null && this.Visible )
            {
                this.timerDelayedOpen.Enabled = true;
            }
        }

        private void timerDelayedOpen_Tick(object sender, EventArgs e)
        {
            // Disabled before opening so the tick cannot fire again while a message box or dialog
            // is up.
            this.timerDelayedOpen.Enabled = false;

            this.OpenInitialFileIfSpecified();
        }

        private void WelcomePage_DragEnter(object sender, DragEventArgs e)
        {
            // Ignores drags inside the designer.
            if( this.DesignMode ) return;

            if( e.Data.GetDataPresent( DataFormats.FileDrop ) )
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void WelcomePage_DragDrop(object sender, DragEventArgs e)
        {
            if( this.DesignMode ) return;

            if( e.Data.GetDataPresent( DataFormats.FileDrop ) )
            {
                string[] files = (string[])e.Data.GetData( DataFormats.FileDrop );
                // When several files are dropped, only the first is opened, for editing.
                if( files.Length >= 1 )
                {
                    OpenConfigurationFile( files[0], true, false );
                }
            }
        }

        #endregion

        #region Methods & Events (Download Configuration)

        private void linkLabelOpenFromMileTecFiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Set before pressing Next so the flag is already in the model when the wizard moves
            // on.
            this.model.ShowDownloadConfiguration = true;

            WizardSheet wizard = this.GetWizard();
            wizard.PressButton( WizardButtons.Next );
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposing the components container also releases the timer, which is registered with it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout code. The timer is created with the components container so that Dispose
        /// frees it, and AllowDrop turns on the drag handlers. Each SetChildIndex call moves its
        /// control to the front, so the last one listed ends up topmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager( typeof( WelcomePage ) );
            this.titleLabel = new Label();
            this.introductionLabel = new Label();
            this.linkLabelWebSite = new LinkLabelWithMnemonic();
            this.labelVersion = new Label();
            this.linkLabelCreateFromExistingFile = new LinkLabelWithMnemonic();
            this.linkLabelOpenExistingFile = new LinkLabelWithMnemonic();
            this.linkLabelCreateNewFile = new LinkLabelWithMnemonic();
            this.pictureBox1 = new PictureBox();
            this.labelCompilationDate = new Label();
            this.timerDelayedOpen = new Timer( this.components );
            this.linkLabelOpenFromMileTecFiles = new LinkLabelWithMnemonic();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources( this.Sidebar, "Sidebar" );
            this.Sidebar.BackgroundImage = TelveTiaResources.Boule_310;
            // 
            // titleLabel
            // 
            resources.ApplyResources( this.titleLabel, "titleLabel" );
            this.titleLabel.Name = "titleLabel";
            // 
            // introductionLabel
            // 
            resources.ApplyResources( this.introductionLabel, "introductionLabel" );
            this.introductionLabel.Name = "introductionLabel";
            // 
            // linkLabelWebSite
            // 
            resources.ApplyResources( this.linkLabelWebSite, "linkLabelWebSite" );
            this.linkLabelWebSite.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelWebSite.Name = "linkLabelWebSite";
            this.linkLabelWebSite.TabStop = true;
            this.linkLabelWebSite.UseCompatibleTextRendering = true;
            this.linkLabelWebSite.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLabelWebSite_LinkClicked );
            // 
            // labelVersion
            // 
            resources.ApplyResources( this.labelVersion, "labelVersion" );
            this.labelVersion.Name = "labelVersion";
            // 
            // linkLabelCreateFromExistingFile
            // 
            resources.ApplyResources( this.linkLabelCreateFromExistingFile, "linkLabelCreateFromExistingFile" );
            this.linkLabelCreateFromExistingFile.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelCreateFromExistingFile.Name = "linkLabelCreateFromExistingFile";
            this.linkLabelCreateFromExistingFile.TabStop = true;
            this.linkLabelCreateFromExistingFile.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLabelCreateFromExistingFile_LinkClicked );
            // 
            // linkLabelOpenExistingFile
            // 
            resources.ApplyResources( this.linkLabelOpenExistingFile, "linkLabelOpenExistingFile" );
            this.linkLabelOpenExistingFile.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelOpenExistingFile.Name = "linkLabelOpenExistingFile";
            this.linkLabelOpenExistingFile.TabStop = true;
            this.linkLabelOpenExistingFile.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLabelOpenExistingFile_LinkClicked );
            // 
            // linkLabelCreateNewFile
            // 
            resources.ApplyResources( this.linkLabelCreateNewFile, "linkLabelCreateNewFile" );
            this.linkLabelCreateNewFile.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelCreateNewFile.Name = "linkLabelCreateNewFile";
            this.linkLabelCreateNewFile.TabStop = true;
            this.linkLabelCreateNewFile.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLabelCreateNewFile_LinkClicked );
            // 
            // pictureBox1
            // 
            resources.ApplyResources( this.pictureBox1, "pictureBox1" );
            this.pictureBox1.Image = TelveTiaResources.Volucalc_VS_semi;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelCompilationDate
            // 
            resources.ApplyResources( this.labelCompilationDate, "labelCompilationDate" );
            this.labelCompilationDate.ForeColor = SystemColors.GrayText;
            this.labelCompilationDate.Name = "labelCompilationDate";
            // 
            // timerDelayedOpen
            // 
            this.timerDelayedOpen.Tick += new EventHandler( this.timerDelayedOpen_Tick );
            // 
            // linkLabelOpenFromMileTecFiles
            // 
            resources.ApplyResources( this.linkLabelOpenFromMileTecFiles, "linkLabelOpenFromMileTecFiles" );
            this.linkLabelOpenFromMileTecFiles.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelOpenFromMileTecFiles.Name = "linkLabelOpenFromMileTecFiles";
            this.linkLabelOpenFromMileTecFiles.TabStop = true;
            this.linkLabelOpenFromMileTecFiles.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLabelOpenFromMileTecFiles_LinkClicked );
            // 
            // WelcomePage
            // 
            resources.ApplyResources( this, "$this" );
            this.AllowDrop = true;
            this.Controls.Add( this.linkLabelOpenFromMileTecFiles );
            this.Controls.Add( this.labelCompilationDate );
            this.Controls.Add( this.linkLabelCreateNewFile );
            this.Controls.Add( this.linkLabelOpenExistingFile );
            this.Controls.Add( this.linkLabelCreateFromExistingFile );
            this.Controls.Add( this.linkLabelWebSite );
            this.Controls.Add( this.introductionLabel );
            this.Controls.Add( this.titleLabel );
            this.Controls.Add( this.labelVersion );
            this.Controls.Add( this.pictureBox1 );
            this.Name = "WelcomePage";
            this.SetActive += new CancelEventHandler( this.WelcomePage_SetActive );
            this.VisibleChanged += new EventHandler( this.WelcomePage_VisibleChanged );
            this.DragDrop += new DragEventHandler( this.WelcomePage_DragDrop );
            this.DragEnter += new DragEventHandler( this.WelcomePage_DragEnter );
            this.Controls.SetChildIndex( this.pictureBox1, 0 );
            this.Controls.SetChildIndex( this.labelVersion, 0 );
            this.Controls.SetChildIndex( this.titleLabel, 0 );
            this.Controls.SetChildIndex( this.introductionLabel, 0 );
            this.Controls.SetChildIndex( this.linkLabelWebSite, 0 );
            this.Controls.SetChildIndex( this.Sidebar, 0 );
            this.Controls.SetChildIndex( this.linkLabelCreateFromExistingFile, 0 );
            this.Controls.SetChildIndex( this.linkLabelOpenExistingFile, 0 );
            this.Controls.SetChildIndex( this.linkLabelCreateNewFile, 0 );
            this.Controls.SetChildIndex( this.labelCompilationDate, 0 );
            this.Controls.SetChildIndex( this.linkLabelOpenFromMileTecFiles, 0 );
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
