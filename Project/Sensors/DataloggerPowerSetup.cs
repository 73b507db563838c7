/*
 * Holds the settings for one power input of the datalogger: which current input and which voltage
 * source feed the power calculation, the kind of power function, three per-phase fixed voltages
 * and the texts shown to the user. Instances are built empty, built for a given position, or
 * copied field by field through Clone and the protected copy constructor. Equals compares the same
 * sixteen fields that the copy carries. Display names are derived on read and fall back to
 * resource strings chosen by function code and current input when no name is set. The comment text
 * is saved only through CommentsLines, because the single-string Comments property is excluded
 * from XML.
 */
using System;
using System.ComponentModel;
using BriraRa.Project.Device;
using BriraRa.Project.General;
using BriraRa.Project.Installation;
using System.Xml.Serialization;

namespace BriraRa.Project.Sensors
{
    /// <summary>
    /// This class contains all the datalogger settings related to a power input
    /// </summary>
    [Serializable]
    public class DataloggerPowerSetup : ConfigurationSetupBase, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Create new default settings.
        /// </summary>
        public DataloggerPowerSetup() : base () { position = 0; }

        /// <summary>
        /// Create settings for a specific input.
        /// </summary>
        /// <param name="position_">Input id.</param>
        public DataloggerPowerSetup(int position_) : base () { position = position_; }

        /// <summary>
        /// Create a new copy.
        /// </summary>
        /// <returns></returns>
        public DataloggerPowerSetup Clone()
        {
            // Goes through the protected copy constructor, so the result is a new instance with
            // every field copied, and the string fields refer to the same immutable string objects
            // as the source.
            return new DataloggerPowerSetup(this);
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // The as-cast yields null for null or for any object that is neither a
            // DataloggerPowerSetup nor a subclass of it, and the typed overload then returns
            // false.
            return Equals(obj as DataloggerPowerSetup);
        }

        /// <summary>
        /// Check that settings are the same or not.
        /// </summary>
        /// <param name="other">Other setting.</param>
        /// <returns>True if the same, false otherwise.</returns>
        public bool Equals(DataloggerPowerSetup other)
        {
            // If parameter is null, return false.
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }

            // Every field is compared, including position and the free texts, so two inputs with
            // identical electrical settings but different names or comments are not equal. Doubles
            // use exact ==, so 230.0 and 230.0000001 count as different.
            return (
                // Check that basics are identical
                this.powerId == other.powerId
                && this.position == other.position
                && this.phaseCount == other.phaseCount
                && this.currentInput == other.currentInput
                && this.voltageHardwareInput == other.voltageHardwareInput
                && this.voltageType == other.voltageType
                // Check that power function settings are identical
                && this.allowsNegativePower == other.allowsNegativePower
                && this.functionCode == other.functionCode
                && this.dataloggerConfigurationId == other.dataloggerConfigurationId
                // Check that fixed voltages are identical
                && this.fixedVoltage1 == other.fixedVoltage1
                && this.fixedVoltage2 == other.fixedVoltage2
                && this.fixedVoltage3 == other.fixedVoltage3
                // Check that rotation multiplier, name, description and comments are identical
                && this.rotationMultiplier == other.rotationMultiplier
                && this.name == other.name
                && this.description == other.description
                && this.comments == other.comments
            );
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Only seven of the compared fields are mixed with XOR. Each of them is checked by
            // Equals, so equal setups always get equal hash codes. Setups that differ only in
            // position, names, comments, phase count or the phase 2 and 3 voltages share a hash
            // code.
            return (
                this.powerId.GetHashCode() ^ this.currentInput.GetHashCode() ^ this.voltageHardwareInput.GetHashCode() ^ this.voltageType.GetHashCode()
                ^ this.functionCode.GetHashCode() ^ this.dataloggerConfigurationId.GetHashCode() ^ this.fixedVoltage1.GetHashCode()
            );
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indicate if power difference can be negative.
        /// </summary>
        [DefaultValue(false)]
        [Description("Indicate if power difference can be negative.")]
        public bool AllowsNegativePower
        {
            // Stored and compared like any other field; nothing in this class reads it to change a
            // calculation.
            get { return allowsNegativePower; }
            set { allowsNegativePower = value; }
        }

        /// <summary>
        /// The comment to display on that power input.
        /// </summary>
        [XmlIgnore]
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        /// <summary>
        /// The comments lines to display on this power input.
        /// </summary>
        [DefaultValue("")]
        [Description("Comments for this power (virtual) input.")]
        [XmlArray("Comments"), XmlArrayItem("Line")]
        public string[] CommentsLines
        {
            // Comments is marked XmlIgnore, so this array is the form in which the comment text is
            // saved and loaded. Reading splits the stored text into lines and writing joins the
            // lines back, both through the ConfigurationSetupBase helpers.
            get { return ConfigurationSetupBase.TextToLines(comments); }
            set { comments = ConfigurationSetupBase.LinesToText(value); }
        }

