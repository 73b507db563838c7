using System.Windows.Forms;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Extension to LinkLabel to enable mnemonics and space pressing
    /// </summary>
    public class LinkLabelWithMnemonic : LinkLabel
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="LinkLabelWithMnemonic"/> class
        /// </summary>
        public LinkLabelWithMnemonic()
            : base()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Let the user press space key to send the click event on the label
        /// </summary>
        /// <param name="keyData">The key data</param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // handle only space
            if (keyData == Keys.Space && Focused)
            {
                // send the link clicked event
                this.OnLinkClicked(new LinkLabelLinkClickedEventArgs(this.Links[0], MouseButtons.None));
                return true;
            }

            // do normal keys handling
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Let user use mnemonic/shortcut key to send the click event on the label
        /// </summary>
        /// <param name="charCode">The character code</param>
        /// <returns></returns>
        protected override bool ProcessMnemonic(char charCode)
        {
            if (base.ProcessMnemonic(charCode))
            {
                if (this.Links.Count == 0)
                    return false;

                // trigger the Click event to notify the user
                this.OnLinkClicked(new LinkLabelLinkClickedEventArgs(this.Links[0], MouseButtons.None));
                return true;
            }
            return false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// See base class
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return true; }
        }

        #endregion
    }
}
