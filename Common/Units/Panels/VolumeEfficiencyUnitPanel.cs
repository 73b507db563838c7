/*
 * Holds one volume-per-energy unit and mirrors it onto six radio buttons. Setting
 * CurrentVolumeEfficiencyUnit checks the matching button, whose CheckedChanged goes through
 * SetUnitImpl to store the unit and raise VolumeEfficiencyUnitChanged; user clicks take the same
 * path. Load pushes the stored unit onto the buttons, since the designer leaves them all
 * unchecked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Panels
{
    [DefaultEvent("VolumeEfficiencyUnitChanged")]
    public partial class VolumeEfficiencyUnitPanel : UserControl
    {
        public event EventHandler VolumeEfficiencyUnitChanged;
        private VolumeEfficiencyUnit volumeEfficiencyUnit;

        public VolumeEfficiencyUnitPanel()
        {
            InitializeComponent();
        }

        public VolumeEfficiencyUnit CurrentVolumeEfficiencyUnit
        {
            get
            {
                return volumeEfficiencyUnit;
            }
            set
            {
                if (value != volumeEfficiencyUnit)
                {
                    // The button is checked before the field is assigned: its CheckedChanged
                    // reaches SetUnitImpl while the field still holds the old unit, so the change
                    // event fires; assigning first would suppress it. For a unit with no button
                    // only the assignment below stores it, and no event is raised.
                    CheckVolumeEfficiencyUnitRadio(value);
                    volumeEfficiencyUnit = value;
                }
            }
        }

        private void CheckVolumeEfficiencyUnitRadio(VolumeEfficiencyUnit volumeEfficiencyUnitToCheck)
        {
            RadioButton selectedRadioButton = GetRadioButtonFor(volumeEfficiencyUnitToCheck);

            if (selectedRadioButton != null)
            {
                // We found the radio button - set it checked.
                selectedRadioButton.Checked = true;
            }
            else
            {
                // The unit to check wasn't in the list -> Its the management unit.
                // We deselect the old
                if (volumeEfficiencyUnitToCheck != this.volumeEfficiencyUnit)
                {
                    RadioButton oldRadioButton = GetRadioButtonFor(this.volumeEfficiencyUnit);
                    if (oldRadioButton != null)
                    {
                        // This fires CheckedChanged too, but SetUnitImpl skips it because the
                        // button is now unchecked.
                        oldRadioButton.Checked = false;
                    }
                }
            }
        }

        private RadioButton GetRadioButtonFor( VolumeEfficiencyUnit volumeEfficiencyUnitToCheck)
        {
            RadioButton selectedRadioButton = null;

            switch (volumeEfficiencyUnitToCheck)
            {
                case VolumeEfficiencyUnit.ImperialGallonsPerKiloWattHour:
                    selectedRadioButton = radioButtonImperialGallonsPerkWh;
                    break;
                case VolumeEfficiencyUnit.ImperialGallonsPerWattHour:
                    selectedRadioButton = radioButtonImperialGallonsPerWh;
                    break;
                case VolumeEfficiencyUnit.LitersPerKiloWattHour:
                    selectedRadioButton = radioButtonLitersPerkWh;
                    break;
                case VolumeEfficiencyUnit.LitersPerWattHour:
                    selectedRadioButton = radioButtonLitersPerWh;
                    break;
                case VolumeEfficiencyUnit.USGallonsPerKiloWattHour:
                    selectedRadioButton = radioButtonUSGallonsPerkWh;
                    break;
                case VolumeEfficiencyUnit.USGallonsPerWattHour:
                    selectedRadioButton = radioButtonUSGallonsPerWh;
                    break;
            }
            // Units without a case fall through to null, which the caller treats as having no
            // button.
            return selectedRadioButton;
        }

        private void SetUnitImpl(
            RadioButton radioButton,
            VolumeEfficiencyUnit newUnit)
        {
            // A click fires CheckedChanged on the button being cleared and on the one being
            // checked; the Checked test keeps only the latter. The unit comparison blocks an event
            // when a button is re-checked for the unit already stored.
            if (radioButton.Checked && (newUnit != volumeEfficiencyUnit))
            {
                // Stored before raising so handlers reading CurrentVolumeEfficiencyUnit see the
                // new unit.
                volumeEfficiencyUnit = newUnit;

                if (VolumeEfficiencyUnitChanged != null)
                {
                    VolumeEfficiencyUnitChanged(this, EventArgs.Empty);
                }
            }
        }

        private void VolumeUnitPanel_Load(object sender, EventArgs e)
        {
            // If the field's default unit has a button, it becomes checked here without an event,
            // because SetUnitImpl finds the unit unchanged; a setter call with that same default
            // value is skipped, so only this shows it.
            CheckVolumeEfficiencyUnitRadio(volumeEfficiencyUnit);
        }

        /// <summary>
        /// Each handler pairs its button with its unit; adding a unit takes a handler here and a
        /// case in GetRadioButtonFor.
        /// </summary>
        private void radioButtonLitersPerWh_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonLitersPerWh, VolumeEfficiencyUnit.LitersPerWattHour);
        }

        private void radioButtonLitersPerkWh_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonLitersPerkWh, VolumeEfficiencyUnit.LitersPerKiloWattHour);
        }

        private void radioButtonUSGallonsPerWh_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonUSGallonsPerWh, VolumeEfficiencyUnit.USGallonsPerWattHour);
        }

        private void radioButtonUSGallonsPerkWh_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonUSGallonsPerkWh, VolumeEfficiencyUnit.USGallonsPerKiloWattHour);
        }

        private void radioButtonImperialGallonsPerWh_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonImperialGallonsPerWh, VolumeEfficiencyUnit.ImperialGallonsPerWattHour);
        }

        private void radioButtonImperialGallonsPerkWh_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitImpl(radioButtonImperialGallonsPerkWh, VolumeEfficiencyUnit.ImperialGallonsPerKiloWattHour);
        }
    }
}
