/*
 * Holds the configuration of one analog input on a datalogger. This covers its ids, input type,
 * function code, optional amplitude limits, the offset and factor for a custom unit, display texts
 * and gauge choice. Instances are copied through the protected copy constructor, compared over
 * every field and serialized to XML, with comments written as an array of lines. DisplayName and
 * IsUsingCustomizedMeasure derive their values from the stored fields and have no state of their
 * own.
 */
namespace BriraRa.Project.Sensors
{
    using BriraRa.Project.Device;
    using BriraRa.Project.Events;
    using BriraRa.Project.General;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary> Setup implementation of Datalogger Analog data and configuration </summary>
    public class DataloggerAnalogSetup : ConfigurationSetupBase, ICloneable
    {
        #region Private Fields

        /// <summary>
        /// analogInputId, input, inputType and dataloggerConfigurationId identify the input.
        /// Together with name, they are the only fields that feed GetHashCode.
        /// </summary>
        private int analogInputId;
        private int dataloggerConfigurationId;
        private AnalogFunctionCode functionCode;
        private int input;
        private MermaidAnalogInputType inputType;
        /// <summary>
        /// These back AmplitudeMaximum and AmplitudeMinimum. Null means no bound is set.
        /// </summary>
        private double? maximum;
        private double? minimum;
        /// <summary>
        /// A new instance starts with an offset of 0 and a factor of 1. The HasValue tests in
        /// IsUsingCustomizedMeasure pass until a caller sets either one to null.
        /// </summary>
        private double? adder = 0d;
        private string comments = string.Empty;
        private string description = string.Empty;
        /// <summary>
        /// A new instance starts with gaugeChoice at 1.
        /// </summary>
        private int gaugeChoice = 1;
        private string measureName = string.Empty;
        private double? multiplier = 1d;
        /// <summary>
        /// The text fields start empty rather than null, so on a new instance DisplayName trims an
        /// empty string and GetHashCode hashes one.
        /// </summary>
        private string name = string.Empty;
        private string unitName = string.Empty;
        private string unitSymbol = string.Empty;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataloggerAnalogSetup"/> class.
        /// <para>Gets an instance of the <see cref="DataloggerAnalogSetup"/> class.</para>
        /// </summary>
        public DataloggerAnalogSetup()
        {
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// <para>Clones a <see cref="DataloggerAnalogSetup"/> and returns a new instance.</para>
        /// </summary>
        /// <returns>
        /// <para>A <see cref="DataloggerAnalogSetup"/>.</para>
        /// </returns>
        public DataloggerAnalogSetup Clone()
        {
            // All fields are values, nullable values or strings, so the clone shares no mutable
            // state with this instance and compares equal to it.
            return new DataloggerAnalogSetup(this);
        }

        #endregion

        #region Object Overrides

        /// <summary>Determines whether two object instances are equal.</summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><see langword="true" /> if the specified object is equal to the current object; otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a DataloggerAnalogSetup becomes null through the as cast and
            // so compares unequal.
            return Equals(obj as DataloggerAnalogSetup);
        }

        /// <summary>Indicates whether the current object is equal to another instance.</summary>
        /// <param name="other">An instance to compare with this instance.</param>
        /// <returns>
        ///     <para><see langword="true" /> if the current object is equal to the <c>other</c> parameter; otherwise, <see langword="false" />.</para>
        /// </returns>
        public bool Equals(DataloggerAnalogSetup other)
        {
            // All sixteen fields take part. The nullable limits, adder and multiplier match only
            // when both are null or both hold the same number. The strings compare ordinally, so
            // names that differ only in case are unequal.
            return other != null
                && this.analogInputId == other.analogInputId
                && this.input == other.input
                && this.inputType == other.inputType
                && this.dataloggerConfigurationId == other.dataloggerConfigurationId
                && this.functionCode == other.functionCode
                && this.gaugeChoice == other.gaugeChoice
                && this.adder == other.adder
                && this.multiplier == other.multiplier
                && this.maximum == other.maximum
                && this.minimum == other.minimum
                && this.name == other.name
                && this.measureName == other.measureName
                && this.unitName == other.unitName
                && this.unitSymbol == other.unitSymbol
                && this.description == other.description
                && this.comments == other.comments;
        }

        /// <summary>Gets a hashcode value for this instance.</summary>
        /// <returns>
        ///     <para>The hashcode of the object.</para>
        /// </returns>
        public override int GetHashCode()
        {
            // The five hashed fields are all compared in Equals, so equal setups always hash
            // alike. GetHashCode is called on name directly, so it needs a non-null name.
            return this.analogInputId.GetHashCode() ^ this.input.GetHashCode() ^ this.inputType.GetHashCode() ^ this.dataloggerConfigurationId.GetHashCode() ^ this.name.GetHashCode();
        }

