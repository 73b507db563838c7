/*
 * Keeps a temperature unit field in step with two radio buttons and raises TemperatureUnitChanged
 * when the unit changes. Both code setting CurrentTemperatureUnit and user clicks go through a
 * button's CheckedChanged handler, and SetUnitImpl is the one place that updates the field and
 * fires the event.
 */
#region Using directives

using System;
using System.ComponentModel;

using System.Windows.Forms;

using BriraRa.Common.Units.Converters;

#endregion

namespace BriraRa.Common.Units.Panels
{

	/// <summary>
	/// Summary description for TemperatureUnitControl.
	/// </summary>
	[DefaultEvent("TemperatureUnitChanged")]
	public class TemperatureUnitPanel : UserControl
	{

		public event EventHandler TemperatureUnitChanged;

		public TemperatureUnitPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public TemperatureUnit CurrentTemperatureUnit
		{
			get
			{
				return temperatureUnit;
			}
			set
			{
				// The button is checked before the field is assigned, so the CheckedChanged
				// handler still sees the old unit, stores the new one and raises
				// TemperatureUnitChanged; the assignment after it matters only for a unit with no
				// button.
				if(value != temperatureUnit)
				{
					CheckTemperatureUnitRadio(value);
					temperatureUnit = value;
				}
			}
		}

		private void CheckTemperatureUnitRadio(TemperatureUnit temperatureUnitToCheck)
		{
			RadioButton radioButtonToChecked	=	GetRadioButtonFor(temperatureUnitToCheck);
			if(radioButtonToChecked != null)
			{
				radioButtonToChecked.Checked	=	true;
				return;
			}

			// Reached only for a unit with no radio button: the current unit's button is cleared
			// and no event is raised.
			if(temperatureUnitToCheck != temperatureUnit)
			{
				RadioButton radioButtonToUnChecked	=	GetRadioButtonFor(temperatureUnit);
				if(radioButtonToUnChecked != null)
				{
					radioButtonToUnChecked.Checked	=	false;
				}
			}
		}

		private RadioButton GetRadioButtonFor(TemperatureUnit temperatureUnitToCheck)
		{
			RadioButton radioButtonToChecked	=	null;
			switch(temperatureUnitToCheck)
			{
				case TemperatureUnit.Celsius:
					radioButtonToChecked	=	radioButtonCelsius;
					break;
				case TemperatureUnit.Fahrenheit:
					radioButtonToChecked	=	radioButtonFahrenheit;
					break;
			}
			return radioButtonToChecked;
		}

		private void SetUnitImpl(RadioButton radioButton, TemperatureUnit newUnit)
		{
			// Both buttons raise CheckedChanged on every switch; the Checked test skips the one
			// being cleared, and the unit comparison blocks a repeat event when the field already
			// matches.
			if(radioButton.Checked && newUnit != temperatureUnit)
			{
				temperatureUnit		= newUnit;
				if(TemperatureUnitChanged != null)
				{
					TemperatureUnitChanged(this, EventArgs.Empty);
				}
			}
		}

		private void TemperatureUnitPanel_Load(object sender, System.EventArgs e)
		{
			// Shows a unit assigned before the panel loaded; the field already matches, so
			// checking the button raises no event.
			CheckTemperatureUnitRadio(temperatureUnit);
		}

		private void radioButtonCelsius_CheckedChanged(object sender, System.EventArgs e)
		{
			SetUnitImpl(radioButtonCelsius, TemperatureUnit.Celsius);
		}

		private void radioButtonFahrenheit_CheckedChanged(object sender, System.EventArgs e)
		{
			SetUnitImpl(radioButtonFahrenheit, TemperatureUnit.Fahrenheit);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemperatureUnitPanel));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.ultraGroupBoxTemperature = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonFahrenheit = new System.Windows.Forms.RadioButton();
            this.radioButtonCelsius = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTemperature)).BeginInit();
            this.ultraGroupBoxTemperature.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxTemperature
            // 
            resources.ApplyResources(this.ultraGroupBoxTemperature, "ultraGroupBoxTemperature");
            this.ultraGroupBoxTemperature.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
            this.ultraGroupBoxTemperature.Controls.Add(this.radioButtonFahrenheit);
            this.ultraGroupBoxTemperature.Controls.Add(this.radioButtonCelsius);
            appearance4.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance4.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            this.ultraGroupBoxTemperature.HeaderAppearance = appearance4;
            this.ultraGroupBoxTemperature.Name = "ultraGroupBoxTemperature";
            // 
            // radioButtonFahrenheit
            // 
            resources.ApplyResources(this.radioButtonFahrenheit, "radioButtonFahrenheit");
            this.radioButtonFahrenheit.Name = "radioButtonFahrenheit";
            this.radioButtonFahrenheit.TabStop = true;
            this.radioButtonFahrenheit.UseVisualStyleBackColor = true;
            this.radioButtonFahrenheit.CheckedChanged += new System.EventHandler(this.radioButtonFahrenheit_CheckedChanged);
            // 
            // radioButtonCelsius
            // 
            resources.ApplyResources(this.radioButtonCelsius, "radioButtonCelsius");
            this.radioButtonCelsius.Name = "radioButtonCelsius";
            this.radioButtonCelsius.TabStop = true;
            this.radioButtonCelsius.UseVisualStyleBackColor = true;
            this.radioButtonCelsius.CheckedChanged += new System.EventHandler(this.radioButtonCelsius_CheckedChanged);
            // 
            // TemperatureUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxTemperature);
            this.Name = "TemperatureUnitPanel";
            this.Load += new System.EventHandler(this.TemperatureUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTemperature)).EndInit();
            this.ultraGroupBoxTemperature.ResumeLayout(false);
            this.ultraGroupBoxTemperature.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private TemperatureUnit temperatureUnit;

        private System.ComponentModel.IContainer	components;	// Required designer variable.

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxTemperature;
		private System.Windows.Forms.RadioButton	radioButtonFahrenheit;
		private System.Windows.Forms.RadioButton	radioButtonCelsius;
    }

}
