/*
 * Asks for a MileTec account and checks it with the server before closing with OK. The account
 * becomes the helper's; it is also saved to the settings when the form was asked to.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using BriraRa.MileTec.Client.Models;

namespace BriraRa.MileTec.Client.Forms
{
    /// <summary>
    /// Helper.Connect shows this form modally and takes OK as acceptance; Cancel closes it through
    /// buttonCancel's DialogResult, while a refused or unreachable account leaves it open with the
    /// reason in labelStatus.
    /// </summary>
    public class FormUserAuthentification : Form
    {
        private readonly Helper helper;
        private readonly bool saveConnectionInfo;

        private MileTecConnectionPanel mileTecConnectionPanel;
        private CheckBox checkBoxRememberPassword;
        private Label labelStatus;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// When saveConnectionInfo is true, an accepted account is saved with the check box's state
        /// passed to Save.
        /// </summary>
        public FormUserAuthentification(Helper helper, bool saveConnectionInfo)
        {
            InitializeComponent();
            this.helper = helper;
            this.saveConnectionInfo = saveConnectionInfo;

            MileTecConnectionInfo connectionInfo = helper.ConnectionInfo;
            this.mileTecConnectionPanel.LoadFrom(connectionInfo);
            this.checkBoxRememberPassword.Checked = connectionInfo.SavePassword;
            // LoadFrom sets the user and password boxes, whose TextChanged handler has already
            // refreshed HasConnectionInfo by this point.
            this.buttonOK.Enabled = this.mileTecConnectionPanel.HasConnectionInfo;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            bool savePassword = this.checkBoxRememberPassword.Checked;
            MileTecConnectionInfo connectionInfo;
            if (!this.mileTecConnectionPanel.PreValidateConnectionInfo(savePassword, out connectionInfo))
            {
                // The panel has already focused the faulty field, so the form just stays open.
                return;
            }

            // The account is set before Authenticate because Authenticate sends whatever account
            // the helper holds, and the setter clears IsValidated when the account differs.
            this.helper.ConnectionInfo = connectionInfo;
            bool accepted = false;
            this.UseWaitCursor = true;
            try
            {
                accepted = this.helper.Authenticate();
                this.labelStatus.Text = accepted ? string.Empty : "The server refused this user name and password.";
            }
            catch (Exception exception) when (exception is CommunicationException || exception is TimeoutException || exception is UriFormatException)
            {
                // Only these three exception types count as unreachable; any other exception
                // leaves the click handler.
                this.labelStatus.Text = "The server can't be reached.";
            }
            finally
            {
                // The finally block restores the cursor even when an exception escapes.
                this.UseWaitCursor = false;
            }

            if (accepted)
            {
                if (this.saveConnectionInfo)
                {
                    connectionInfo.Save(savePassword);
                }
                // Setting DialogResult closes the modal dialog.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void mileTecConnectionPanel_HasConnectionInfoChanged(object sender, EventArgs e)
        {
            this.buttonOK.Enabled = this.mileTecConnectionPanel.HasConnectionInfo;
        }

        private void InitializeComponent()
        {
            this.mileTecConnectionPanel = new MileTecConnectionPanel();
            this.checkBoxRememberPassword = new CheckBox();
            this.labelStatus = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // mileTecConnectionPanel
            // 
            this.mileTecConnectionPanel.Location = new System.Drawing.Point(12, 12);
            this.mileTecConnectionPanel.Name = "mileTecConnectionPanel";
            this.mileTecConnectionPanel.Size = new System.Drawing.Size(360, 78);
            this.mileTecConnectionPanel.TabIndex = 0;
            this.mileTecConnectionPanel.HasConnectionInfoChanged += new EventHandler(this.mileTecConnectionPanel_HasConnectionInfoChanged);
            // 
            // checkBoxRememberPassword
            // 
            this.checkBoxRememberPassword.AutoSize = true;
            this.checkBoxRememberPassword.Location = new System.Drawing.Point(102, 96);
            this.checkBoxRememberPassword.Name = "checkBoxRememberPassword";
            this.checkBoxRememberPassword.TabIndex = 1;
            this.checkBoxRememberPassword.Text = "&Remember the password";
            this.checkBoxRememberPassword.UseVisualStyleBackColor = true;
            // 
            // labelStatus
            // 
            this.labelStatus.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelStatus.Location = new System.Drawing.Point(12, 122);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(360, 26);
            this.labelStatus.UseMnemonic = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(216, 156);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 156);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormUserAuthentification
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 191);
            this.Controls.Add(this.mileTecConnectionPanel);
            this.Controls.Add(this.checkBoxRememberPassword);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUserAuthentification";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MileTec account";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
