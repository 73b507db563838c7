using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Class which extends <see cref="NumericUpDown"/> to understand numeric keypad comma as &quot;decimal separator&quot;. And works also properly when in non-english cultures.
    /// </summary>
    public class NumericUpDownWithNumPad : NumericUpDown
    {
        #region Win32 methods

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;
        private const string numPadDecimalSeparator = ".";

        #endregion

        #region Properties

        /// <summary>
        /// Automatically convert pressing numeric keypad decimal point into the correct decimal separator for the current culture.
        /// </summary>
        /// <value>
        /// <c>true</c> if automatically convert all keypad presses into correct decimal separator; otherwise, <c>false</c>.
        /// </value>
        [Description("Convert decimal point from numeric key pad into decimal separator"), Category("Behavior"), DefaultValue(true)]
        public bool AutoConvertNumPadPoint { get; set; }

        /// <summary>
        /// Select the text when the control gets the focus, so that a number can be entered directly.
        /// </summary>
        /// <value>
        /// <c>true</c> if the text is selected when the control gets the focus; otherwise, <c>false</c>.
        /// </value>
        [Description("Select text when the control got the focus so that user can immediatly enter a number using numeric key pad"), Category("Behavior"), DefaultValue(true)]
        public bool SelectTextOnGotFocus { get; set; }

        /// <summary>
        /// Gets or sets the horizontal alignment of the text in the up-down control.
        /// </summary>
        /// <value></value>
        /// <returns>One of the <see cref="T:System.Windows.Forms.HorizontalAlignment"></see> values indicating the horizontal alignment of the text in the control. The default is Right.</returns>
        /// <exception cref="T:System.ComponentModel.InvalidEnumArgumentException">The value specified is outside the range of valid values.</exception>
        [DefaultValue(HorizontalAlignment.Right)]
        public new HorizontalAlignment TextAlign { get { return base.TextAlign; } set { base.TextAlign = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether the thousands separator is inserted in the appropriate locations of the <see cref="P:System.Windows.Forms.NumericUpDown.Value"></see> property for values greater than not one thousand.
        /// </summary>
        /// <value></value>
        /// <returns>true if the thousands separator is inserted; otherwise, false. The default is true.</returns>
        [DefaultValue(true)]
        public new bool ThousandsSeparator { get { return base.ThousandsSeparator; } set { base.ThousandsSeparator = value; } }

        #endregion

        #region Fields
        private TextBox internalTextBox;
        private string decimalSeparator;
        private bool valueChanged;
        private bool numPadPointPasted;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericUpDownWithNumPad"/> class.
        /// </summary>
        public NumericUpDownWithNumPad()
            : base()
        {
            AutoConvertNumPadPoint = true;
            SelectTextOnGotFocus = true;
            TextAlign = HorizontalAlignment.Right;
            ThousandsSeparator = true;
            if (!DesignMode)
            {
                InitializeTextBox();
            }
        }

        // Try to find the internal text box
        private void InitializeTextBox()
        {
            foreach (Control c in this.Controls)
            {
                internalTextBox = c as TextBox;
                if (internalTextBox != null)
                    break;
            }
        }
        #endregion

        #region Event override

        /// <summary>
        /// Processes a command key.
        /// </summary>
        /// <param name="m">A <see cref="T:System.Windows.Forms.Message"></see>, passed by reference, that represents the window message to process.</param>
        /// <returns>
        /// true if the character was processed by the control; otherwise, false.
        /// </returns>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // We need to handle numeric keypad decimal point
            // as decimal separator if user forgot to switch his
            // input to non-english. So if current culture is english
            // we don't need to do anything since we have already a 
            // decimal point
            if (AutoConvertNumPadPoint && m.Msg == WM_KEYDOWN && (Keys)(int)m.WParam == Keys.Decimal && internalTextBox != null && this.DecimalPlaces > 0)
            {
                if (decimalSeparator == null)
                    decimalSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                // if current separator is not a dot, we need to handle
                if (decimalSeparator != numPadDecimalSeparator)
                {
                    // paste the correct decimal separator instead of the pressed point
                    internalTextBox.Paste(decimalSeparator);
                    numPadPointPasted = true;
                    return true;
                }
            }

            // drop the character of the key pressed: its separator is already pasted
            if (numPadPointPasted && m.Msg == WM_CHAR)
            {
                numPadPointPasted = false;
                return true;
            }

            // let the base class manage it
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// An emptied box (no value) stays empty until its value changes, as under .NET (Mono writes the old value back).
        /// </summary>
        protected override void UpdateEditText()
        {
            if (Text.Length > 0 || valueChanged)
                base.UpdateEditText();
            valueChanged = false;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            valueChanged = true;
            base.OnValueChanged(e);
        }

        /// <summary>
        /// OnGotFocus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            // select all on focus cause quick edition
            if (SelectTextOnGotFocus)
            {
                Select(0, Text.Length);
            }

            base.OnGotFocus(e);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears the text in the control.
        /// </summary>
        public void ClearText()
        {
            Text = string.Empty;
        }

        #endregion
    }
}
