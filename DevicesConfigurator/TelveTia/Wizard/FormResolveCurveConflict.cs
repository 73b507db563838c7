/*
 * Shows a modal choice between the pump curve in a device configuration and a differing local
 * copy, then applies that choice through the shared PumpCurvesManager. The constructor stores both
 * file contents. On Load the form fills in its prompt and a proposed new name, and each option
 * change recomputes which controls are enabled. OK either makes one content current, saving it for
 * the replace and rename options, and sets CurveName, or leaves the dialog open when renaming
 * fails. Cancel and a user close both ask for confirmation before the dialog ends.
 */
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.PumpCurvesUI;
using BriraRa.Project.PumpCurves;
using System;
using System.IO;
using System.Windows.Forms;

namespace BriraRa.DevicesConfigurator.TelveTia.Wizard
{
    public partial class FormResolveCurveConflict : Form
    {
        PumpCurvesManager manager;
        PumpCurveFileContent deviceConfigFileContent;
        PumpCurveFileContent localFileContent;

        string deviceName;
        /// <summary>
        /// Null until the first Load; after that it holds the device content's setup name and is
        /// returned as CurveName for the keep and replace options.
        /// </summary>
        string originalCurveName;

        public FormResolveCurveConflict(PumpCurvesManager manager, PumpCurveFileContent deviceConfigFileContent,
            PumpCurveFileContent localFileContent, string deviceName)
        {
            InitializeComponent();

            this.manager = manager;
            this.deviceConfigFileContent = deviceConfigFileContent;
            this.localFileContent = localFileContent;
            this.deviceName = deviceName;
        }

        /// <summary>
        /// Gets the name of the pump curve file selected to use for the device.
        /// </summary>
        public string CurveName
        {
            // Stays null unless an OK path succeeds, so it is only meaningful after a DialogResult
            // of OK.
            get;
            private set;
        }

        private bool ConfirmCancel()
        {
            // The default button is No (Button2), so pressing Enter in the prompt keeps the dialog
            // open; returns true only on Yes.
            return MessageBox.Show(this, TelveTiaResources.ConfirmCurveConflictCancelWizard, Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        private void LoadCurveInformation()
        {
            // The null check fills the label's {0} placeholder only once, because after formatting
            // the text no longer contains it.
            if (originalCurveName == null)
            {
                originalCurveName = deviceConfigFileContent.Setup.Name;

                labelInfo.Text = String.Format(labelInfo.Text, originalCurveName);
            }

            // The designer text "{0} ({1})" becomes, for curve "Flow A" on device "Unit 2", the
            // proposal "Flow A (Unit 2)".
            textBoxNewCurveName.Text = String.Format(textBoxNewCurveName.Text, originalCurveName, deviceName);
        }

        private void UpdateEnabling()
        {
            textBoxNewCurveName.Enabled = radioButtonRenameFile.Checked;
            // OK is enabled only while one of the three options that buttonOK_Click handles is
            // checked.
            buttonOK.Enabled = radioButtonKeepLocalFile.Checked || radioButtonRenameFile.Checked || radioButtonUpdateLocalFile.Checked;
        }

        private void FormResolveCurveConflict_Load(object sender, EventArgs e)
        {
            LoadCurveInformation();
            UpdateEnabling();
        }

        private void radioButtonKeepLocalFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabling();
        }

        private void radioButtonUpdateLocalFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabling();
        }

        private void radioButtonRenameFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabling();
        }

        private void radioButtonDoNotStoreLocally_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabling();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Each branch sets DialogResult, which closes the modal form; when no branch applies
            // or renaming fails, DialogResult stays None and the dialog stays open.
            if (radioButtonKeepLocalFile.Checked)
            {
                // Keeping the local copy only makes it current; nothing is saved.
                manager.SetCurrentFile(localFileContent);

                CurveName = originalCurveName;

                DialogResult = DialogResult.OK;
            }
            else if (radioButtonUpdateLocalFile.Checked)
            {
                manager.SetCurrentFile(deviceConfigFileContent);

                // The device content must be made current before this save, so SaveCurrentCurve
                // acts on it rather than on the local copy.
                manager.SaveCurrentCurve();

                CurveName = originalCurveName;

                DialogResult = DialogResult.OK;
            }
            else if (radioButtonRenameFile.Checked && RenameCurve())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private bool RenameCurve()
        {
            string newCurveName = textBoxNewCurveName.Text;

            // Checks that thename is not the same as the original
            if (String.Compare(newCurveName, originalCurveName, true) == 0)
            {
                // The comparison ignores case, so "flow a" counts as equal to "Flow A" and is
                // rejected with the name-in-use message.
                MessageBox.Show(this, PumpCurvesResources.StringCurveNameAlreadyUsed, 
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxNewCurveName.Focus();
            }
            else
            {
                string filename;
                // ValidateName decides whether the text is usable and returns through filename the
                // path to check; an existing file at that path is also rejected.
                if (manager.ValidateName(newCurveName, out filename))
                {
                    // Checks that the file does not already exist
                    if (File.Exists(filename))
                    {
                        MessageBox.Show(this, PumpCurvesResources.StringCurveNameAlreadyUsed,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        textBoxNewCurveName.Focus();
                    }
                    else
                    {
                        // Cloning keeps the rename off the device content's own setup, while its
                        // curves are reused unchanged.
                        var setup = deviceConfigFileContent.Setup.Clone();
                        setup.Name = newCurveName;

                        CurveName = newCurveName;

                        PumpCurveFileContent newFileContent = new PumpCurveFileContent
                        {
                            Curves = deviceConfigFileContent.Curves,
                            Setup = setup
                        };
                        manager.SetCurrentFile(newFileContent);

                        manager.SaveCurrentCurve();

                        return true;
                    }
                }
                else
                {
                    MessageBox.Show(this, PumpCurvesResources.StringCannotRenameCurveFile,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxNewCurveName.Focus();
                }
            }

            // Every rejected path has already shown a warning and moved focus back to the name box
            // so the user can try again.
            return false;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The designer makes this the CancelButton, so Escape also runs it; answering No
            // leaves DialogResult at None and the dialog stays open.
            DialogResult = ConfirmCancel() ? DialogResult.Cancel : DialogResult.None;
        }

        private void FormResolveCurveConflict_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing from the title bar or system menu also asks for confirmation, and declining
            // cancels the close; Mono also reports UserClosing after OK, so an OK result is not asked about.
            if (e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK)
            {
                if (!ConfirmCancel())
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
