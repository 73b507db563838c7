/*
 * Holds one alarm's settings for a datalogger: its id, type, enabled flag, optional minimum and
 * maximum limits, motor sensor id, sound settings, initial delay and custom message. It can be
 * copied, compared field by field and serialized to XML. The protected copy constructor is the
 * single copy path, used by both Clone methods. The custom message is kept as flat text but
 * reaches XML only as an array of lines.
 */
namespace BriraRa.Project.Sensors
{
    using BriraRa.Project.General;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary> Setup implementation of Alarm settings </summary>
    public class DataloggerAlarmSetup : ConfigurationSetupBase, ICloneable
    {
        #region Private Fields

        private int alarmId;
        private AlarmType alarmType;
        private bool enabled;
        /// <summary>
        /// Null means that limit is not set. The nullable comparison in Equals treats two nulls as
        /// equal and null as different from any number.
        /// </summary>
        private double? minimum;
        private double? maximum;
        private int motorSensorId;
        private string soundFile;
        private string customMessage;
        /// <summary>
        /// These initial values match the DefaultValue attributes on SoundEnabled and InitialDelay.
        /// The XML serializer omits a member equal to its DefaultValue, so keeping the two in step
        /// makes an omitted element read back as the same value.
        /// </summary>
        private bool soundEnable = true;
        private double initialDelay = 10d;

        #endregion

        #region Initializing and Cloning

        /// <summary>Initializes a new instance of the DataloggerAlarmSetup class.</summary>
        public DataloggerAlarmSetup()
        {
        }

        /// <summary>Initializes a new instance of the DataloggerAlarmSetup class.</summary>
        /// <param name="alarmType_">Device alarm type</param>
        public DataloggerAlarmSetup(AlarmType alarmType_)
        {
            // Only the type is set here. All other fields keep their initial values, and alarmId
            // stays 0 rather than taking the type's value.
            this.alarmType = alarmType_;
        }

        /// <summary>Clone a DataloggerAlarmSetup object and returns a new instance of it.</summary>
        /// <returns>The new DataloggerAlarmSetup</returns>
        public DataloggerAlarmSetup Clone()
        {
            // Every field is a value, a nullable value or a string, so the copy made by the
            // protected constructor shares no mutable state with this instance.
            return new DataloggerAlarmSetup(this);
        }

        #endregion

        #region Object Overrides

        /// <summary>Determines whether two Object instances are equal.</summary>
        /// <param name="obj">The object to compare with the current Object</param>
        /// <returns>true if the specified Object is equal to the current Object;otherwise, false</returns>
        public override bool Equals(object obj)
        {
            // The as cast turns any object that is not a DataloggerAlarmSetup into null, which the
            // typed overload treats as unequal. Overload resolution picks that typed overload, so
            // the method does not call itself.
            return this.Equals(obj as DataloggerAlarmSetup);
        }

        /// <summary>Check equality against another alarm setup</summary>
        /// <param name="other">The instance to check for against</param>
        /// <returns>true if both instances are equals, otherwise false</returns>
        public bool Equals(DataloggerAlarmSetup other)
        {
            // All ten fields take part, so two setups that differ only in sound file or message
            // are unequal. A result of Clone always equals its source.
            return other != null
                && this.alarmId == other.alarmId
                && this.motorSensorId == other.motorSensorId
                && this.alarmType == other.alarmType
                && this.enabled == other.enabled
                && this.minimum == other.minimum
                && this.maximum == other.maximum
                && this.initialDelay == other.initialDelay
                && this.soundEnable == other.soundEnable
                && this.soundFile == other.soundFile
                && this.customMessage == other.customMessage;
        }

        /// <summary> Get the hashcode for the setup object </summary>
        /// <returns>The hash code for this instance</returns>
        public override int GetHashCode()
        {
            // Only four of the fields compared in Equals are combined, which keeps equal setups at
            // equal hashes. Setups that differ only in limits, sound or message share a hash, and
            // Equals still tells them apart.
            return this.alarmId.GetHashCode() ^ this.motorSensorId.GetHashCode() ^ this.alarmType.GetHashCode() ^ this.enabled.GetHashCode();
        }

        #endregion

        #region Protected Constructor

