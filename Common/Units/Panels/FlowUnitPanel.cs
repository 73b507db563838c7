/*
 * Keeps the selected water flow unit in one field and mirrors it on eight radio buttons, raising
 * FlowUnitChanged whenever a checked button changes the stored unit. Each button's CheckedChanged
 * handler passes its button and unit to SetUnitImpl, which is the only place the event is raised.
 * A CurrentFlowUnit set with a mapped unit checks that button and so takes the same path as a user
 * click. A unit without a button, such as Unknown, only clears the current selection and is stored
 * silently.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Panels
{
    [DefaultEvent("FlowUnitChanged")]
    public class FlowUnitPanel : UserControl
    {
        private FlowUnit flowUnit;

        private IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxFlow;
        private RadioButton radioButtonUSGallonsPerMinute;
        private RadioButton radioButtonLitersPerSecond;
        private RadioButton radioButtonCubicMetersPerDay;
        private RadioButton radioButtonMillionsOfUSGallonsPerDay;
        private RadioButton radioButtonUKGallonsPerMinute;
        private RadioButton radioButtonMillionsOfUKGallonsPerDay;
        private RadioButton radioButtonCubicFeetPerSecond;
        private RadioButton radioButtonCubicMetersPerHour;

        public FlowUnitPanel()
        {
            this.InitializeComponent();
        }

        public event EventHandler FlowUnitChanged;

        /// <summary>
        /// Example: with CubicMetersPerHour stored, setting LitersPerSecond checks that button; its
        /// handler sees Checked true and a unit that differs from the field, so it stores
        /// LitersPerSecond and raises FlowUnitChanged, and the assignment below then repeats the
        /// value. Setting Unknown instead unchecks the cubic-meters-per-hour button and stores
        /// Unknown without an event.
        /// </summary>
        public FlowUnit CurrentFlowUnit
        {
            get { return this.flowUnit; }
            set
            {
                if (value != this.flowUnit)
                {
                    this.CheckFlowUnitRadio(value);
                    this.flowUnit = value;
                }
            }
        }

        /// <summary>
        /// Moves the radio selection to match a unit: a mapped unit gets its button checked, which
        /// runs that button's handler, while an unmapped unit clears the button of the currently
        /// stored unit so no earlier choice stays checked.
        /// </summary>
        private void CheckFlowUnitRadio(FlowUnit flowUnitToCheck)
        {
            RadioButton radioButtonToCheck = this.GetRadioButtonFor(flowUnitToCheck);
            if (radioButtonToCheck != null)
            {
                radioButtonToCheck.Checked = true;
            }
            else
            {
                // Always true when reached from the setter; from FlowUnitPanel_Load the argument
                // is the field itself, so nothing is unchecked there.
                if (flowUnitToCheck != this.flowUnit)
                {
                    RadioButton radioButtonToUncheck = this.GetRadioButtonFor(this.flowUnit);
                    if (radioButtonToUncheck != null)
                    {
                        radioButtonToUncheck.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for Unknown and for any FlowUnit value not listed, which callers treat as
        /// no button to check.
        /// </summary>
        private RadioButton GetRadioButtonFor(FlowUnit flowUnitToCheck)
        {
            RadioButton radioButtonToCheck = null;
            switch (flowUnitToCheck)
            {
                case FlowUnit.CubicFeetPerSecond:
                    radioButtonToCheck = this.radioButtonCubicFeetPerSecond;
                    break;
                case FlowUnit.CubicMetersPerDay:
                    radioButtonToCheck = this.radioButtonCubicMetersPerDay;
                    break;
                case FlowUnit.CubicMetersPerHour:
                    radioButtonToCheck = this.radioButtonCubicMetersPerHour;
                    break;
                case FlowUnit.ImperialGallonsPerMinute:
                    radioButtonToCheck = this.radioButtonUKGallonsPerMinute;
                    break;
                case FlowUnit.LitersPerSecond:
                    radioButtonToCheck = this.radioButtonLitersPerSecond;
                    break;
                case FlowUnit.MillionsOfImperialGallonsPerDay:
                    radioButtonToCheck = this.radioButtonMillionsOfUKGallonsPerDay;
                    break;
                case FlowUnit.MillionsOfUSGallonsPerDay:
                    radioButtonToCheck = this.radioButtonMillionsOfUSGallonsPerDay;
                    break;
                case FlowUnit.USGallonsPerMinute:
                    radioButtonToCheck = this.radioButtonUSGallonsPerMinute;
                    break;
                case FlowUnit.None:
                    break;
                default:
                    break;
            }
            return radioButtonToCheck;
        }

        private void SetUnitImpl(RadioButton radioButton, FlowUnit newUnit)
        {
            // Unchecked buttons also fire CheckedChanged when a sibling becomes checked, so only
            // the checked one may update the field; the equality test keeps a re-check of the
            // stored unit from raising FlowUnitChanged twice or on load.
            if ((radioButton.Checked) && (newUnit != this.flowUnit))
            {
                this.flowUnit = newUnit;
                if (this.FlowUnitChanged != null)
                {
                    this.FlowUnitChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Re-checks the button of the stored unit when the control loads; because the field
        /// already holds that unit, SetUnitImpl raises no event, and a unit without a button leaves
        /// every button as it is.
        /// </summary>
        private void FlowUnitPanel_Load(object sender, EventArgs e)
        {
            this.CheckFlowUnitRadio(this.flowUnit);
        }

        private void radioButtonLitersPerSecond_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonLitersPerSecond, FlowUnit.LitersPerSecond);
        }

        private void radioButtonUSGallonsPerMinute_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonUSGallonsPerMinute, FlowUnit.USGallonsPerMinute);
        }

        private void radioButtonMillionsOfUSGallonsPerDay_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonMillionsOfUSGallonsPerDay, FlowUnit.MillionsOfUSGallonsPerDay);
        }

        private void radioButtonUKGallonsPerMinute_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonUKGallonsPerMinute, FlowUnit.ImperialGallonsPerMinute);
        }

        private void radioButtonMillionsOfUKGallonsPerDay_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonMillionsOfUKGallonsPerDay, FlowUnit.MillionsOfImperialGallonsPerDay);
        }

        /// <summary>
        /// Handles radioButtonCubicMetersPerDay, as wired in InitializeComponent, and stores
        /// CubicMetersPerDay.
        /// </summary>
        private void radioButtonMillionsOfCubicMetersPerDay_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonCubicMetersPerDay, FlowUnit.CubicMetersPerDay);
        }

        private void radioButtonCubicFeetPerSecond_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonCubicFeetPerSecond, FlowUnit.CubicFeetPerSecond);
        }

        private void radioButtonCubicMetersPerHour_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUnitImpl(this.radioButtonCubicMetersPerHour, FlowUnit.CubicMetersPerHour);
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
        /// <summary>
        /// All eight radio buttons sit directly in ultraGroupBoxFlow, so WinForms treats them as
        /// one group: checking one unchecks the others, and each of those fires its own
        /// CheckedChanged, which SetUnitImpl ignores.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowUnitPanel));
            this.ultraGroupBoxFlow = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonCubicFeetPerSecond = new System.Windows.Forms.RadioButton();
            this.radioButtonCubicMetersPerHour = new System.Windows.Forms.RadioButton();
            this.radioButtonCubicMetersPerDay = new System.Windows.Forms.RadioButton();
            this.radioButtonMillionsOfUKGallonsPerDay = new System.Windows.Forms.RadioButton();
            this.radioButtonMillionsOfUSGallonsPerDay = new System.Windows.Forms.RadioButton();
            this.radioButtonUKGallonsPerMinute = new System.Windows.Forms.RadioButton();
            this.radioButtonUSGallonsPerMinute = new System.Windows.Forms.RadioButton();
            this.radioButtonLitersPerSecond = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFlow)).BeginInit();
            this.ultraGroupBoxFlow.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxFlow
            // 
            this.ultraGroupBoxFlow.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBoxFlow.Controls.Add(this.radioButtonCubicFeetPerSecond);
            this.ultraGroupBoxFlow.Controls.Add(this.radioButtonCubicMetersPerHour);
            this.ultraGroupBoxFlow.Controls.Add(this.radioButtonCubicMetersPerDay);
            this.ultraGroupBoxFlow.Controls.Add(this.radioButtonMillionsOfUKGallonsPerDay);
            this.ultraGroupBoxFlow.Controls.Add(this.radioButtonMillionsOfUSGallonsPerDay);
            this.ultraGroupBoxFlow.Controls.Add(this.radioButtonUKGallonsPerMinute);
            this.ultraGroupBoxFlow.Controls.Add(this.radioButtonUSGallonsPerMinute);
            this.ultraGroupBoxFlow.Controls.Add(this.radioButtonLitersPerSecond);
            resources.ApplyResources(this.ultraGroupBoxFlow, "ultraGroupBoxFlow");
            appearance4.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance4.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "FontData|";
            this.ultraGroupBoxFlow.HeaderAppearance = appearance4;
            this.ultraGroupBoxFlow.Name = "ultraGroupBoxFlow";
            // 
            // radioButtonCubicFeetPerSecond
            // 
            resources.ApplyResources(this.radioButtonCubicFeetPerSecond, "radioButtonCubicFeetPerSecond");
            this.radioButtonCubicFeetPerSecond.Name = "radioButtonCubicFeetPerSecond";
            this.radioButtonCubicFeetPerSecond.TabStop = true;
            this.radioButtonCubicFeetPerSecond.UseVisualStyleBackColor = true;
            this.radioButtonCubicFeetPerSecond.CheckedChanged += new System.EventHandler(this.radioButtonCubicFeetPerSecond_CheckedChanged);
            // 
            // radioButtonCubicMetersPerHour
            // 
            resources.ApplyResources(this.radioButtonCubicMetersPerHour, "radioButtonCubicMetersPerHour");
            this.radioButtonCubicMetersPerHour.Name = "radioButtonCubicMetersPerHour";
            this.radioButtonCubicMetersPerHour.TabStop = true;
            this.radioButtonCubicMetersPerHour.UseVisualStyleBackColor = true;
            this.radioButtonCubicMetersPerHour.CheckedChanged += new System.EventHandler(this.radioButtonCubicMetersPerHour_CheckedChanged);
            // 
            // radioButtonCubicMetersPerDay
            // 
            resources.ApplyResources(this.radioButtonCubicMetersPerDay, "radioButtonCubicMetersPerDay");
            this.radioButtonCubicMetersPerDay.Name = "radioButtonCubicMetersPerDay";
            this.radioButtonCubicMetersPerDay.TabStop = true;
            this.radioButtonCubicMetersPerDay.UseVisualStyleBackColor = true;
            this.radioButtonCubicMetersPerDay.CheckedChanged += new System.EventHandler(this.radioButtonMillionsOfCubicMetersPerDay_CheckedChanged);
            // 
            // radioButtonMillionsOfUKGallonsPerDay
            // 
            resources.ApplyResources(this.radioButtonMillionsOfUKGallonsPerDay, "radioButtonMillionsOfUKGallonsPerDay");
            this.radioButtonMillionsOfUKGallonsPerDay.Name = "radioButtonMillionsOfUKGallonsPerDay";
            this.radioButtonMillionsOfUKGallonsPerDay.TabStop = true;
            this.radioButtonMillionsOfUKGallonsPerDay.UseVisualStyleBackColor = true;
            this.radioButtonMillionsOfUKGallonsPerDay.CheckedChanged += new System.EventHandler(this.radioButtonMillionsOfUKGallonsPerDay_CheckedChanged);
            // 
            // radioButtonMillionsOfUSGallonsPerDay
            // 
            resources.ApplyResources(this.radioButtonMillionsOfUSGallonsPerDay, "radioButtonMillionsOfUSGallonsPerDay");
            this.radioButtonMillionsOfUSGallonsPerDay.Name = "radioButtonMillionsOfUSGallonsPerDay";
            this.radioButtonMillionsOfUSGallonsPerDay.TabStop = true;
            this.radioButtonMillionsOfUSGallonsPerDay.UseVisualStyleBackColor = true;
            this.radioButtonMillionsOfUSGallonsPerDay.CheckedChanged += new System.EventHandler(this.radioButtonMillionsOfUSGallonsPerDay_CheckedChanged);
            // 
            // radioButtonUKGallonsPerMinute
            // 
            resources.ApplyResources(this.radioButtonUKGallonsPerMinute, "radioButtonUKGallonsPerMinute");
            this.radioButtonUKGallonsPerMinute.Name = "radioButtonUKGallonsPerMinute";
            this.radioButtonUKGallonsPerMinute.TabStop = true;
            this.radioButtonUKGallonsPerMinute.UseVisualStyleBackColor = true;
            this.radioButtonUKGallonsPerMinute.CheckedChanged += new System.EventHandler(this.radioButtonUKGallonsPerMinute_CheckedChanged);
            // 
            // radioButtonUSGallonsPerMinute
            // 
            resources.ApplyResources(this.radioButtonUSGallonsPerMinute, "radioButtonUSGallonsPerMinute");
            this.radioButtonUSGallonsPerMinute.Name = "radioButtonUSGallonsPerMinute";
            this.radioButtonUSGallonsPerMinute.TabStop = true;
            this.radioButtonUSGallonsPerMinute.UseVisualStyleBackColor = true;
            this.radioButtonUSGallonsPerMinute.CheckedChanged += new System.EventHandler(this.radioButtonUSGallonsPerMinute_CheckedChanged);
            // 
            // radioButtonLitersPerSecond
            // 
            resources.ApplyResources(this.radioButtonLitersPerSecond, "radioButtonLitersPerSecond");
            this.radioButtonLitersPerSecond.Name = "radioButtonLitersPerSecond";
            this.radioButtonLitersPerSecond.TabStop = true;
            this.radioButtonLitersPerSecond.UseVisualStyleBackColor = true;
            this.radioButtonLitersPerSecond.CheckedChanged += new System.EventHandler(this.radioButtonLitersPerSecond_CheckedChanged);
            // 
            // FlowUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxFlow);
            this.Name = "FlowUnitPanel";
            this.Load += new System.EventHandler(this.FlowUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFlow)).EndInit();
            this.ultraGroupBoxFlow.ResumeLayout(false);
            this.ultraGroupBoxFlow.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
