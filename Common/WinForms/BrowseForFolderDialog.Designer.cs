namespace BriraRa.Common.WinForms
{
    partial class BrowseForFolderDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.OpenFileDialog openFileDialogFolder;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseForFolderDialog));
            this.openFileDialogFolder = new System.Windows.Forms.OpenFileDialog();
            // 
            // openFileDialogFolder
            // 
            this.openFileDialogFolder.CheckFileExists = false;
            resources.ApplyResources(this.openFileDialogFolder, "openFileDialogFolder");
            this.openFileDialogFolder.ValidateNames = false;
        }

        #endregion
    }
}