        /// <summary>Initializes a new instance of the DataloggerAlarmSetup class.</summary>
        /// <param name="other">Instance to copy from</param>
        protected DataloggerAlarmSetup(DataloggerAlarmSetup other)
        {
            // Copies every field, including customMessage, which is serialized only through
            // CustomMessageLines. A new field must be added here and in Equals, or clones stop
            // comparing equal to their source.
            this.alarmId = other.alarmId;
            this.alarmType = other.alarmType;
            this.customMessage = other.customMessage;
            this.enabled = other.enabled;
            this.initialDelay = other.initialDelay;
            this.minimum = other.minimum;
            this.maximum = other.maximum;
            this.motorSensorId = other.motorSensorId;
            this.soundEnable = other.soundEnable;
            this.soundFile = other.soundFile;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// <para>Gets or sets the Id for the setup. Typically keep the alarm type as value.</para>
        /// </summary>
        public int AlarmId
        {
            get
            {
                return this.alarmId;
            }

            set
            {
                this.alarmId = value;
            }
        }

        /// <summary>Gets or sets the <see cref="BriraRa.Project.Sensors.AlarmType"/> for this alarm.</summary>
        public AlarmType AlarmType
        {
            get { return this.alarmType; }
            set { this.alarmType = value; }
        }

        /// <summary>Gets or sets the custom message to be displayed when the alarm occurs.</summary>
        [XmlIgnore()]
        public string CustomMessage
        {
            get { return this.customMessage; }
            set { this.customMessage = value; }
        }

        /// <summary>Gets or sets the custom message in lines.</summary>
        [DefaultValue("")]
        [Description("A custom message that will be displayed in the alarm information form for this alarm.")]
        [XmlArray("CustomMessage")]
        [XmlArrayItem("Line")]
        public string[] CustomMessageLines
        {
            // XML stores the message only through this array, as a CustomMessage element of Line
            // items. TextToLines and LinesToText in the base class convert between the flat text
            // and the lines.
            get { return TextToLines(this.customMessage); }
            set { this.customMessage = LinesToText(value); }
        }

        /// <summary>Gets or sets whether that alarm is active or not.</summary>
        /// <remarks>If true, it should be checked for.</remarks>
        [DefaultValue(false)]
        [Description("Indicate in the alarm is active and should be checked.")]
        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        /// <summary>Gets or sets the initial delay during which the condition must be verified.</summary>
        [DefaultValue(10.0)]
        [Description("Initial delay during which the condition must be verified before an alarm is generated..")]
        public double InitialDelay
        {
            get { return this.initialDelay; }
            set { this.initialDelay = value; }
        }

        /// <summary>
        /// <para>Gets or sets the maximum.</para>
        /// <para>This means a MAXIMUM value that is where the data is greater of this value for an alarm to be verified.</para>
        /// </summary>
        [DefaultValue((string)null)]
        [Description("Lower limit for the alarm condition to be verified.")]
        public double? Maximum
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

        /// <summary>
        /// <para>Gets or sets the minimum.</para>
        /// <para>This means a minimum value that is where the data is smaller of this value for an alarm to be verified.</para>
        /// </summary>
        [DefaultValue((string)null)]
        [Description("Lower limit for the alarm condition to be verified.")]
        public double? Minimum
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

        /// <summary>Gets or sets the motor sensor id (the depth)</summary>
        public int MotorSensorId
        {
            get
            {
                return this.motorSensorId;
            }

            set
            {
                this.motorSensorId = value;
            }
        }

        /// <summary>Gets or sets whether sound is enabled.</summary>
        [DefaultValue(true)]
        [Description("Indicate if alarm sound is enabled.")]
        public bool SoundEnabled
        {
            get { return this.soundEnable; }
            set { this.soundEnable = value; }
        }

        /// <summary>Gets or sets soundFile.</summary>
        [DefaultValue("")]
        [Description("The wave file that should be played when the alarm occurs.")]
        public string SoundFile
        {
            get { return this.soundFile; }
            set { this.soundFile = value; }
        }

        #endregion

        #region ICloneable

        /// <summary>Clone a DataloggerAlarmSetup object and returns a new instance of it.</summary>
        /// <returns>The new DataloggerAlarmSetup</returns>
        object ICloneable.Clone()
        {
            // Makes the same copy as the public Clone, typed as object for ICloneable callers.
            return new DataloggerAlarmSetup(this);
        }

        #endregion
    }
}
