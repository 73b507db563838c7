/*
 * Binds a rainfall unit, Inches or Millimeters, to two radio buttons. CurrentRainUnit checks the
 * matching button from code, and each button's CheckedChanged calls SetUnitImpl. Only SetUnitImpl
 * updates rainUnit and raises RainUnitChanged, so changes from code and from clicks both notify
 * the host.
 */
using System;
using System.Windows.Forms;

using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Panels
{
    [System.ComponentModel.DefaultEvent("RainUnitChanged")]
    public class RainUnitPanel : UserControl
    {
        private RainUnit rainUnit;

        public RainUnitPanel ( )
        {
            InitializeComponent();
        }

        public event EventHandler RainUnitChanged;

        public RainUnit CurrentRainUnit
        {
            get
            {
                return rainUnit;
            }
            set
            {
                // A repeated value is ignored entirely. For a new one, the button is checked while
                // rainUnit still holds the old unit, so the check itself raises RainUnitChanged
                // through SetUnitImpl. The assignment afterwards matters only for a unit with no
                // button.
                if ( value != rainUnit )
                {
                    CheckRainUnitRadio(value);
                     rainUnit = value;
                }
            }
        }

        private void CheckRainUnitRadio(RainUnit rainUnitToCheck)
        {
            RadioButton rainRadioButton = GetRadioButtonFor(rainUnitToCheck);

            if (rainRadioButton != null)
            {
                rainRadioButton.Checked = true;
            }
            else
            {
                if (rainUnitToCheck != rainUnit)
                {
                    RadioButton currentRainUnitRadioButton = GetRadioButtonFor(rainUnit);

                    if (currentRainUnitRadioButton != null)
                    {
                        currentRainUnitRadioButton.Checked = false;
                    }
                }
            }

        }

        /// <summary>
        /// Returns null for any RainUnit value other than Inches and Millimeters;
        /// CheckRainUnitRadio then clears the current button instead.
        /// </summary>
        private RadioButton GetRadioButtonFor(RainUnit rainUnitToCheck )
        {
            RadioButton rainRadioButton = null;

            switch (rainUnitToCheck)
            {
                case RainUnit.Inches:
                {
                    rainRadioButton = radioButtonRainInches;
                    break;
                }
                case RainUnit.Millimeters:
                {
                    rainRadioButton = radioButtonRainMillimeters;
                    break;
                }
            }

            return rainRadioButton;
        }

        private void SetUnitImpl(RadioButton radioButton, RainUnit newUnit)
        {
            // With two buttons, every switch fires CheckedChanged twice, once for the button
            // losing its check. That call fails this test, so RainUnitChanged is raised once per
            // switch.
            if (radioButton.Checked)
            {
                if (newUnit != rainUnit)
                {
                    rainUnit = newUnit;

                    if (RainUnitChanged != null)
                    {
                        RainUnitChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void radioButtonRainMillimeters_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonRainMillimeters, RainUnit.Millimeters);
        }

        private void radioButtonRainInches_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonRainInches, RainUnit.Inches);
        }

        private void RainUnitPanel_Load(object sender, EventArgs e)
        {
            // Checks the button for the initial rainUnit, which the setter would skip when it
            // equals the default. SetUnitImpl sees no change and raises nothing.
            CheckRainUnitRadio( rainUnit );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates both buttons before the group box that holds them, applies text and layout from
        /// the panel's resources, and wires the CheckedChanged and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RainUnitPanel));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.radioButtonRainMillimeters = new System.Windows.Forms.RadioButton();
            this.radioButtonRainInches = new System.Windows.Forms.RadioButton();
            this.ultraGroupBoxRain = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxRain)).BeginInit();
            this.ultraGroupBoxRain.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonRainMillimeters
            // 
            resources.ApplyResources(this.radioButtonRainMillimeters, "radioButtonRainMillimeters");
            this.radioButtonRainMillimeters.Name = "radioButtonRainMillimeters";
            this.radioButtonRainMillimeters.TabStop = true;
            this.radioButtonRainMillimeters.UseVisualStyleBackColor = true;
            this.radioButtonRainMillimeters.CheckedChanged += new System.EventHandler(this.radioButtonRainMillimeters_CheckedChanged);
            // 
            // radioButtonRainInches
            // 
            resources.ApplyResources(this.radioButtonRainInches, "radioButtonRainInches");
            this.radioButtonRainInches.Name = "radioButtonRainInches";
            this.radioButtonRainInches.TabStop = true;
            this.radioButtonRainInches.UseVisualStyleBackColor = true;
            this.radioButtonRainInches.CheckedChanged += new System.EventHandler(this.radioButtonRainInches_CheckedChanged);
            // 
            // ultraGroupBoxRain
            // 
            this.ultraGroupBoxRain.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)4;
            this.ultraGroupBoxRain.Controls.Add(this.radioButtonRainInches);
            this.ultraGroupBoxRain.Controls.Add(this.radioButtonRainMillimeters);
            resources.ApplyResources(this.ultraGroupBoxRain, "ultraGroupBoxRain");
            appearance4.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance4.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.ultraGroupBoxRain.HeaderAppearance = appearance4;
            this.ultraGroupBoxRain.Name = "ultraGroupBoxRain";
            // 
            // RainUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxRain);
            this.Name = "RainUnitPanel";
            this.Load += new System.EventHandler(this.RainUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxRain)).EndInit();
            this.ultraGroupBoxRain.ResumeLayout(false);
            this.ultraGroupBoxRain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioButtonRainMillimeters;
        private System.Windows.Forms.RadioButton radioButtonRainInches;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxRain;
    }
}
