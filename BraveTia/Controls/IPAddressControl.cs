/*
 * A text box for an IPv4 address in dotted form (four numbers from 0 to 255). IPAddress is null while
 * the text is empty or no such address; ValidateIPAddress tells the user so.
 */
using System;
using System.Globalization;
using System.Net;
using System.Windows.Forms;

namespace BriraRa.BraveTia.Controls
{
    public class IPAddressControl : TextBox
    {
        public IPAddressControl()
        {
            this.MaxLength = 15;
        }

        public IPAddress IPAddress
        {
            get { return Parse(this.Text); }
            set { this.Text = (value != null) ? value.ToString() : string.Empty; }
        }

        /// <summary>
        /// True when the text is an IPv4 address; otherwise shows a warning and selects the text.
        /// </summary>
        public bool ValidateIPAddress()
        {
            if (Parse(this.Text) != null)
            {
                return true;
            }

            Focus();
            SelectAll();
            MessageBox.Show(FindForm(), string.Format(CultureInfo.CurrentCulture, "\"{0}\" is not a valid IP address.", this.Text),
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private static IPAddress Parse(string text)
        {
            string[] parts = text.Trim().Split('.');
            if (parts.Length != 4)
            {
                return null;
            }

            var bytes = new byte[4];
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Length == 0 || parts[i].Length > 3 ||
                    !byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return null;
                }
            }
            return new IPAddress(bytes);
        }
    }
}
