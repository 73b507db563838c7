/*
 * Extends the digital input settings with what a pulse counter needs: the counter mode, the pulse
 * input id and the gauge fields, namely gauge choice, multiplier, measure name and unit. Both
 * public constructors force the inherited FunctionCode to Pulse after the base constructor has
 * run, so a pulse setup always starts as a pulse input. Copying and comparison first hand the
 * inherited settings to DataloggerDigitalSetup and then handle the six pulse-specific fields. The
 * display properties return trimmed texts, with a resource fallback for an empty measure name.
 */
using System;
using System.ComponentModel;
using BriraRa.Project.Device;

namespace BriraRa.Project.Sensors
{
    /// <summary>
    /// This class contains all the datalogger settings related to a pulse input
    /// </summary>
    [Serializable]
    public class DataloggerPulseSetup : DataloggerDigitalSetup, ICloneable
    {
        #region Constructors

        public DataloggerPulseSetup()
            : base()
        { 
            // Set after base() so that it replaces whatever function code the digital constructor
            // chose.
            FunctionCode = DigitalFunctionCode.Pulse;
        }

        public DataloggerPulseSetup( int input_ ) 
            : base( input_ )
        {
            FunctionCode = DigitalFunctionCode.Pulse;
        }

        /// <summary>
        /// Create a new clone of that setup.
        /// </summary>
        /// <returns>A New cloned instance</returns>
        public DataloggerPulseSetup Clone()
        {
            // Copies through the protected copy constructor, which copies the inherited digital
            // settings first and then the pulse fields.
            return new DataloggerPulseSetup( this );
        }

        #endregion

        #region Methods
        /// <inheritdoc/>
        public override bool Equals( object obj )
        {
           // obj as DataloggerPulseSetup gives null for a plain DataloggerDigitalSetup, so through
           // this override a pulse setup never equals a digital setup that is not a pulse setup.
           return Equals( obj as DataloggerPulseSetup );
        }

        /// <summary>
        /// Check that settings are the same or not.
        /// </summary>
        /// <param name="other">Other setting.</param>
        /// <returns>True if the same, false otherwise.</returns>
        public bool Equals( DataloggerPulseSetup other )
        {
            // If parameter is null, return false.
            if( Object.ReferenceEquals( other, null ) )
            {
                // A null argument ends the comparison before base.Equals is reached. Otherwise the
                // inherited digital settings are compared through the base class first, then the
                // pulse fields, with the multiplier compared as an exact double.
                return false;
            }

            // Return true if the fields match.
            return ( base.Equals( (DataloggerDigitalSetup) other )
                        // Check that Pulse specific settings are the same.
                       && pulseInputId == other.pulseInputId
                       && counterMode == other.counterMode
                       // Gauge
                       && gaugeChoice == other.gaugeChoice
                       && multiplier == other.multiplier
                       && measureName == other.measureName
                       && unit == other.unit
                   );
        }
        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Gauge choice, multiplier, measure name and unit are compared in Equals but left out
            // of this hash, so setups that differ only in those fields get the same hash code.
            return base.GetHashCode() ^ pulseInputId.GetHashCode() ^ counterMode.GetHashCode();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Indicate when the counter will start counting
        /// </summary>
        [DefaultValue(CounterMode.Hardware)]
        [Description("The mode for the counter. Indicate when the count start.")]
        public CounterMode CounterMode
        {
            get { return counterMode; }
            set { counterMode = value; }
        }

        /// <summary>
        /// The display measure name for the pulse input.
        /// </summary>
        [Description( "Display name for this input measure." )]
        public string DisplayMeasureName
        {
            get
            {
                // A blank or whitespace-only measure name falls back to the pulse 4 default
                // measure name resource.
                string result = MeasureName.Trim();
                if( result.Length == 0 )
                {
                    result = DeviceResources.StringPulse4DefaultMeasureName;
                }

                return result;
            }
        }

        /// <summary>
        /// THe display unit name for the pulse input .
        /// </summary>
        [Description( "Display name for this input measure unit." )]
        public string DisplayUnitName
        {
            // Unlike the measure name there is no fallback here, so an empty unit stays empty.
            get { return Unit.Trim(); }
        }

        /// <summary>
        /// The gauge type used with this pulse input.
        /// </summary>
        public int GaugeChoice
        {
            get { return gaugeChoice; }
            set { gaugeChoice = value; }
        }

        /// <summary>
        /// The measure name for this pulse input.
        /// </summary>
        [DefaultValue("")]
        [Description("The measure name for this pulse input.")]
        [Localizable(true)]
        public string MeasureName
        {
            get { return measureName; }
            set { measureName = value; }
        }

        /// <summary>
        /// The multiplier for the pulse input.
        /// </summary>
        [DefaultValue( 1d )]
        [Description( "Multiplier for the pulse gauge." )]
        public double Multiplier
        {
            get { return multiplier; }
            set { multiplier = value; }
        }
        /// <summary>
        /// The pulse input id.
        /// </summary>
        public int PulseInputId
        {
            get { return pulseInputId; }
            set { pulseInputId = value; }
        }
        /// <summary>
        /// The unit of the pulse input.
        /// </summary>
        [DefaultValue( "" )]
        [Description( "The unit for this pulse input." )]
        [Localizable(true)]
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        #endregion

        #region Private Members
        private CounterMode counterMode;
        private int pulseInputId;

        /// <summary>
        /// The gauge choice starts at 1 and the multiplier at 1, the latter matching its
        /// DefaultValue attribute.
        /// </summary>
        private int gaugeChoice = 1;
        /// <summary>
        /// Measure name and unit start empty rather than null, so the Trim calls in the display
        /// properties work on a new instance.
        /// </summary>
        private string measureName = "";
        private double multiplier = 1;
        private string unit = "";
        #endregion

        #region Private Methods

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new DataloggerPulseSetup( this );
        }

        #endregion ICloneable Members

        #region Copy Constructor

        /// <summary>
        /// Runs the digital copy constructor first for the inherited settings, then copies the six
        /// pulse fields. A pulse field added to this class has to appear both here and in Equals.
        /// </summary>
        protected DataloggerPulseSetup( DataloggerPulseSetup other )
            : base((DataloggerDigitalSetup)other)
        {
            counterMode = other.counterMode;
            gaugeChoice = other.gaugeChoice;
            measureName = other.measureName;
            multiplier = other.multiplier;
            pulseInputId = other.pulseInputId;
            unit = other.unit;
        }
        #endregion Copy Constructor

        #endregion Private Methods
    }
}