        /// <summary>
        /// The current input used for the power calculation
        /// </summary>
        public int CurrentInput
        {
            // UpdatePowerSetupsFromMotorSetups sets this to the motor's Input for a current
            // sensor, and to 0 for total powers and unused inputs.
            get { return currentInput; }
            set { currentInput = value; }
        }
        /// <summary>
        /// The DataloggerConfiguration id.
        /// </summary>
        public int DataloggerConfigurationId
        {
            get { return dataloggerConfigurationId; }
            set { dataloggerConfigurationId = value; }
        }
        
        /// <summary>
        /// The default name for this power input.
        /// </summary>
        [Description("Default name for this input as configured.")]
        public string DefaultName
        {
            get
            {
                // The name depends first on the power function and, for a single motor, on which
                // current input feeds it.
                switch (functionCode)
                {
                    case PowerFunctionCode.SingleMotor:
                        // Current inputs 1 to 3 map to the per-motor resource names. Any other
                        // input, such as 0 or 4, falls through to its number as text, so
                        // CurrentInput 4 gives "4".
                        switch (CurrentInput)
                        {
                            case 1:
                                return DeviceResources.StringMotor1DefaultName;
                            case 2:
                                return DeviceResources.StringMotor2DefaultName;
                            case 3:
                                return DeviceResources.StringMotor3DefaultName;
                            default:
                                return CurrentInput.ToString();
                        }
                    case PowerFunctionCode.Total:
                        return DeviceResources.StringPowerSumDefaultName;
                    case PowerFunctionCode.Difference:
                        return DeviceResources.StringPowerDifferenceDefaultName;
                    default:
                        // Any function code other than the three handled ones, for example None,
                        // is shown as the enum member name.
                        return functionCode.ToString();
                }       
            }
        }

        /// <summary>
        /// Description of what this motor is supposed to be used for.
        /// </summary>
        [DefaultValue("")]
        [Description("The description for this motor.")]
        [Localizable(true)]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The display name for this power input.
        /// </summary>
        [Description("Display name for this input.")]
        public string DisplayName
        {
            get
            {
                // The name is trimmed, so a name made only of spaces counts as empty and the
                // default name is shown instead. A non-blank name is returned without its
                // surrounding spaces.
                string name = Name.Trim();
                if (name.Length == 0)
                {
                    name = DefaultName;
                }
                return name;
            }
        }

        /// <summary>
        /// The fixed voltage for phase 1.
        /// </summary>
        [Description("Fixed voltage for phase 1")]
        public double FixedVoltage1
        {
            // UpdatePowerVoltagesFrom writes here the installation voltage measured on phase 1;
            // the same holds for phases 2 and 3 below.
            get { return fixedVoltage1; }
            set { fixedVoltage1 = value; }
        }
        /// <summary>
        /// The fixed voltage for phase 2.
        /// </summary>
        [Description("Fixed voltage for phase 2")]
        public double FixedVoltage2
        {
            get { return fixedVoltage2; }
            set { fixedVoltage2 = value; }
        }
        /// <summary>
        /// The fixed voltage for phase 3.
        /// </summary>
        [Description("Fixed voltage for phase 3")]
        public double FixedVoltage3
        {
            get { return fixedVoltage3; }
            set { fixedVoltage3 = value; }
        }

        /// <summary>
        /// The fixed voltage for all 3 phases.
        /// </summary>
        /// <remarks>
        /// Returns -1 is fixed voltages are not all equals.
        /// </remarks>
        [Description("Fixed voltage for all phases (Returns -1 if not all equals)")]
        [XmlIgnore]
        public double FixedVoltageAll
        {
            get
            {
                // The three doubles are compared exactly. With 230, 230, 230 the getter returns
                // 230; with 230, 230, 231 it returns the -1 marker.
                if ((fixedVoltage1 == fixedVoltage2)
                    && (fixedVoltage2 == fixedVoltage3))
                {
                    return fixedVoltage1;
                }
                return -1;
            }
            set
            {
                // Assigns the same value to all three phases, so reading FixedVoltageAll right
                // after setting it returns that value.
                fixedVoltage1 = fixedVoltage2 = fixedVoltage3 = value;
            }
        }

        /// <summary>
        /// The kind of power measure to display.
        /// </summary>
        [DefaultValue(PowerFunctionCode.SingleMotor)]
        [Description("The kind of power function displayed")]
        public PowerFunctionCode FunctionCode
        {
            get { return functionCode; }
            set { functionCode = value; }
        }

