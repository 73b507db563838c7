using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.WinForms.Properties;
using System.IO;
using BriraRa.Common.Context;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Standard dialog to select a folder.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This dialog is actually an <see cref="OpenFileDialog"/> named properly and where the file name browser is hidden.
    /// </para>
    /// </remarks>
    [ToolboxItem(true)]
    public partial class BrowseForFolderDialog : Component
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseForFolderDialog" /> class.
        /// </summary>
        public BrowseForFolderDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseForFolderDialog" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public BrowseForFolderDialog(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Event sent when the path is changed (or the check box state)
        /// </summary>
        [Category("Folder selection"), Description("Event sent when the path is changed (or the check box state)")]
        public event EventHandler PathChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns></returns>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            // sets the default folder
            if (string.IsNullOrEmpty(Folder))
            {
                Folder = AppContextBase.Default.GetUserDocumentPath(null, true);
            }

            // show dialog
            openFileDialogFolder.FileName = Resources.StringSelectFolderFileNameText;
            DialogResult res = openFileDialogFolder.ShowDialog(owner);

            // parse result and reset filename
            if (res == DialogResult.OK)
            {
                string folder = Path.GetDirectoryName(openFileDialogFolder.FileName);
                openFileDialogFolder.FileName = null;
                
                // notify listener and change only if required
                if (folder != Folder)
                {
                    Folder = folder;
                    if (PathChanged != null)
                        PathChanged(this, EventArgs.Empty);
                }
            }

            return res;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the filter string that determines what items will be visible when browsing.
        /// </summary>
        /// <remarks>
        /// This properties redirects to the contained file dialog.
        /// </remarks>
        [Category("Folder selection"), DefaultValue(""), Description("Allows to customize which files will be visible when browsing."), Localizable(true)]
        public string Filter
        {
            get { return openFileDialogFolder.Filter; }
            set { openFileDialogFolder.Filter = value; }
        }

        /// <summary>
        /// Gets or sets the folder path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        [Category("Folder selection"), DefaultValue(""), Description("Selected folder")]
        public string Folder
        {
            get { return openFileDialogFolder.InitialDirectory; }
            set { openFileDialogFolder.InitialDirectory = value; }
        }

        /// <summary>
        /// Gets or sets the title of the browse dialog.
        /// </summary>
        /// <remarks>
        /// This properties redirects to the contained file dialog.
        /// </remarks>
        [Category("Folder selection"), DefaultValue(""), Description("Title of the browse dialog"), Localizable(true)]
        public string Title
        {
            get { return openFileDialogFolder.Title; }
            set { openFileDialogFolder.Title = value; }
        }

        #endregion
    }
}