        #endregion

        #region Protected Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataloggerAnalogSetup"/> class.
        /// <para>Gets an instance of the <see cref="DataloggerAnalogSetup"/> class based on an existing one.</para>
        /// </summary>
        /// <param name="other">The <see cref="DataloggerAnalogSetup"/> to copy from.</param>
        protected DataloggerAnalogSetup(DataloggerAnalogSetup other)
        {
            // Copies every field one for one. A new field must also be added here and in Equals,
            // or a clone will not equal its source.
            this.adder = other.adder;
            this.analogInputId = other.analogInputId;
            this.comments = other.comments;
            this.dataloggerConfigurationId = other.dataloggerConfigurationId;
            this.description = other.description;
            this.functionCode = other.functionCode;
            this.gaugeChoice = other.gaugeChoice;
            this.input = other.input;
            this.inputType = other.inputType;
            this.maximum = other.maximum;
            this.measureName = other.measureName;
            this.minimum = other.minimum;
            this.multiplier = other.multiplier;
            this.name = other.name;
            this.unitName = other.unitName;
            this.unitSymbol = other.unitSymbol;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// <para>Gets or sets the amplitude maximum.</para>
        /// <para>This means a maximum value that is where the data is greater of this value for an analog to be verified.</para>
        /// </summary>
        [DefaultValue(null)]
        [Description("Maximum amplitude for the gauge")]
        public double? AmplitudeMaximum
        {
            get
            {
                return this.maximum;
            }

            set
            {
                this.maximum = value;
            }
        }

        /// <summary> Gets or sets the amplitude minimum.</summary>
        /// <remarks>
        ///     <para> This means a AmplitudeMinimum value that is where the data is smaller of this value for an analog to be verified.</para>
        /// </remarks>
        [DefaultValue(null)]
        [Description("Minimum amplitude for the gauge")]
        public double? AmplitudeMinimum
        {
            get
            {
                return this.minimum;
            }

            set
            {
                this.minimum = value;
            }
        }

        /// <summary>
        /// <para>Gets or sets the <see cref="DataloggerAnalogSetup"/> analog input id field.</para>
        /// </summary>
        public int AnalogInputId
        {
            get
            {
                return this.analogInputId;
            }

            set
            {
                this.analogInputId = value;
            }
        }

        /// <summary>
        /// <para>Gets or sets the <see cref="DataloggerAnalogSetup"/> comment.</para>
        /// <para>This is a flat line of comments.</para>
        /// </summary>
        [XmlIgnore()]
        public string Comments
        {
            get { return this.comments; }
            set { this.comments = value; }
        }

        /// <summary>
        /// <para>Gets or sets the <see cref="DataloggerAnalogSetup"/> <see cref="Comments"/> in lines.</para>
        /// <para>This is the setter/getter for the <see cref="Comments"/></para>
        /// </summary>
        [DefaultValue("")]
        [Description("Comments for this analog input.")]
        [XmlArray("Comments")]
        [XmlArrayItem("Line")]
        public string[] CommentsLines
        {
            // Calls the base class helpers through their full names. The XML Comments element
            // holds one Line item per line of the flat comments text.
            get { return BriraRa.Project.General.ConfigurationSetupBase.TextToLines(this.comments); }
            set { this.comments = BriraRa.Project.General.ConfigurationSetupBase.LinesToText(value); }
        }

        /// <summary> Gets or sets the dataloggerConfigurationId associated with this DataloggerAnalogSetup. </summary>
        public int DataloggerConfigurationId
        {
            get { return this.dataloggerConfigurationId; }
            set { this.dataloggerConfigurationId = value; }
        }

        /// <summary>
        /// <para>Gets or sets the <see cref="DataloggerAnalogSetup"/> description.</para>
        /// </summary>
        [DefaultValue("")]
        [Description("The description for this motor.")]
        [Localizable(true)]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>Gets the <see cref="DataloggerAnalogSetup"/> best <see cref="Name"/> to identify a channel.</summary>
        [Description("Display name for this input.")]
        public string DisplayName
        {
            get
            {
                // Reads through the Name property. A name of only spaces, such as three blanks,
                // trims to empty and falls back to the default text.
                string nameValue = this.Name.Trim();
                if (nameValue.Length == 0)
                {
                    // The fallback is returned only. The field stays empty, so a saved setup keeps
                    // its empty name.
                    nameValue = DeviceResources.StringAnalogInputDefaultName;
                }

                return nameValue;
            }
        }

        /// <summary>
        /// <para>Gets or sets the <see cref="DataloggerAnalogSetup"/> function code that can be <see cref="AnalogFunctionCode.Direct"/> (return raw data)</para>
        /// <para>or <see cref="AnalogFunctionCode.Custom"/> (customized data)</para>
        /// </summary>
        public AnalogFunctionCode FunctionCode
        {
            get
            {
                return this.functionCode;
            }

            set
            {
                this.functionCode = value;
            }
        }

        /// <summary>
        /// <para>Gets or sets the <see cref="DataloggerAnalogSetup"/> gauge choice value.</para>
        /// <para>If it's equal to or superior to one, it means that this sensor has been selected as a gauge for the main form.</para>
        /// </summary>
        public int GaugeChoice
        {
            get { return this.gaugeChoice; }
            set { this.gaugeChoice = value; }
        }

        /// <summary>Gets or sets the <see cref="DataloggerAnalogSetup"/> input field.</summary>
        [Description("The id of the input.")]
        public int Input
        {
            get
            {
                return this.input;
            }

            set
            {
                this.input = value;
            }
        }

        /// <summary>Gets or sets the <see cref="DataloggerAnalogSetup"/> input type.</summary>
        public MermaidAnalogInputType InputType
        {
            get
            {
                return this.inputType;
            }

            set
            {
                this.inputType = value;
            }
        }

        /// <summary>
        /// <para>Gets a value indicating whether the <see cref="DataloggerAnalogSetup"/> correctly is using a customized measure. </para>
        /// <para>Which means that some values are set among MeasureName, UnitName, UnitSymbol, UnitAdder and UnitMultiplier.</para>
        /// </summary>
        /// <value>
        ///     <para><see langword="true"/> if values are set among MeasureName, UnitName, UnitSymbol UnitAdder and UnitMultiplier, <see langword="false" /> otherwise.</para>
        /// </value>
        public bool IsUsingCustomizedMeasure
        {
            get
            {
                // All six conditions must hold. For example, with measure, unit name and symbol
                // set, adder 0 and multiplier 1, an InputType of Unknown still gives false. On a
                // new instance the adder and multiplier already have values, so the result depends
                // on the three strings and InputType.
                return !string.IsNullOrEmpty(this.measureName) && !string.IsNullOrEmpty(this.unitName) && !string.IsNullOrEmpty(this.unitSymbol) && this.adder.HasValue && this.multiplier.HasValue && this.inputType != MermaidAnalogInputType.Unknown;
            }
        }

        /// <summary>Gets or sets the <see cref="DataloggerAnalogSetup"/> input measure name.</summary>
        [DefaultValue("")]
        [Description("Analog input measure name.")]
        [Localizable(true)]
        public string MeasureName
        {
            get
            {
                return this.measureName;
            }

            set
            {
                this.measureName = value;
            }
        }

        /// <summary>
        /// <para>Gets or sets the analog data name for a <see cref="DataloggerAnalogSetup"/>.</para>
        /// <para>This is basically a shortname.</para>
        /// </summary>
        [DefaultValue("")]
        [Description("The name for this analog input.")]
        [Localizable(true)]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>Gets or sets the <see cref="DataloggerAnalogSetup"/> offset between internaly and user measure.</summary>
        [DefaultValue(null)]
        [Description("Offset for the measure in converted unit.")]
        public double? UnitAdder
        {
            get
            {
                return this.adder;
            }

            set
            {
                this.adder = value;
            }
        }

        /// <summary>Gets or sets the <see cref="DataloggerAnalogSetup"/> conversion factor between internaly and user measure.</summary>
        [DefaultValue(null)]
        [Description("Conversion factor for the measure in user unit.")]
        public double? UnitMultiplier
        {
            get
            {
                return this.multiplier;
            }

            set
            {
                this.multiplier = value;
            }
        }

        /// <summary> Gets or sets  the <see cref="DataloggerAnalogSetup"/> input measure unit name.</summary>
        [DefaultValue("")]
        [Description("Analog input measure unit.")]
        [Localizable(true)]
        public string UnitName
        {
            get
            {
                return this.unitName;
            }

            set
            {
                this.unitName = value;
            }
        }

        /// <summary>Gets or sets the <see cref="DataloggerAnalogSetup"/> input measure unit symbol.</summary>
        [DefaultValue("")]
        [Description("Analog input measure symbol.")]
        [Localizable(true)]
        public string UnitSymbol
        {
            get
            {
                return this.unitSymbol;
            }

            set
            {
                this.unitSymbol = value;
            }
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// <para>Clones a <see cref="DataloggerAnalogSetup"/> and returns a new instance.</para>
        /// </summary>
        /// <returns>
        /// <para>A <see cref="DataloggerAnalogSetup"/>.</para>
        /// </returns>
        object ICloneable.Clone()
        {
            // Makes the same copy as the public Clone, typed as object for ICloneable callers.
            return new DataloggerAnalogSetup(this);
        }

        #endregion
    }
}
