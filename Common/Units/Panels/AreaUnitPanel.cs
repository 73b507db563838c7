/*
 * Keeps the selected area unit in one field and mirrors it on two radio buttons, raising
 * AreaUnitChanged whenever a checked button changes the stored unit. A user click and a
 * programmatic CurrentAreaUnit set both end in SetUnitImpl through the button's CheckedChanged
 * handler. A unit that has no button only clears the radio selection and raises nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Panels
{
    [DefaultEvent("AreaUnitChanged")]
    public class AreaUnitPanel : UserControl
    {
        private AreaUnit areaUnit;

        private IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxArea;
        private RadioButton radioButtonAreaSquaredFeet;
        private RadioButton radioButtonAreaSquaredMeters;

        public AreaUnitPanel()
        {
            this.InitializeComponent();
        }

        public event EventHandler AreaUnitChanged;

        public AreaUnit CurrentAreaUnit
        {
            get { return this.areaUnit; }
            // Example: with SquaredMeters stored, setting SquaredFeet checks the feet button,
            // whose handler stores SquaredFeet and raises AreaUnitChanged before the assignment
            // below, which then changes nothing; setting Unknown unchecks the meters button,
            // raises no event and stores Unknown here.
            set
            {
                if (value != this.areaUnit)
                {
                    this.CheckAreaUnitRadio(value);
                    this.areaUnit = value;
                }
            }
        }

        private void CheckAreaUnitRadio(AreaUnit areaUnitToCheck)
        {
            RadioButton radioButtonToCheck = this.GetRadioButtonFor(areaUnitToCheck);
            if (radioButtonToCheck != null)
            {
                radioButtonToCheck.Checked = true;
            }
            else
            {
                // Always true when called from the setter; from the Load handler the argument
                // equals the field, so a stored unit without a button leaves the buttons alone.
                if (areaUnitToCheck != this.areaUnit)
                {
                    RadioButton radioButtonToUncheck = this.GetRadioButtonFor(this.areaUnit);
                    if (radioButtonToUncheck != null)
                    {
                        radioButtonToUncheck.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for Unknown and any value without a button, which CheckAreaUnitRadio treats
        /// as nothing to check.
        /// </summary>
        private RadioButton GetRadioButtonFor(AreaUnit areaUnitToCheck)
        {
            RadioButton radioButtonToCheck = null;
            switch (areaUnitToCheck)
            {
                case AreaUnit.SquaredFeet:
                    radioButtonToCheck = this.radioButtonAreaSquaredFeet;
                    break;
                case AreaUnit.SquaredMeters:
                    radioButtonToCheck = this.radioButtonAreaSquaredMeters;
                    break;
                case AreaUnit.None:
                    break;
                default:
                    break;
            }
            return radioButtonToCheck;
        }

        private void SetUnitImpl(RadioButton radioButton, AreaUnit newUnit)
        {
            // Checked is tested because the button being unchecked also fires CheckedChanged; the
            // equality test keeps a re-check of the current unit, as on Load, from raising the
            // event.
            if ((radioButton.Checked) && (newUnit != this.areaUnit))
            {
                this.areaUnit = newUnit;
                if (this.AreaUnitChanged != null)
                {
                    this.AreaUnitChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private void AreaUnitPanel_Load(object sender, EventArgs e)
        {
            this.CheckAreaUnitRadio(this.areaUnit);
        }

        private void radioButtonAreaSquaredMeters_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonAreaSquaredMeters, AreaUnit.SquaredMeters);
        }

        private void radioButtonAreaSquaredFeet_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonAreaSquaredFeet, AreaUnit.SquaredFeet);
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaUnitPanel));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.ultraGroupBoxArea = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonAreaSquaredFeet = new System.Windows.Forms.RadioButton();
            this.radioButtonAreaSquaredMeters = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxArea)).BeginInit();
            this.ultraGroupBoxArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxArea
            // 
            resources.ApplyResources(this.ultraGroupBoxArea, "ultraGroupBoxArea");
            this.ultraGroupBoxArea.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBoxArea.Controls.Add(this.radioButtonAreaSquaredFeet);
            this.ultraGroupBoxArea.Controls.Add(this.radioButtonAreaSquaredMeters);
            appearance4.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance4.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            this.ultraGroupBoxArea.HeaderAppearance = appearance4;
            this.ultraGroupBoxArea.Name = "ultraGroupBoxArea";
            // 
            // radioButtonAreaSquaredFeet
            // 
            resources.ApplyResources(this.radioButtonAreaSquaredFeet, "radioButtonAreaSquaredFeet");
            this.radioButtonAreaSquaredFeet.Name = "radioButtonAreaSquaredFeet";
            this.radioButtonAreaSquaredFeet.TabStop = true;
            this.radioButtonAreaSquaredFeet.UseVisualStyleBackColor = true;
            this.radioButtonAreaSquaredFeet.CheckedChanged += new System.EventHandler(this.radioButtonAreaSquaredFeet_CheckedChanged);
            // 
            // radioButtonAreaSquaredMeters
            // 
            resources.ApplyResources(this.radioButtonAreaSquaredMeters, "radioButtonAreaSquaredMeters");
            this.radioButtonAreaSquaredMeters.Name = "radioButtonAreaSquaredMeters";
            this.radioButtonAreaSquaredMeters.TabStop = true;
            this.radioButtonAreaSquaredMeters.UseVisualStyleBackColor = true;
            this.radioButtonAreaSquaredMeters.CheckedChanged += new System.EventHandler(this.radioButtonAreaSquaredMeters_CheckedChanged);
            // 
            // AreaUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxArea);
            this.Name = "AreaUnitPanel";
            this.Load += new System.EventHandler(this.AreaUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxArea)).EndInit();
            this.ultraGroupBoxArea.ResumeLayout(false);
            this.ultraGroupBoxArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