        /// <summary>
        /// Indicate the configuration is configured to measure power.
        /// </summary>
        public bool IsValidPower
        {
            get 
            { 
                // Only PowerVoltageType.None makes the input unusable. Every other voltage type,
                // hardware or fixed, counts as a valid power configuration.
                switch (voltageType)
                {
                    case PowerVoltageType.None:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Get or set the phase count, which determine if this power is single or three phase power factor.
        /// </summary>
        public int PhaseCount
        {
            // Filled from the motor's sensor count by UpdatePowerSetupsFromMotorSetups, and only
            // when the motor is a current sensor.
            get { return phaseCount; }
            set { phaseCount = value; }
        }

        /// <summary>
        /// PowerId
        /// </summary>
        public int PowerId
        {
            get { return powerId; }
            set { powerId = value; }
        }
        /// <summary>
        /// The id of the power input
        /// </summary>
        [Description("The id of the input.")]
        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// The name for this power input.
        /// </summary>
        [DefaultValue("")]
        [Description("The name for this power input.")]
        [Localizable(true)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// this multiplier indicate how many time the rotation a display was turning represent one power cycle.
        /// </summary>
        [DefaultValue( 1000 )]
        [Description("Rotation needle multiplier for the consumption")]
        public double RotationMultiplier
        {
            get { return rotationMultiplier; }
            set { rotationMultiplier = value; }
        }

        /// <summary>
        /// The hardware input voltage used to measure the voltage fo this line.
        /// </summary>
        [DefaultValue(3)]
        [Description("Voltage Hardware Input")]
        public int VoltageHardwareInput
        {
            // UpdatePowerSetupsFromMotorSetups writes here either the number of the matching
            // voltage motor or the Input of a voltage motor, and 0 when no voltage sensor is used.
            get { return voltageHardwareInput; }
            set { voltageHardwareInput = value; }
        }
        /// <summary>
        /// Type of voltages used to calculate the power.
        /// </summary>
        public PowerVoltageType VoltageType
        {
            // UpdatePowerVoltagesFrom only acts on powers whose type is one of the fixed kinds (or
            // whose function is None), and it may switch the type between Wye, Delta and Unknown.
            get { return voltageType; }
            set { voltageType = value; }
        }

        #endregion

        #region Private Members

        private bool allowsNegativePower;
        /// <summary>
        /// Names and texts start empty rather than null, so the Trim in DisplayName works on a new
        /// instance.
        /// </summary>
        private string comments = string.Empty;
        private int currentInput;
        private int dataloggerConfigurationId;
        private string description = string.Empty;
        private double fixedVoltage1;
        private double fixedVoltage2;
        private double fixedVoltage3;
        private PowerFunctionCode functionCode;
        private string name = string.Empty;
        private int phaseCount;
        private int position;
        private int powerId;
        /// <summary>
        /// Starts at 1000, matching the DefaultValue attribute on RotationMultiplier.
        /// </summary>
        private double rotationMultiplier = 1000;
        /// <summary>
        /// Starts at 3 together with the HardwareInput type below, so a new power input takes its
        /// voltage from hardware input 3 until changed.
        /// </summary>
        private int voltageHardwareInput = 3;
        private PowerVoltageType voltageType = PowerVoltageType.HardwareInput;

        #endregion

        #region Private Methods

        #region ICloneable Members

        /// <summary>
        /// The explicit interface form returns the same kind of copy as the typed Clone, but typed
        /// as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return new DataloggerPowerSetup(this);
        }

        #endregion ICloneable Members

        #region Copy Constructor

        /// <summary>
        /// Only the parameterless base constructor runs here, so base-class state is initialised
        /// fresh rather than copied. The argument must not be null. A field added to this class has
        /// to be copied here and compared in Equals to keep Clone and Equals in step.
        /// </summary>
        protected DataloggerPowerSetup(DataloggerPowerSetup other)
        {
            allowsNegativePower = other.allowsNegativePower;
            comments = other.comments;
            currentInput = other.currentInput;
            dataloggerConfigurationId = other.dataloggerConfigurationId;
            description = other.description;
            fixedVoltage1 = other.fixedVoltage1;
            fixedVoltage2 = other.fixedVoltage2;
            fixedVoltage3 = other.fixedVoltage3;
            functionCode = other.functionCode;
            name = other.name;
            phaseCount = other.phaseCount;
            position = other.position;
            powerId = other.powerId;
            rotationMultiplier = other.rotationMultiplier;
            voltageHardwareInput = other.voltageHardwareInput;
            voltageType = other.voltageType;
        }
        #endregion Copy Constructor

        #endregion Private Methods
    }
}
