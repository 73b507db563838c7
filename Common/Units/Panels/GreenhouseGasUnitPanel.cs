/*
 * Keeps one greenhouse-gas mass unit in a field and shows it on four radio buttons, with changes
 * flowing both ways. Code assigns CurrentGreenhouseGasUnit, which checks the matching button. That
 * check, like a user click, fires the button's CheckedChanged handler, which goes through
 * SetUnitImpl to store the unit and raise GreenhouseUnitChanged. Load checks the button for the
 * starting unit.
 */
using System;
using System.Windows.Forms;

using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Panels
{
    [System.ComponentModel.DefaultEvent("GreenhouseUnitChanged")]
    public class GreenhouseGasUnitPanel : UserControl
    {
        private GreenhouseGasUnit greenhouseGasUnit;

        public GreenhouseGasUnitPanel ( )
        {
            InitializeComponent();
        }

        public event EventHandler GreenhouseUnitChanged;

        public GreenhouseGasUnit CurrentGreenhouseGasUnit
        {
            get
            {
                return greenhouseGasUnit;
            }
            set
            {
                if ( value != greenhouseGasUnit )
                {
                    // Checking first matters: the CheckedChanged it fires reaches SetUnitImpl
                    // while the field still holds the old unit, so changes made from code also
                    // raise GreenhouseUnitChanged. The assignment below only makes a difference
                    // for a unit with no button, and that unit is stored without an event.
                    CheckGreenhouseGasUnitRadio(value);
                     greenhouseGasUnit = value;
                }
            }
        }

        /// <summary>
        /// A unit that has a button gets it checked, and the group clears the others. A unit
        /// without a button, for which GetRadioButtonFor returns null, instead unchecks the current
        /// unit's button and leaves none checked. That unchecking reaches SetUnitImpl with Checked
        /// false and raises nothing.
        /// </summary>
        private void CheckGreenhouseGasUnitRadio(GreenhouseGasUnit greenhouseGasUnitToCheck)
        {
            RadioButton greenhouseGasUnitRadioButton = GetRadioButtonFor(greenhouseGasUnitToCheck);

            if (greenhouseGasUnitRadioButton != null)
            {
                greenhouseGasUnitRadioButton.Checked = true;
            }
            else
            {
                if (greenhouseGasUnitToCheck != greenhouseGasUnit)
                {
                    RadioButton currentGreenhouseGasUnitRadioButton = GetRadioButtonFor(greenhouseGasUnit);

                    if (currentGreenhouseGasUnitRadioButton != null)
                    {
                        currentGreenhouseGasUnitRadioButton.Checked = false;
                    }
                }
            }

        }

        private RadioButton GetRadioButtonFor(GreenhouseGasUnit greenhouseGasUnitToCheck )
        {
            RadioButton greenhouseGasUnitRadioButton = null;

            switch (greenhouseGasUnitToCheck)
            {
                case GreenhouseGasUnit.Kilograms:
                {
                    greenhouseGasUnitRadioButton = radioButtonGhgKilograms;
                    break;
                }
                case GreenhouseGasUnit.Pounds:
                {
                    greenhouseGasUnitRadioButton = radioButtonGhgPounds;
                    break;
                }
                case GreenhouseGasUnit.Tons:
                {
                    greenhouseGasUnitRadioButton = radioButtonGhgTons;
                    break;
                }
                case GreenhouseGasUnit.USTons:
                {
                    greenhouseGasUnitRadioButton = radioButtonGhgUSTons;
                    break;
                }
            }

            return greenhouseGasUnitRadioButton;
        }

        private void SetUnitImpl(RadioButton radioButton, GreenhouseGasUnit newUnit)
        {
            // The button being cleared and the one being checked both fire CheckedChanged, but
            // only the checked one passes this test. Example: Kilograms is current and the user
            // clicks Pounds. The Kilograms call is ignored, Pounds differs from Kilograms, so
            // Pounds is stored and the event is raised once.
            if (radioButton.Checked)
            {
                if (newUnit != greenhouseGasUnit)
                {
                    greenhouseGasUnit = newUnit;

                    if (GreenhouseUnitChanged != null)
                    {
                        GreenhouseUnitChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void radioButtonGhgKilograms_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonGhgKilograms, GreenhouseGasUnit.Kilograms);
        }

        private void radioButtonGhgTons_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonGhgTons, GreenhouseGasUnit.Tons);
        }

        private void radioButtonGhgUSTons_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonGhgUSTons, GreenhouseGasUnit.USTons);
        }

        private void radioButtonGhgPounds_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonGhgPounds, GreenhouseGasUnit.Pounds);
        }

        private void GreenhouseGasUnitPanel_Load(object sender, EventArgs e)
        {
            // The setter skips a value equal to the field, so without this the field's default
            // unit would show no checked button. The field already matches here, so no event is
            // raised at load.
            CheckGreenhouseGasUnitRadio( greenhouseGasUnit );
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GreenhouseGasUnitPanel));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraGroupBoxLength = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonGhgTons = new System.Windows.Forms.RadioButton();
            this.radioButtonGhgPounds = new System.Windows.Forms.RadioButton();
            this.radioButtonGhgUSTons = new System.Windows.Forms.RadioButton();
            this.radioButtonGhgKilograms = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxLength)).BeginInit();
            this.ultraGroupBoxLength.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxLength
            // 
            resources.ApplyResources(this.ultraGroupBoxLength, "ultraGroupBoxLength");
            this.ultraGroupBoxLength.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)4;
            this.ultraGroupBoxLength.Controls.Add(this.radioButtonGhgTons);
            this.ultraGroupBoxLength.Controls.Add(this.radioButtonGhgPounds);
            this.ultraGroupBoxLength.Controls.Add(this.radioButtonGhgUSTons);
            this.ultraGroupBoxLength.Controls.Add(this.radioButtonGhgKilograms);
            appearance2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance2.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.ultraGroupBoxLength.HeaderAppearance = appearance2;
            this.ultraGroupBoxLength.Name = "ultraGroupBoxLength";
            // 
            // radioButtonGhgTons
            // 
            resources.ApplyResources(this.radioButtonGhgTons, "radioButtonGhgTons");
            this.radioButtonGhgTons.Name = "radioButtonGhgTons";
            this.radioButtonGhgTons.TabStop = true;
            this.radioButtonGhgTons.UseVisualStyleBackColor = true;
            this.radioButtonGhgTons.CheckedChanged += new System.EventHandler(this.radioButtonGhgTons_CheckedChanged);
            // 
            // radioButtonGhgPounds
            // 
            resources.ApplyResources(this.radioButtonGhgPounds, "radioButtonGhgPounds");
            this.radioButtonGhgPounds.Name = "radioButtonGhgPounds";
            this.radioButtonGhgPounds.UseVisualStyleBackColor = true;
            this.radioButtonGhgPounds.CheckedChanged += new System.EventHandler(this.radioButtonGhgPounds_CheckedChanged);
            // 
            // radioButtonGhgUSTons
            // 
            resources.ApplyResources(this.radioButtonGhgUSTons, "radioButtonGhgUSTons");
            this.radioButtonGhgUSTons.Name = "radioButtonGhgUSTons";
            this.radioButtonGhgUSTons.UseVisualStyleBackColor = true;
            this.radioButtonGhgUSTons.CheckedChanged += new System.EventHandler(this.radioButtonGhgUSTons_CheckedChanged);
            // 
            // radioButtonGhgKilograms
            // 
            resources.ApplyResources(this.radioButtonGhgKilograms, "radioButtonGhgKilograms");
            this.radioButtonGhgKilograms.Name = "radioButtonGhgKilograms";
            this.radioButtonGhgKilograms.UseVisualStyleBackColor = true;
            this.radioButtonGhgKilograms.CheckedChanged += new System.EventHandler(this.radioButtonGhgKilograms_CheckedChanged);
            // 
            // GreenhouseGasUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxLength);
            this.Name = "GreenhouseGasUnitPanel";
            this.Load += new System.EventHandler(this.GreenhouseGasUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxLength)).EndInit();
            this.ultraGroupBoxLength.ResumeLayout(false);
            this.ultraGroupBoxLength.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxLength;
        private System.Windows.Forms.RadioButton radioButtonGhgTons;
        private System.Windows.Forms.RadioButton radioButtonGhgPounds;
        private System.Windows.Forms.RadioButton radioButtonGhgUSTons;
        private System.Windows.Forms.RadioButton radioButtonGhgKilograms;
    }
}
