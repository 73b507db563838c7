/*
 * Collects the settings of a flow formula in one object and raises OnChange whenever one of them
 * actually changes. Setters compare with the stored value first, so repeated writes raise no
 * event. The channel width is kept in the unit it was given and converted to SI when read, and the
 * V-notch angle shares storage with the channel side angle. The standard and polynomial getters
 * can call UpdateFormulaAction to fill themselves in while they are empty.
 */
using System;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    /// <summary>
    /// Represents a configuration that stores most of the values from all flow formula.
    /// Provides events so clients can be notified when changes to the configuration are made.
    /// </summary>
    public class OpenChannelFlowConfiguration
    {
        private int lookUpTableSize;
        private double? channelSideAngle;
        private double? manningCoefficient;
        private double? slope;
        private ManningCoefficientId? manningCoefficientId;
        private PolynomialFormulaCoefficients polynomialFormulaCoefficients;
        private StandardFormulaParameters standardFormulaParameters;

        public OpenChannelFlowConfiguration()
        {

        }

        public double? ChannelSideAngle
        {
            get { return channelSideAngle; }
            set
            {
                // Lifted nullable comparison: null to null counts as unchanged, and null to a
                // value counts as a change.
                if (value != channelSideAngle)
                {
                    channelSideAngle = value;
                    Notify();
                }
            }
        }

        public double? ChannelWidth
        {
            get
            {
                // Read back in SI: a width stored as 2 in the SI unit returns 2 directly, while no
                // width, LengthUnit.None or LengthUnit.Custom gives null.
                return LengthInSIUnit(this.ChannelWidthInAlternateUnit, this.ChannelWidthAlternateUnit);
            }

            set
            {
                // A value written through this property is taken as SI; null clears both the width
                // and its unit.
                if (value.HasValue)
                {
                    SetChannelWidth(value.Value, LengthUnitConverter.SIUnit);
                }
                else
                {
                    ClearChannelWidth();
                }
            }
        }

        /// <summary>
        /// The width as last set and its unit; both change together through DoSetChannelWidth.
        /// </summary>
        public LengthUnit ChannelWidthAlternateUnit { get; private set; }
        public double? ChannelWidthInAlternateUnit { get; private set; }

        public void ClearChannelWidth()
        {
            // Clearing stores null with LengthUnit.None, which ChannelWidth reads as no width.
            DoSetChannelWidth(null, LengthUnit.None);
        }

        public int LookUpTableSize
        {
            get
            {
                return this.lookUpTableSize;
            }

            set
            {
                if (value != this.lookUpTableSize)
                {
                    this.lookUpTableSize = value;

                    Notify();
                }
            }
        }

        public double? ManningCoefficient
        {
            get { return manningCoefficient; }
            set
            {
                if (value != manningCoefficient)
                {
                    manningCoefficient = value;
                    Notify();
                }
            }
        }

        public ManningCoefficientId? ManningCoefficientId
        {
            get { return manningCoefficientId; }
            set
            {
                if (value != manningCoefficientId)
                {
                    manningCoefficientId = value;
                    Notify();
                }
            }
        }

        public event EventHandler OnChange;

        public PolynomialFormulaCoefficients PolynomialFormulaCoefficients
        {
            get
            {
                // While no coefficients are stored, every read calls UpdateFormulaAction with this
                // configuration so it can supply them. The field is then returned as it stands,
                // which may still be null.
                if (polynomialFormulaCoefficients == null && UpdateFormulaAction != null)
                {
                    UpdateFormulaAction(this);
                }
                return polynomialFormulaCoefficients;
            }
            set
            {
                if (value != null)
                {
                    // Compared with the typed Equals, so a new object with the same units and
                    // coefficients raises no event.
                    if (!value.Equals(polynomialFormulaCoefficients))
                    {
                        polynomialFormulaCoefficients = value;
                        Notify();
                    }
                }
                else if (polynomialFormulaCoefficients != null)
                {
                    // Clearing notifies only when something was stored.
                    polynomialFormulaCoefficients = null;
                    Notify();
                }
            }
        }

        public void SetChannelWidth(double width, LengthUnit unit)
        {
            DoSetChannelWidth(width, unit);
        }

        public double? Slope
        {
            get { return slope; }
            set
            {
                if (value != slope)
                {
                    slope = value;
                    Notify();
                }
            }
        }

        public StandardFormulaParameters StandardFormulaParameters
        {
            get
            {
                if (standardFormulaParameters == null && UpdateFormulaAction != null)
                {
                    UpdateFormulaAction(this);
                }
                return standardFormulaParameters;
            }
            set
            {
                // Same rule as the polynomial setter: an equal value or a repeated null raises no
                // event.
                if (value != null)
                {
                    if (!value.Equals(standardFormulaParameters))
                    {
                        standardFormulaParameters = value;
                        Notify();
                    }
                }
                else if (standardFormulaParameters != null)
                {
                    standardFormulaParameters = null;
                    Notify();
                }
            }
        }

        /// <summary>
        /// Called by the polynomial and standard getters while their value is null; when this is
        /// unset, those getters simply return null.
        /// </summary>
        public Action<OpenChannelFlowConfiguration> UpdateFormulaAction { get; set; }
        
        public double? VNotchAngle
        {
            // Stored as half the full angle in ChannelSideAngle: setting 90 stores 45 and raises
            // OnChange through that property, and null stays null in both directions.
            get { return this.ChannelSideAngle * 2; }
            set { this.ChannelSideAngle = value / 2; }
        }

        private void DoSetChannelWidth(double? width, LengthUnit unit)
        {
            // A change of unit alone also counts, so replacing 2 in one unit with 2 in another
            // still notifies.
            if (width != ChannelWidthInAlternateUnit || unit != ChannelWidthAlternateUnit)
            {
                ChannelWidthInAlternateUnit = width;
                ChannelWidthAlternateUnit = unit;
                Notify();
            }
        }

        private double? LengthInSIUnit(double? length, LengthUnit unit)
        {
            // Custom has no conversion here, so a width in a custom unit reads as having no SI
            // width.
            if (length.HasValue && unit != LengthUnit.None && unit != LengthUnit.Custom)
            {
                if (unit != LengthUnitConverter.SIUnit)
                {
                    LengthUnitConverter converter = new LengthUnitConverter();
                    converter.UserUnit = unit;
                    return converter.ConvertFrom(length.Value);
                }
                return length.Value;
            }
            else
            {
                return null;
            }
        }

        private void Notify()
        {
            // Handlers run synchronously, before the setter that made the change returns.
            if (OnChange != null)
            {
                OnChange(this, EventArgs.Empty);
            }
        }
    }
}
