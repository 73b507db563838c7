/*
 * Asks for the password that protects a configuration file. OK returns DialogResult.OK with the
 * typed text in Password; the caller compares it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BriraRa.BraveTia
{
    public class FormCheckPassword : Form
    {
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOK;
        private Button buttonCancel;

        public FormCheckPassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the typed text even after Cancel, so callers check the dialog result first.
        /// </summary>
        public string Password
        {
            get { return this.textBoxPassword.Text; }
        }

        /// <summary>
        /// OK and Cancel close the dialog through their DialogResult values, and Enter and Escape
        /// press them through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(12, 15);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "This configuration is protected. Enter its &password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(15, 36);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(297, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(156, 70);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(237, 70);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            // 
            // FormCheckPassword
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 105);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
