/*
 * Binds a length unit to four radio buttons in both directions. CurrentLengthUnit checks a button
 * from code, and every button's CheckedChanged leads to SetUnitImpl. That method alone updates
 * lengthUnit and raises LengthUnitChanged, whether the change came from a click or from the
 * setter.
 */
using System;
using System.Windows.Forms;

using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Panels
{
    [System.ComponentModel.DefaultEvent("LengthUnitChanged")]
    public class LengthUnitPanel : UserControl
    {
        /// <summary>
        /// Starts at LengthUnit's default value; LengthUnitPanel_Load shows it by checking its
        /// button.
        /// </summary>
        private LengthUnit lengthUnit;

        public LengthUnitPanel ( )
        {
            InitializeComponent();
        }

        public event EventHandler LengthUnitChanged;

        public LengthUnit CurrentLengthUnit
        {
            get
            {
                return lengthUnit;
            }
            set
            {
                // An equal value returns early, so reassigning the current unit neither touches
                // the buttons nor raises LengthUnitChanged. For a new unit, the radio is checked
                // while lengthUnit still holds the old value, which lets SetUnitImpl see a change
                // and raise the event.
                if ( value != lengthUnit )
                {
                    CheckLengthUnitRadio(value);
                     lengthUnit = value;
                }
            }
        }

        private void CheckLengthUnitRadio(LengthUnit lengthUnitToCheck)
        {
            RadioButton lengthRadioButton = GetRadioButtonFor(lengthUnitToCheck);

            if (lengthRadioButton != null)
            {
                lengthRadioButton.Checked = true;
            }
            else
            {
                // Reached only for a unit that has no button. Example: the field is Feet and such
                // a unit is assigned. The Feet button is unchecked, the setter then stores the new
                // unit, and no event is raised because SetUnitImpl ignores unchecked buttons.
                if (lengthUnitToCheck != lengthUnit)
                {
                    RadioButton currentLengthUnitRadioButton = GetRadioButtonFor(lengthUnit);

                    if (currentLengthUnitRadioButton != null)
                    {
                        currentLengthUnitRadioButton.Checked = false;
                    }
                }
            }

        }

        private RadioButton GetRadioButtonFor(LengthUnit lengthUnitToCheck )
        {
            RadioButton lengthRadioButton = null;

            switch (lengthUnitToCheck)
            {
                case LengthUnit.Centimeters:
                {
                    lengthRadioButton = radioButtonLengthCentimeters;
                    break;
                }
                case LengthUnit.Feet:
                {
                    lengthRadioButton = radioButtonLengthFeet;
                    break;
                }
                case LengthUnit.Inches:
                {
                    lengthRadioButton = radioButtonLengthInches;
                    break;
                }
                case LengthUnit.Meters:
                {
                    lengthRadioButton = radioButtonLengthMeters;
                    break;
                }
            }

            return lengthRadioButton;
        }

        private void SetUnitImpl(RadioButton radioButton, LengthUnit newUnit)
        {
            // Filters out the CheckedChanged fired by the button being cleared, so only the newly
            // checked button can store its unit. The equality test stops a repeat event when Load
            // re-checks the current unit.
            if (radioButton.Checked)
            {
                if (newUnit != lengthUnit)
                {
                    lengthUnit = newUnit;

                    if (LengthUnitChanged != null)
                    {
                        LengthUnitChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void radioButtonLengthMeters_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonLengthMeters, LengthUnit.Meters);
        }

        private void radioButtonLengthFeet_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonLengthFeet, LengthUnit.Feet);
        }

        private void radioButtonLengthCentimeters_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonLengthCentimeters, LengthUnit.Centimeters);
        }

        private void radioButtonLengthInches_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonLengthInches, LengthUnit.Inches);
        }

        private void LengthUnitPanel_Load(object sender, EventArgs e)
        {
            CheckLengthUnitRadio( lengthUnit );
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
        /// Creates the group box and four buttons, applies text and layout from the panel's
        /// resources, and wires the CheckedChanged and Load handlers that the logic above depends
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LengthUnitPanel));
            this.ultraGroupBoxLength = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonLengthFeet = new System.Windows.Forms.RadioButton();
            this.radioButtonLengthInches = new System.Windows.Forms.RadioButton();
            this.radioButtonLengthCentimeters = new System.Windows.Forms.RadioButton();
            this.radioButtonLengthMeters = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxLength)).BeginInit();
            this.ultraGroupBoxLength.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxLength
            // 
            this.ultraGroupBoxLength.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)4;
            this.ultraGroupBoxLength.Controls.Add(this.radioButtonLengthFeet);
            this.ultraGroupBoxLength.Controls.Add(this.radioButtonLengthInches);
            this.ultraGroupBoxLength.Controls.Add(this.radioButtonLengthCentimeters);
            this.ultraGroupBoxLength.Controls.Add(this.radioButtonLengthMeters);
            resources.ApplyResources(this.ultraGroupBoxLength, "ultraGroupBoxLength");
            appearance2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance2.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.ultraGroupBoxLength.HeaderAppearance = appearance2;
            this.ultraGroupBoxLength.Name = "ultraGroupBoxLength";
            // 
            // radioButtonLengthFeet
            // 
            resources.ApplyResources(this.radioButtonLengthFeet, "radioButtonLengthFeet");
            this.radioButtonLengthFeet.Name = "radioButtonLengthFeet";
            this.radioButtonLengthFeet.TabStop = true;
            this.radioButtonLengthFeet.UseVisualStyleBackColor = true;
            this.radioButtonLengthFeet.CheckedChanged += new System.EventHandler(this.radioButtonLengthFeet_CheckedChanged);
            // 
            // radioButtonLengthInches
            // 
            resources.ApplyResources(this.radioButtonLengthInches, "radioButtonLengthInches");
            this.radioButtonLengthInches.Name = "radioButtonLengthInches";
            this.radioButtonLengthInches.UseVisualStyleBackColor = true;
            this.radioButtonLengthInches.CheckedChanged += new System.EventHandler(this.radioButtonLengthInches_CheckedChanged);
            // 
            // radioButtonLengthCentimeters
            // 
            resources.ApplyResources(this.radioButtonLengthCentimeters, "radioButtonLengthCentimeters");
            this.radioButtonLengthCentimeters.Name = "radioButtonLengthCentimeters";
            this.radioButtonLengthCentimeters.UseVisualStyleBackColor = true;
            this.radioButtonLengthCentimeters.CheckedChanged += new System.EventHandler(this.radioButtonLengthCentimeters_CheckedChanged);
            // 
            // radioButtonLengthMeters
            // 
            resources.ApplyResources(this.radioButtonLengthMeters, "radioButtonLengthMeters");
            this.radioButtonLengthMeters.Name = "radioButtonLengthMeters";
            this.radioButtonLengthMeters.UseVisualStyleBackColor = true;
            this.radioButtonLengthMeters.CheckedChanged += new System.EventHandler(this.radioButtonLengthMeters_CheckedChanged);
            // 
            // LengthUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxLength);
            this.Name = "LengthUnitPanel";
            this.Load += new System.EventHandler(this.LengthUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxLength)).EndInit();
            this.ultraGroupBoxLength.ResumeLayout(false);
            this.ultraGroupBoxLength.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxLength;
        private System.Windows.Forms.RadioButton radioButtonLengthFeet;
        private System.Windows.Forms.RadioButton radioButtonLengthInches;
        private System.Windows.Forms.RadioButton radioButtonLengthCentimeters;
        private System.Windows.Forms.RadioButton radioButtonLengthMeters;
    }
}
