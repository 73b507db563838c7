/*
 * The fields of a MileTec account: the server (left empty for the default one), the user and the
 * password. HasConnectionInfo tells whether a user and a password are typed; it raises
 * HasConnectionInfoChanged when that changes.
 */
using System;
using System.Windows.Forms;
using BriraRa.MileTec.Client.Models;

namespace BriraRa.MileTec.Client.Forms
{
    /// <summary>
    /// FormUserAuthentification uses the panel this way: LoadFrom fills the fields,
    /// HasConnectionInfoChanged switches its OK button on and off, and PreValidateConnectionInfo
    /// builds the account it sends.
    /// </summary>
    public class MileTecConnectionPanel : UserControl
    {
        /// <summary>
        /// This holds the result of the last TextChanged check. It starts false, so the event is
        /// raised only when the result flips.
        /// </summary>
        private bool hasConnectionInfo;

        private Label labelServer;
        private TextBox textBoxServer;
        private Label labelUser;
        private TextBox textBoxUser;
        private Label labelPassword;
        private TextBox textBoxPassword;

        public MileTecConnectionPanel()
        {
            InitializeComponent();
        }

        public event EventHandler HasConnectionInfoChanged;

        public bool HasConnectionInfo
        {
            get { return this.hasConnectionInfo; }
        }

        /// <summary>
        /// The server and user are trimmed, but the password is kept as typed. For example, " bob "
        /// gives the user "bob", while a password made only of spaces still counts as present.
        /// </summary>
        public MileTecConnectionInfo GetConnectionInfo(bool savePassword)
        {
            return new MileTecConnectionInfo
            {
                ServerAddress = this.textBoxServer.Text.Trim(),
                User = this.textBoxUser.Text.Trim(),
                Password = this.textBoxPassword.Text,
                SavePassword = savePassword
            };
        }

        public void LoadFrom(MileTecConnectionInfo connectionInfo)
        {
            // Setting Text on the user and password boxes raises their TextChanged handler, which
            // updates hasConnectionInfo and may raise HasConnectionInfoChanged.
            this.textBoxServer.Text = connectionInfo.ServerAddress;
            this.textBoxUser.Text = connectionInfo.User;
            this.textBoxPassword.Text = connectionInfo.Password;
        }

        /// <summary>
        /// Checks the fields before the account is sent to a server: a user, a password, and a server
        /// left empty or given as an http or https address. The faulty field gets the focus.
        /// </summary>
        public bool PreValidateConnectionInfo(bool savePassword, out MileTecConnectionInfo connectionInfo)
        {
            connectionInfo = GetConnectionInfo(savePassword);

            Control faultyField = null;
            // The server is checked first, and the check stops at the first faulty field. Only a
            // bad server shows a message box; an empty user or password just receives the focus.
            if (connectionInfo.ServerAddress.Length > 0 && !IsWebAddress(connectionInfo.ServerAddress))
            {
                MessageBox.Show(this.ParentForm, "The server must be a web address, starting with http:// or https://.",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                faultyField = this.textBoxServer;
            }
            else if (connectionInfo.User.Length == 0)
            {
                faultyField = this.textBoxUser;
            }
            else if (connectionInfo.Password.Length == 0)
            {
                faultyField = this.textBoxPassword;
            }

            if (faultyField != null)
            {
                faultyField.Focus();
                // On failure the out value is null, so the caller never gets an account that
                // failed the check.
                connectionInfo = null;
                return false;
            }
            return true;
        }

        private static bool IsWebAddress(string address)
        {
            Uri uri;
            return Uri.TryCreate(address, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // This is the same user and password rule as PreValidateConnectionInfo. It ignores the
            // server, so an enabled OK can still meet a rejected server address.
            bool hasInfo = this.textBoxUser.Text.Trim().Length > 0 && this.textBoxPassword.Text.Length > 0;
            if (hasInfo != this.hasConnectionInfo)
            {
                this.hasConnectionInfo = hasInfo;
                if (HasConnectionInfoChanged != null)
                {
                    HasConnectionInfoChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only the user and password boxes are wired to textBox_TextChanged, so editing the server
        /// never changes HasConnectionInfo.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelServer = new Label();
            this.textBoxServer = new TextBox();
            this.labelUser = new Label();
            this.textBoxUser = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.SuspendLayout();
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(0, 6);
            this.labelServer.Name = "labelServer";
            this.labelServer.Text = "&Server:";
            // 
            // textBoxServer
            // 
            this.textBoxServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxServer.Location = new System.Drawing.Point(90, 3);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(260, 20);
            this.textBoxServer.TabIndex = 1;
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(0, 32);
            this.labelUser.Name = "labelUser";
            this.labelUser.TabIndex = 2;
            this.labelUser.Text = "&User name:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxUser.Location = new System.Drawing.Point(90, 29);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(260, 20);
            this.textBoxUser.TabIndex = 3;
            this.textBoxUser.TextChanged += new EventHandler(this.textBox_TextChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(0, 58);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "&Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPassword.Location = new System.Drawing.Point(90, 55);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(260, 20);
            this.textBoxPassword.TabIndex = 5;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new EventHandler(this.textBox_TextChanged);
            // 
            // MileTecConnectionPanel
            // 
            this.Controls.Add(this.labelServer);
            this.Controls.Add(this.textBoxServer);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Name = "MileTecConnectionPanel";
            this.Size = new System.Drawing.Size(353, 78);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
