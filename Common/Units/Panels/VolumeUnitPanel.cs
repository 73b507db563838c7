/*
 * Keeps one volume unit in a field and shows it on five radio buttons. Code writes
 * CurrentVolumeUnit, which checks the matching button; that button's CheckedChanged, like a user
 * click, ends in SetUnitImpl, which stores the unit and raises VolumeUnitChanged. Load checks the
 * button for whatever unit the field holds then.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Panels
{
    [DefaultEvent("VolumeUnitChanged")]
    public partial class VolumeUnitPanel : UserControl
    {
        public event EventHandler VolumeUnitChanged;
        private VolumeUnit volumeUnit;

        public VolumeUnitPanel()
        {
            InitializeComponent();
        }

        public VolumeUnit CurrentVolumeUnit
        {
            get
            {
                return volumeUnit;
            }
            set
            {
                if (value != volumeUnit)
                {
                    // Must come before the assignment: SetUnitImpl raises VolumeUnitChanged only
                    // while the field differs from the unit being checked. A unit with no button
                    // is stored by the next line alone, silently.
                    CheckVolumeUnitRadio(value);
                    volumeUnit = value;
                }
            }
        }

        private void CheckVolumeUnitRadio(VolumeUnit volumeUnitToCheck)
        {
            RadioButton selectedRadioButton = GetRadioButtonFor(volumeUnitToCheck);

            if (selectedRadioButton != null)
            {
                // We found the radio button - set it checked.
                selectedRadioButton.Checked = true;
            }
            else
            {
                // The unit to check wasn't in the list -> Its the management unit.
                // We deselect the old
                if (volumeUnitToCheck != this.volumeUnit)
                {
                    // Looks up the button of the unit still stored, since the field is not yet
                    // updated; clearing it leaves no button checked, and its CheckedChanged is
                    // ignored by SetUnitImpl.
                    RadioButton oldRadioButton = GetRadioButtonFor(this.volumeUnit);
                    if (oldRadioButton != null)
                    {
                        oldRadioButton.Checked = false;
                    }
                }
            }
        }

        private RadioButton GetRadioButtonFor( VolumeUnit volumeUnitToCheck)
        {
            RadioButton selectedRadioButton = null;

            switch (volumeUnitToCheck)
            {
                case VolumeUnit.CubicFeet:
                    selectedRadioButton = radioButtonCubicFeet;
                    break;
                case VolumeUnit.CubicMeters:
                    selectedRadioButton = radioButtonCubicMeters;
                    break;
                case VolumeUnit.ImperialGallons:
                    selectedRadioButton = radioButtonImperialGallons;
                    break;
                case VolumeUnit.Liters:
                    selectedRadioButton = radioButtonLiters;
                    break;
                case VolumeUnit.USGallons:
                    selectedRadioButton = radioButtonUSGallons;
                    break;
            }
            // Null for any unit missing from the switch.
            return selectedRadioButton;
        }

        private void SetUnitImpl(
            RadioButton radioButton,
            VolumeUnit newUnit)
        {
            // Filters out the CheckedChanged from the button being cleared in a click, and the one
            // from re-checking the button of the stored unit.
            if (radioButton.Checked && (newUnit != volumeUnit))
            {
                // Assigned before the event so subscribers reading CurrentVolumeUnit get the new
                // value.
                volumeUnit = newUnit;

                if (VolumeUnitChanged != null)
                {
                    VolumeUnitChanged(this, EventArgs.Empty);
                }
            }
        }

        private void VolumeUnitPanel_Load(object sender, EventArgs e)
        {
            // Passing the field itself means the setter's different-value branch never runs; if
            // that unit has a button it is checked, and SetUnitImpl sees no change, so no event is
            // raised at load.
            CheckVolumeUnitRadio(volumeUnit);
        }

        private void radioButtonLiters_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonLiters, VolumeUnit.Liters);
        }

        private void radioButtonUSGallons_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonUSGallons, VolumeUnit.USGallons);
        }

        private void radioButtonImperialGallons_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonImperialGallons, VolumeUnit.ImperialGallons);
        }

        private void radioButtonCubicMeters_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonCubicMeters, VolumeUnit.CubicMeters);
        }

        private void radioButtonCubicFeet_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonCubicFeet, VolumeUnit.CubicFeet);
        }
    }
}
