/*
 * Binds a pressure unit (Bar, KiloPascal or PSI) to three radio buttons in both directions.
 * Assigning CurrentPressureUnit checks a button, which fires its CheckedChanged handler, and
 * clicks do the same. SetUnitImpl is the single point that updates pressureUnit and raises
 * PressureUnitChanged.
 */
using System;
using System.Windows.Forms;

using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Panels
{
    [System.ComponentModel.DefaultEvent("PressureUnitChanged")]
    public class PressureUnitPanel : UserControl
    {
        private PressureUnit pressureUnit;

        public PressureUnitPanel ( )
        {
            InitializeComponent();
        }

        public event EventHandler PressureUnitChanged;

        public PressureUnit CurrentPressureUnit
        {
            get
            {
                return pressureUnit;
            }
            set
            {
                if ( value != pressureUnit )
                {
                    // Runs before the assignment, so SetUnitImpl, triggered by the check, compares
                    // against the old unit and raises PressureUnitChanged. The assignment then
                    // covers the case where no button matches.
                    CheckPressureUnitRadio(value);
                     pressureUnit = value;
                }
            }
        }

        private void CheckPressureUnitRadio(PressureUnit pressureUnitToCheck)
        {
            RadioButton pressureRadioButton = GetRadioButtonFor(pressureUnitToCheck);

            if (pressureRadioButton != null)
            {
                pressureRadioButton.Checked = true;
            }
            else
            {
                if (pressureUnitToCheck != pressureUnit)
                {
                    // This is the unit being replaced, not the one requested. Its button is
                    // cleared so the panel shows no choice for a unit without a button, and no
                    // event is raised.
                    RadioButton currentPressureUnitRadioButton = GetRadioButtonFor(pressureUnit);

                    if (currentPressureUnitRadioButton != null)
                    {
                        currentPressureUnitRadioButton.Checked = false;
                    }
                }
            }

        }

        private RadioButton GetRadioButtonFor(PressureUnit pressureUnitToCheck )
        {
            RadioButton pressureRadioButton = null;

            // Only three units have buttons here; any other value falls through with null.
            switch (pressureUnitToCheck)
            {
                case PressureUnit.Bar:
                {
                    pressureRadioButton = radioButtonBar;
                    break;
                }
                case PressureUnit.KiloPascal:
                {
                    pressureRadioButton = radioButtonKiloPascal;
                    break;
                }
                case PressureUnit.PSI:
                {
                    pressureRadioButton = radioButtonPsi;
                    break;
                }
            }

            return pressureRadioButton;
        }

        private void SetUnitImpl(RadioButton radioButton, PressureUnit newUnit)
        {
            // Example: with Bar current, choosing PSI fires CheckedChanged for both buttons. Bar
            // is now unchecked and is skipped here; PSI is checked and differs from Bar, so
            // pressureUnit becomes PSI and PressureUnitChanged is raised once.
            if (radioButton.Checked)
            {
                if (newUnit != pressureUnit)
                {
                    pressureUnit = newUnit;

                    if (PressureUnitChanged != null)
                    {
                        PressureUnitChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void PressureUnitPanel_Load(object sender, EventArgs e)
        {
            // Shows the starting unit, which the setter would skip if it equals the field's
            // default. No event follows, since the field already matches.
            CheckPressureUnitRadio( pressureUnit );
        }

        private void radioButtonKiloPascal_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonKiloPascal, PressureUnit.KiloPascal);
        }

        private void radioButtonPsi_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonPsi, PressureUnit.PSI);
        }

        private void radioButtonBar_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonBar, PressureUnit.Bar);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PressureUnitPanel));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.ultraGroupBoxVolume = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonBar = new System.Windows.Forms.RadioButton();
            this.radioButtonKiloPascal = new System.Windows.Forms.RadioButton();
            this.radioButtonPsi = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxVolume)).BeginInit();
            this.ultraGroupBoxVolume.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxVolume
            // 
            resources.ApplyResources(this.ultraGroupBoxVolume, "ultraGroupBoxVolume");
            this.ultraGroupBoxVolume.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)4;
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonBar);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonKiloPascal);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonPsi);
            appearance5.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance5.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData|";
            this.ultraGroupBoxVolume.HeaderAppearance = appearance5;
            this.ultraGroupBoxVolume.Name = "ultraGroupBoxVolume";
            // 
            // radioButtonBar
            // 
            resources.ApplyResources(this.radioButtonBar, "radioButtonBar");
            this.radioButtonBar.Name = "radioButtonBar";
            this.radioButtonBar.TabStop = true;
            this.radioButtonBar.UseVisualStyleBackColor = true;
            this.radioButtonBar.CheckedChanged += new System.EventHandler(this.radioButtonBar_CheckedChanged);
            // 
            // radioButtonKiloPascal
            // 
            resources.ApplyResources(this.radioButtonKiloPascal, "radioButtonKiloPascal");
            this.radioButtonKiloPascal.Name = "radioButtonKiloPascal";
            this.radioButtonKiloPascal.TabStop = true;
            this.radioButtonKiloPascal.UseVisualStyleBackColor = true;
            this.radioButtonKiloPascal.CheckedChanged += new System.EventHandler(this.radioButtonKiloPascal_CheckedChanged);
            // 
            // radioButtonPsi
            // 
            resources.ApplyResources(this.radioButtonPsi, "radioButtonPsi");
            this.radioButtonPsi.Name = "radioButtonPsi";
            this.radioButtonPsi.TabStop = true;
            this.radioButtonPsi.UseVisualStyleBackColor = true;
            this.radioButtonPsi.CheckedChanged += new System.EventHandler(this.radioButtonPsi_CheckedChanged);
            // 
            // PressureUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxVolume);
            this.Name = "PressureUnitPanel";
            this.Load += new System.EventHandler(this.PressureUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxVolume)).EndInit();
            this.ultraGroupBoxVolume.ResumeLayout(false);
            this.ultraGroupBoxVolume.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxVolume;
        private System.Windows.Forms.RadioButton radioButtonBar;
        private System.Windows.Forms.RadioButton radioButtonKiloPascal;
        private System.Windows.Forms.RadioButton radioButtonPsi;
    }
}
