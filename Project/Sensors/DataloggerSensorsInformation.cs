/*
 * Holds the general configuration text of a datalogger: the configuration id, name, description
 * and comments. It follows the same pattern as the other setup classes: a protected copy
 * constructor behind both Clone methods, field-by-field Equals, and comments written to XML as an
 * array of lines.
 */
namespace BriraRa.Project.Sensors
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using BriraRa.Project.General;

    /// <summary> Other general datalogger configuration.</summary>
    public class DataloggerSensorsInformation : ConfigurationSetupBase, ICloneable
    {
        #region Private Fields

        /// <summary>
        /// Unlike the strings in DataloggerAnalogSetup, these strings start null.
        /// </summary>
        private string comments;
        private int dataloggerConfigurationId;
        private string description;
        private string name;

        #endregion

        #region Initializing and cloning

        /// <summary>Initializes a new instance of the DataloggerSensorsInformation class.</summary>
        public DataloggerSensorsInformation()
        {
        }

        /// <summary>Clone a DataloggerSensorsInformation object and returns a new instance of it.</summary>
        /// <returns>The new DataloggerSensorsInformation</returns>
        public DataloggerSensorsInformation Clone()
        {
            // All fields are strings or an int, so the copy shares no mutable state with this
            // instance.
            return new DataloggerSensorsInformation(this);
        }

        #endregion

        #region Object Overrides

        /// <summary>Determines whether two <see cref="DataloggerSensorsInformation">DataloggerSensorsInformation</see> instances are equal.</summary>
        /// <param name="obj">The object to compare with the current Object</param>
        /// <returns>true if the specified Object is equal to the current Object;otherwise, false</returns>
        public override bool Equals(object obj)
        {
            // The as cast makes any other type null, which the typed overload treats as unequal.
            return this.Equals(obj as DataloggerSensorsInformation);
        }

        /// <summary> Check equality against another DataloggerSensorsInformation</summary>
        /// <param name="other">The instance to check for against</param>
        /// <returns>true if both instances are equals, otherwise false</returns>
        public bool Equals(DataloggerSensorsInformation other)
        {
            // Compares all four fields, so a result of Clone always equals its source. String
            // comparison is ordinal and case-sensitive.
            return other != null
                && this.dataloggerConfigurationId == other.dataloggerConfigurationId
                && this.name == other.name
                && this.description == other.description
                && this.comments == other.comments;
        }

        /// <summary> Get the hashcode for the sensors object </summary>
        /// <returns>The hash code for this instance</returns>
        public override int GetHashCode()
        {
            // Combines the configuration id with the hash of name, both of which Equals compares,
            // so equal instances hash alike. A null name contributes zero to the hash.
            return this.dataloggerConfigurationId.GetHashCode() ^ (this.name == null ? 0 : this.name.GetHashCode());
        }

        #endregion

        #region Protected Constructor

        /// <summary>Initializes a new instance of the DataloggerSensorsInformation class.</summary>
        /// <param name="other">Instance to copy from </param>
        protected DataloggerSensorsInformation(DataloggerSensorsInformation other)
        {
            // Copies all four fields. A new field must also be added here and in Equals.
            this.comments = other.comments;
            this.dataloggerConfigurationId = other.dataloggerConfigurationId;
            this.description = other.description;
            this.name = other.name;
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the or sets comments.</summary>
        [XmlIgnore()]
        public string Comments
        {
            get { return this.comments; }
            set { this.comments = value; }
        }

        /// <summary>Gets or sets comments in lines.</summary>
        [DefaultValue("")]
        [Description("Comments for this configuration.")]
        [XmlArray("Comments")]
        [XmlArrayItem("Line")]
        public string[] CommentsLines
        {
            // XML stores comments only through this array, as a Comments element of Line items,
            // converted by the base class helpers.
            get { return TextToLines(this.comments); }
            set { this.comments = LinesToText(value); }
        }

        /// <summary> Gets or sets dataloggerConfigurationId.</summary>
        [DefaultValue(null)]
        public int DataloggerConfigurationId
        {
            get { return this.dataloggerConfigurationId; }
            set { this.dataloggerConfigurationId = value; }
        }

        /// <summary> Gets or sets description.</summary>
        [DefaultValue(null)]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>Gets or sets name.</summary>
        [DefaultValue(null)]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #endregion

        #region ICloneable

        /// <summary>Clone a DataloggerSensorsInformation object and returns a new instance of it.</summary>
        /// <returns>The new DataloggerSensorsInformation</returns>
        object ICloneable.Clone()
        {
            // Makes the same copy as the public Clone, typed as object for ICloneable callers.
            return new DataloggerSensorsInformation(this);
        }

        #endregion
    }
}
