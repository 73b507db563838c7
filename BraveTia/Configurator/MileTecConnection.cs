/*
 * Collects the online account's connection details and authenticates them on a BackgroundWorker
 * before the wizard may move on. Moving forward first pre-validates the panel's input. If the
 * model is not yet validated, the page change is cancelled and authentication starts in the
 * background. While validatingConnection is true, the inputs and wizard buttons are disabled and
 * every page change is refused. On success the completion handler presses Next itself, so
 * PreChangePage runs again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriraRa.BraveTia.Models;
using BriraRa.MileTec.Client.Forms;
using BriraRa.MileTec.Client.Models;
using Wizard.UI;

namespace BriraRa.BraveTia.Configurator
{
    public class MileTecConnection : InternalWizardPage
    {
        #region Instance Fields

        private readonly IWizardConfigurationModel model;
        /// <summary>
        /// True from the start of a background authentication until its completion handler runs.
        /// </summary>
        private bool validatingConnection;

        private IContainer components;
        private CheckBox checkBoxRememberPassword;
        private MileTecConnectionPanel mileTecConnectionPanel;
        private GroupBox groupBoxConnection;
        private GroupBox groupBoxStatuc;
        private BackgroundWorker backgroundWorkerValidate;
        private Label labelStatus;

        #endregion

        public MileTecConnection(IWizardConfigurationModel model)
        {
            InitializeComponent();
            this.model = model;

            PostInit();
        }

        private void PostInit()
        {
        }

        private void UpdateEnablingForValidation()
        {
            groupBoxConnection.Enabled = !validatingConnection;
            UpdateWizardNextEnabling();
            ParentForm.UseWaitCursor = validatingConnection;
        }

        private void UpdateWizardNextEnabling()
        {
            // No buttons are enabled during validation; otherwise Back is always enabled and Next
            // only once the panel reports connection info.
            if (validatingConnection)
            {
                SetWizardButtons(WizardButtons.None);
                return;
            }

            WizardButtons wizardButtons = WizardButtons.Back;
            if (mileTecConnectionPanel.HasConnectionInfo)
                wizardButtons |= WizardButtons.Next;
            SetWizardButtons(wizardButtons);
        }

        #region Form event handlers

        private void MileTecConfiguration_SetActive(object sender, CancelEventArgs e)
        {
            MileTecConnectionInfo connectionInfo = model.ConnectionInfo;
            mileTecConnectionPanel.LoadFrom(connectionInfo);

            checkBoxRememberPassword.Checked = connectionInfo.SavePassword;
            UpdateWizardNextEnabling();
        }

        private void MileTecConfiguration_PreChangePage(object sender, WizardPreChangePageArgs e)
        {
            if (validatingConnection)
            {
                e.Cancel = true;
                return;
            }

            bool savePassword = checkBoxRememberPassword.Checked;
            if (e.Validate)
            {
                MileTecConnectionInfo connectionInfo;
                if (mileTecConnectionPanel.PreValidateConnectionInfo(savePassword, out connectionInfo))
                {
                    model.ConnectionInfo = connectionInfo;
                    // The info is saved only once the model reports a validated connection. The
                    // second pass after the automatic Next lands here if authentication marked it
                    // so; otherwise a new validation starts.
                    if (model.ConnectionValidated)
                        model.ConnectionInfo.Save(savePassword);
                    else
                    {
                        validatingConnection = true;
                        UpdateEnablingForValidation();

                        labelStatus.Text = TelveTiaResources.StatusValidatingUser;
                        backgroundWorkerValidate.RunWorkerAsync();
                        // The page change is cancelled now and retried when the completion handler
                        // presses Next.
                        e.Cancel = true;
                    }
                }
                else
                    e.Cancel = true;
            }
            else
            {
                // When e.Validate is false, the panel's current info is stored unchecked and
                // nothing is saved.
                model.ConnectionInfo = mileTecConnectionPanel.GetConnectionInfo(savePassword);
            }
        }

        private void MileTecConfiguration_PreActivate(object sender, CancelEventArgs e)
        {
            if (!model.ShowDownloadConfiguration)
                e.Cancel = true;
        }

        #endregion

        #region Controls Event Handlers

        private void mileTecConnectionPanel_HasConnectionInfoChanged(object sender, EventArgs e)
        {
            UpdateWizardNextEnabling();
        }

        private void backgroundWorkerValidate_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread, so it only calls Authenticate and hands on its result.
            e.Result = model.Authenticate();
        }

        private void backgroundWorkerValidate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool success = false;
            if (e.Error != null)
                labelStatus.Text = TelveTiaResources.StatusErrorValidatingUser;
            else
            {
                // A null or non-bool result counts as failure. So does an exception, which shows
                // the error status instead.
                success = (e.Result as bool?) ?? false;
                labelStatus.Text = success
                                       ? String.Empty
                                       : TelveTiaResources.StatusMileTecAccessDenied;
            }

            // The flag must be cleared before pressing Next, because PreChangePage cancels every
            // change while it is set.
            validatingConnection = false;
            UpdateEnablingForValidation();

            if (success)
                GetWizard().PressButton(WizardButtons.Next);
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MileTecConnection));
            this.checkBoxRememberPassword = new CheckBox();
            this.mileTecConnectionPanel = new MileTecConnectionPanel();
            this.groupBoxConnection = new GroupBox();
            this.groupBoxStatuc = new GroupBox();
            this.labelStatus = new Label();
            this.backgroundWorkerValidate = new BackgroundWorker();
            this.groupBoxConnection.SuspendLayout();
            this.groupBoxStatuc.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // checkBoxRememberPassword
            // 
            resources.ApplyResources(this.checkBoxRememberPassword, "checkBoxRememberPassword");
            this.checkBoxRememberPassword.Name = "checkBoxRememberPassword";
            this.checkBoxRememberPassword.UseVisualStyleBackColor = true;
            // 
            // mileTecConnectionPanel
            // 
            resources.ApplyResources(this.mileTecConnectionPanel, "mileTecConnectionPanel");
            this.mileTecConnectionPanel.Name = "mileTecConnectionPanel";
            this.mileTecConnectionPanel.HasConnectionInfoChanged +=
                new EventHandler(this.mileTecConnectionPanel_HasConnectionInfoChanged);
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Controls.Add(this.mileTecConnectionPanel);
            this.groupBoxConnection.Controls.Add(this.checkBoxRememberPassword);
            resources.ApplyResources(this.groupBoxConnection, "groupBoxConnection");
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.TabStop = false;
            // 
            // groupBoxStatuc
            // 
            this.groupBoxStatuc.Controls.Add(this.labelStatus);
            resources.ApplyResources(this.groupBoxStatuc, "groupBoxStatuc");
            this.groupBoxStatuc.Name = "groupBoxStatuc";
            this.groupBoxStatuc.TabStop = false;
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.BackColor = SystemColors.Info;
            this.labelStatus.ForeColor = SystemColors.InfoText;
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.UseMnemonic = false;
            // 
            // backgroundWorkerValidate
            // 
            this.backgroundWorkerValidate.DoWork += new DoWorkEventHandler(this.backgroundWorkerValidate_DoWork);
            this.backgroundWorkerValidate.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(this.backgroundWorkerValidate_RunWorkerCompleted);
            // 
            // MileTecConnection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxStatuc);
            this.Controls.Add(this.groupBoxConnection);
            this.Name = "MileTecConnection";
            this.PreActivate += new CancelEventHandler(this.MileTecConfiguration_PreActivate);
            this.PreChangePage += new EventHandler<WizardPreChangePageArgs>(this.MileTecConfiguration_PreChangePage);
            this.SetActive += new CancelEventHandler(this.MileTecConfiguration_SetActive);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.groupBoxConnection, 0);
            this.Controls.SetChildIndex(this.groupBoxStatuc, 0);
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            this.groupBoxStatuc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
