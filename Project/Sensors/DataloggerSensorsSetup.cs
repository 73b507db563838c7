/*
 * Groups every sensor setting of one datalogger: three motor inputs and an optional fourth, three
 * power calculations, the analog input, three digital inputs, pulse input 4 and a gauge
 * configuration object. Power settings are derived in two passes. UpdatePowerSetupsFromMotorSetups
 * pairs motor i with power i and picks a current and voltage source for it.
 * UpdatePowerVoltagesFrom then fills per-phase fixed voltages from the installation, acting only
 * on powers left with a fixed voltage type, which the first pass sets when no voltage sensor
 * matches. Motor 4 exists only once it has been set or read, tracked by the motor4Set flag, and
 * copying, comparison and hashing all treat it as optional.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BriraRa.Project.Installation;

namespace BriraRa.Project.Sensors
{
    /// <summary>
    /// This class holds all the settings saved for a standard or special datalogger data logging.
    /// </summary>
    [Serializable]
    public sealed class DataloggerSensorsSetup : ICloneable
    {
        #region Constructors

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public DataloggerSensorsSetup( bool initDefaults = true )
        {
            // With initDefaults false every sensor field stays null and only configuration exists.
            // The fields must then be assigned before Equals, GetHashCode or Clone are used,
            // because those methods dereference them without checks.
            if( initDefaults )
            {
                motor1 = new DataloggerMotorSetup();
                motor2 = new DataloggerMotorSetup();
                motor3 = new DataloggerMotorSetup();
                // Motor4 exist only if needed.
                motor4 = null;
                motor4Set = false;

                // Power setups are numbered 1 to 3, and each one starts reading its voltage from
                // hardware input 3.
                power1 = new DataloggerPowerSetup( 1 );
                power2 = new DataloggerPowerSetup( 2 );
                power3 = new DataloggerPowerSetup( 3 );

                analog = new DataloggerAnalogSetup();
                digital1 = new DataloggerDigitalSetup(1);
                digital2 = new DataloggerDigitalSetup(2);
                digital3 = new DataloggerDigitalSetup(3);
                // Only input 4 is a pulse input; inputs 1 to 3 are plain digital inputs.
                pulse4 = new DataloggerPulseSetup(4);
             }
        }

        /// <summary>
        /// Create a new copy.
        /// </summary>
        /// <returns></returns>
        public DataloggerSensorsSetup Clone()
        {
            // Each member of the copy is produced by its own Clone through the private copy
            // constructor.
            return new DataloggerSensorsSetup(this);
        }

        #endregion

        #region Methods

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as DataloggerSensorsSetup);
        }

        /// <summary>
        /// Check that settings are the same or not.
        /// </summary>
        /// <param name="other">Other setting.</param>
        /// <returns>True if the same, false otherwise.</returns>
        public bool Equals(DataloggerSensorsSetup other)
        {
            // If parameter is another setup, return true.
            bool isSame = (
                other != null
                // All members should be the same
                && this.configuration.Equals(other.configuration)
                && this.motor1.Equals(other.motor1) && this.motor2.Equals(other.motor2) && this.motor3.Equals(other.motor3)
                && (this.motor4 == null) == (other.motor4 == null) && (this.motor4Set == other.motor4Set)
                && this.analog.Equals(other.analog)
                && this.digital1.Equals(other.digital1) && this.digital2.Equals(other.digital2) && this.digital3.Equals(other.digital3)
                && this.pulse4.Equals(other.pulse4)
                && this.power1.Equals(other.power1) && this.power2.Equals(other.power2) && this.power3.Equals(other.power3)
                );

            // Both the null state of motor 4 and the motor4Set flag have already been compared.
            // Its contents are compared only here, when this side has a motor 4, and the earlier
            // check guarantees the other side has one too.
            if (isSame && (this.motor4 != null))
            {
                isSame = this.motor4.Equals(other.motor4);
            }

            return isSame;
        }
        /// <summary>
        /// Get the digital sensor setup for the specified input. return null if the inpot does not exist.
        /// </summary>
        /// <param name="input">Digital sensor to return.</param>
        /// <returns>The digital sensor, null if not exist.</returns>
        public DataloggerDigitalSetup GetDigitalSetup( int input )
        {
            // Only inputs 1 to 3 map to digital inputs. Pulse input 4 is reached through Pulse4,
            // so GetDigitalSetup(4) returns null.
            switch( input )
            {
                case 1:
                    return Digital1;
                case 2:
                    return Digital2;
                case 3:
                    return Digital3;
                default:
                    return null;
            }
        }
        /// <inheritdoc/>
        public override int GetHashCode()
        {   
            // XOR of every member hash, with motor4 mixed in only when present, in step with
            // Equals. motor4Set is not hashed, which still keeps equal objects hashing equal
            // because Equals only adds conditions.
            int result = (configuration.GetHashCode() ^ 
                          motor1.GetHashCode() ^ motor2.GetHashCode() ^ motor3.GetHashCode() ^
                          analog.GetHashCode() ^ digital1.GetHashCode() ^ digital2.GetHashCode() ^ digital3.GetHashCode() ^ pulse4.GetHashCode() ^
                          power1.GetHashCode() ^ power2.GetHashCode() ^ power3.GetHashCode());
            if( motor4 != null )
            {
                result ^= motor4.GetHashCode();
            }
            return result;
        }

        /// <summary>
        /// Get the seleted motor coutn (3 or 4).
        /// </summary>
        /// <returns>Number of motor: 3 or 4</returns>
        public int GetMotorCount()
        {
            // Both conditions are needed, because motor4Set can be true with a null motor after
            // Motor4 was assigned null, and that case still counts as three motors.
            if( !motor4Set || (motor4 == null) )
            {
                return 3;
            }
            return 4;
        }

        /// <summary>
        /// Return the motor setup for the specified motor. return null if motor is invalid.
        /// </summary>
        /// <param name="motor">1..4 to return.</param>
        /// <returns>Motor sepup class, or null</returns>
        public DataloggerMotorSetup GetMotorSetup( int motor )
        {
            switch( motor )
            {
                case 1:
                    return Motor1;
                case 2:
                    return Motor2;
                case 3:
                    return Motor3;
                case 4:
                    // Goes through the Motor4 getter, so asking for motor 4 creates one with Input
                    // 4 when none was set, and GetMotorCount then returns 4.
                    return Motor4;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Return the power setup for a specific power.
        /// </summary>
        /// <param name="power">Power to return (1..3)</param>
        /// <returns>Pow setup or null if p is wrong.</returns>
        public DataloggerPowerSetup GetPowerSetup(int power)
        {
            switch (power)
            {
                case 1:
                    return Power1;
                case 2:
                    return Power2;
                case 3:
                    return Power3;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Set a field (raging from 1 to MotorInputCount)
        /// </summary>
        /// <param name="motor">Input to set</param>
        /// <param name="newSetup">new setup</param>
        public void SetMotorSetup( int motor, DataloggerMotorSetup newSetup )
        {
            // Numbers outside 1 to 4 are ignored without error. Number 4 goes through the Motor4
            // setter and marks motor 4 as set, even when the new setup is null.
            switch( motor )
            {
                case 1:
                    Motor1 = newSetup;
                    break;
                case 2:
                    Motor2 = newSetup;
                    break;
                case 3:
                    Motor3 = newSetup;
                    break;
                case 4:
                    Motor4 = newSetup;
                    break;
            }
        }

        /// <summary>
        /// Update power values from motor values.
        /// </summary>
        /// <param name="shouldUpdate">Function that return true if the specified power should be updated.</param>
        public void UpdatePowerSetupsFromMotorSetups( Func<int,bool> shouldUpdate = null )
        {
            // MaxMotorCount is 3, so motor 4 never takes part and is never created by these
            // GetMotorSetup calls, and motor i always feeds power i. A null filter updates all
            // three powers.
            for (int iPower = 1; iPower <= MaxMotorCount; iPower++)
            {
                if (shouldUpdate == null || shouldUpdate(iPower))
                {
                    DataloggerMotorSetup motorSetup = GetMotorSetup(iPower);
                    DataloggerPowerSetup powerSetup = GetPowerSetup(iPower);
                    // A sensor type other than the four listed leaves the power untouched.
                    switch (motorSetup.SensorType)
                    {
                        case SensorType.ACCurrent:
                            // A current sensor gives a single-motor power whose phase count
                            // follows the number of current sensors.
                            powerSetup.CurrentInput = motorSetup.Input;
                            powerSetup.PhaseCount = motorSetup.SensorCount;
                            powerSetup.FunctionCode = PowerFunctionCode.SingleMotor;
                            bool done = false;
                            // Scans the other motors from 3 down to 1, so the highest-numbered
                            // voltage motor with the same sensor count wins. For example, if motor
                            // 1 has 3 current sensors and motors 2 and 3 each have 3 voltage
                            // sensors, power 1 gets voltage hardware input 3.
                            for (int iMotor = MaxMotorCount; iMotor >= 1; iMotor--)
                            {
                                if (iPower != iMotor)
                                {
                                    DataloggerMotorSetup otherMotorSetup = GetMotorSetup(iMotor);
                                    if (otherMotorSetup.SensorType == SensorType.ACVoltage
                                        && otherMotorSetup.SensorCount == motorSetup.SensorCount)
                                    {
                                        powerSetup.VoltageType = PowerVoltageType.HardwareInput;
                                        // Stores that motor's Input property, as the voltage case
                                        // below does.
                                        powerSetup.VoltageHardwareInput = otherMotorSetup.Input;
                                        done = true;
                                        break;
                                    }
                                }
                            }
                            if (!done)
                            {
                                // When no voltage motor matches, the power is marked for fixed
                                // voltages of unknown kind, which UpdatePowerVoltagesFrom can fill
                                // in later. VoltageHardwareInput keeps its old value.
                                powerSetup.VoltageType = PowerVoltageType.FixedVoltageUnknown;
                            }
                            break;
                        case SensorType.ACVoltage:
                            // A voltage motor gives a total power with no current input, measured
                            // from this motor's Input. PhaseCount is left as it was.
                            powerSetup.CurrentInput = 0;
                            powerSetup.FunctionCode = PowerFunctionCode.Total;
                            powerSetup.VoltageType = PowerVoltageType.HardwareInput;
                            powerSetup.VoltageHardwareInput = motorSetup.Input;
                            break;
                        case SensorType.Other:
                        case SensorType.None:
                            // Without a usable sensor the power becomes a total with unknown fixed
                            // voltages and voltage input 0.
                            powerSetup.CurrentInput = 0;
                            powerSetup.FunctionCode = PowerFunctionCode.Total;
                            powerSetup.VoltageType = PowerVoltageType.FixedVoltageUnknown;
                            powerSetup.VoltageHardwareInput = 0;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Use installation settings as default for power fixed voltage.
        /// </summary>
        public void UpdatePowerVoltagesFrom( DataloggerInstallationSetup installation)
        {
            // Nothing changes unless the installation states that fixed voltages are used and
            // lists at least one voltage. A null UsesFixedVoltages, a false value, or a null or
            // empty list all leave the powers alone.
            if (installation.UsesFixedVoltages.HasValue)
            {
                if ( installation.UsesFixedVoltages.Value && installation.Voltages != null && installation.Voltages.Count > 0)
                {
                    for (var iPower = 1; iPower <= MaxMotorCount; iPower++)
                    {
                        DataloggerPowerSetup powerSetup = GetPowerSetup(iPower);

                        // Power should be able to use voltage setting automatically.
                        if (powerSetup.FunctionCode == PowerFunctionCode.None
                            || powerSetup.VoltageType == PowerVoltageType.FixedVoltageWye
                            || powerSetup.VoltageType == PowerVoltageType.FixedVoltageDelta
                            || powerSetup.VoltageType == PowerVoltageType.FixedVoltageUnknown)
                        {
                            // Powers that read a hardware voltage input keep it. Only powers with
                            // no function, or with a fixed voltage kind, receive installation
                            // voltages.
                            UpdatePowerVoltages(powerSetup, installation.Voltages);
                        }
                    }
                }
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Get a sensor setup with input 1, 2 motors and input 3 voltage motor.
        /// </summary>
        /// <remarks>
        /// The settings values are the default settings values in installation.
        /// </remarks>
        public static DataloggerSensorsSetup Default
        {
            get
            {
                // The object initializer replaces the three motors but changes Power1 to Power3 in
                // place on the setups the constructor created, so Power3 keeps CurrentInput 0 and
                // its other defaults. Each read builds a new instance, so a caller can modify the
                // result freely.
                return new DataloggerSensorsSetup(true)
                {
                    Motor1 = DataloggerMotorSetup.CreateDefaultCurrentSetup(1),
                    Motor2 = DataloggerMotorSetup.CreateDefaultCurrentSetup(2),
                    Motor3 = DataloggerMotorSetup.CreateDefaultVoltageSetup(3),
                    Power1 = { CurrentInput = 1, FunctionCode = PowerFunctionCode.SingleMotor, VoltageHardwareInput = 3, VoltageType = PowerVoltageType.HardwareInput },
                    Power2 = { CurrentInput = 2, FunctionCode = PowerFunctionCode.SingleMotor, VoltageHardwareInput = 3, VoltageType = PowerVoltageType.HardwareInput },
                    Power3 = { FunctionCode = PowerFunctionCode.Total, VoltageHardwareInput = 3, VoltageType = PowerVoltageType.HardwareInput }
                };
            }
        }

        /// <summary>
        /// The analog input settings for this datalogger installation.
        /// </summary>
        [Description("Analog input settings.")]
        public DataloggerAnalogSetup Analog
        {
            get { return analog; }
            set { analog = value; }
        }
        
        /// <summary>
        /// Get or set the datalogger gauge configuration information.
        /// </summary>
        public DataloggerSensorsInformation Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }
        /// <summary>
        /// Digital input 1 settings.
        /// </summary>
        [Description("Digital input 1 settings.")]
        public DataloggerDigitalSetup Digital1
        {
            get { return digital1; }
            set { digital1 = value; }
        }
        /// <summary>
        /// Digital input 2 settings.
        /// </summary>
        [Description("Digital input 2 settings.")]
        public DataloggerDigitalSetup Digital2
        {
            get { return digital2; }
            set { digital2 = value; }
        }
        /// <summary>
        /// Digital input 3 settings.
        /// </summary>
        [Description("Digital input 3 settings.")]
        public DataloggerDigitalSetup Digital3
        {
            get { return digital3; }
            set { digital3 = value; }
        }

        /// <summary>
        /// Indicate if this installation has voltage sensor inputs.
        /// </summary>
        public bool HaveVoltageSensorInputsValidForPower
        {
            // Only motor 3 is checked, and it must be an AC voltage sensor with at least one
            // sensor.
            get { return motor3 != null && motor3.SensorCount>0 && motor3.SensorType == SensorType.ACVoltage; }
        }

        /// <summary>
        /// Get the Maximum number of motors supported.
        /// </summary>
        public static int MaxMotorCount
        {
            // Fixed at 3, so the update loops cover motors and powers 1 to 3 only and never motor
            // 4.
            get { return 3; }
        }
        /// <summary>
        /// Motor 1 settings.
        /// </summary>
        [Description("Motor 1 settings.")]
        public DataloggerMotorSetup Motor1
        {
            get { return motor1; }
            set { motor1 = value; }
        }

        /// <summary>
        /// Motor 2 settings.
        /// </summary>
        [Description("Motor 2 settings.")]
        public DataloggerMotorSetup Motor2
        {
            get { return motor2; }
            set { motor2 = value; }
        }
        /// <summary>
        /// Motor 3 settings.
        /// </summary>
        [Description("Motor 3 settings.")]
        public DataloggerMotorSetup Motor3
        {
            get { return motor3; }
            set { motor3 = value; }
        }
        /// <summary>
        /// Motor 4 settings.
        /// </summary>
        [Description("Motor 4 settings.")]
        public DataloggerMotorSetup Motor4
        {
            get {
                // Reading Motor4 on a setup without motor 4 creates one with Input 4 and sets
                // motor4Set. That changes GetMotorCount to 4 and changes the result of Equals
                // against a copy where Motor4 was never read.
                if( !this.motor4Set)
                {
                    this.motor4 = new DataloggerMotorSetup();
                    this.motor4.Input = 4;
                    this.motor4Set = true;
                }
                return this.motor4; 
            }
            set 
            { 
                // Assigning null still marks motor 4 as set, so the getter then returns null
                // instead of creating a motor.
                this.motor4 = value;
                this.motor4Set = true;
            }
        }
        /// <summary>
        /// Power 1 settings.
        /// </summary>
        [Description("Power 1 settings.")]
        public DataloggerPowerSetup Power1
        {
            get { return power1; }
            set { power1 = value; }
        }
        /// <summary>
        /// Power 2 settings.
        /// </summary>
        [Description("Power 2 settings.")]
        public DataloggerPowerSetup Power2
        {
            get { return power2; }
            set { power2 = value; }
        }
        /// <summary>
        /// Power 3 settings.
        /// </summary>
        [Description("Power 3 settings.")]
        public DataloggerPowerSetup Power3
        {
            get { return power3; }
            set { power3 = value; }
        }
        /// <summary>
        /// Pulse 4 input settings
        /// </summary>
        [Description("Pulse input 4 settings.")]
        public DataloggerPulseSetup Pulse4
        {
            get { return pulse4; }
            set { pulse4 = value;}
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each member is replaced by its own Clone rather than shared. motor4 is cloned only when
        /// present, and motor4Set is copied as it is. Every other member of the source must be
        /// non-null.
        /// </summary>
        private DataloggerSensorsSetup(DataloggerSensorsSetup other)
        {
            configuration = other.configuration.Clone();
            motor1 = other.motor1.Clone();
            motor2 = other.motor2.Clone();
            motor3 = other.motor3.Clone();
            if (other.motor4 != null)
            {
                motor4 = other.motor4.Clone();
            }
            motor4Set = other.motor4Set;

            power1 = other.power1.Clone();
            power2 = other.power2.Clone();
            power3 = other.power3.Clone();
            
            analog = other.analog.Clone();
            digital1 = other.digital1.Clone();
            digital2 = other.digital2.Clone();
            digital3 = other.digital3.Clone();
            pulse4 = other.pulse4.Clone();
        }

        private static void UpdatePowerVoltages(DataloggerPowerSetup powerSetup, List<VoltageSetup> voltages)
        {
            // Decides which voltage kinds to try, in order. A power already set to Wye or Delta
            // stays with that kind; any other type tries Wye, then Delta, then Unknown.
            List<PowerVoltageType> kindsToTry = new List<PowerVoltageType>();
            switch (powerSetup.VoltageType)
            {
                case PowerVoltageType.FixedVoltageWye:
                case PowerVoltageType.FixedVoltageDelta:
                    kindsToTry.Add(powerSetup.VoltageType);
                    break;
                default:
                    kindsToTry.Add(PowerVoltageType.FixedVoltageWye);
                    kindsToTry.Add(PowerVoltageType.FixedVoltageDelta);
                    kindsToTry.Add(PowerVoltageType.FixedVoltageUnknown);
                    break;
            }
            foreach(var voltageKindToTry in kindsToTry)
            {
                bool usedOneVoltage = false;
                // An installation voltage with a measured value is used only if its phase pairing
                // matches the kind being tried. Inside the switch, break goes on to use the
                // voltage and continue skips to the next one.
                foreach (VoltageSetup installationVoltageSetup in voltages)
                {
                    if (installationVoltageSetup.Measure.HasValue)
                    {
                        switch (voltageKindToTry)
                        {
                            case PowerVoltageType.FixedVoltageDelta:
                                // Delta needs a pairing of each phase with the next one: 1 with 2,
                                // 2 with 3, and 3 with 1.
                                if (installationVoltageSetup.OtherPhase != null
                                    && (installationVoltageSetup.Phase == 3
                                        ? installationVoltageSetup.OtherPhase == 1
                                        : (installationVoltageSetup.Phase + 1)
                                            == installationVoltageSetup.OtherPhase))
                                {
                                    break;
                                }
                                continue;
                            case PowerVoltageType.FixedVoltageWye:
                                // Wye needs OtherPhase 0; a null OtherPhase does not match.
                                if (installationVoltageSetup.OtherPhase == 0)
                                {
                                    break;
                                }
                                continue;
                            case PowerVoltageType.FixedVoltageUnknown:
                                // Unknown takes only voltages whose OtherPhase is not given at
                                // all.
                                if( installationVoltageSetup.OtherPhase == null )
                                {
                                    break;
                                }
                                continue;
                            default:
                                continue;
                        }
                        // The voltage goes to the fixed voltage of its phase. Phases outside 1 to
                        // 3 are ignored, a later entry for the same phase overwrites an earlier
                        // one, and phases with no entry keep their previous value.
                        switch (installationVoltageSetup.Phase)
                        {
                            case 1:
                                powerSetup.FixedVoltage1 = installationVoltageSetup.Measure.Value;
                                usedOneVoltage = true;
                                break;
                            case 2:
                                powerSetup.FixedVoltage2 = installationVoltageSetup.Measure.Value;
                                usedOneVoltage = true;
                                break;
                            case 3:
                                powerSetup.FixedVoltage3 = installationVoltageSetup.Measure.Value;
                                usedOneVoltage = true;
                                break;
                        }
                    }

                }
                // The first kind that supplied at least one voltage becomes the power's voltage
                // type and ends the search. For example, with entries for phase 1 to 0 at 230 and
                // phase 1 to 2 at 400 on a FixedVoltageUnknown power, Wye is tried first, so
                // FixedVoltage1 becomes 230, the type becomes FixedVoltageWye and the Delta entry
                // is never used. If no kind matches, the type stays unchanged.
                if (usedOneVoltage)
                {
                    powerSetup.VoltageType = voltageKindToTry;
                    break;
                }
            }
        }
        #endregion

        #region Private Members
        private DataloggerAnalogSetup analog;
        /// <summary>
        /// Created at field initialisation, so it exists even when the constructor skips the
        /// defaults.
        /// </summary>
        private DataloggerSensorsInformation configuration = new DataloggerSensorsInformation();
        private DataloggerDigitalSetup digital1;
        private DataloggerDigitalSetup digital2;
        private DataloggerDigitalSetup digital3;
        private DataloggerPulseSetup pulse4;
        private DataloggerMotorSetup motor1;
        private DataloggerMotorSetup motor2;
        private DataloggerMotorSetup motor3;
        private DataloggerMotorSetup motor4;
        private DataloggerPowerSetup power1;
        private DataloggerPowerSetup power2;
        private DataloggerPowerSetup power3;
        /// <summary>
        /// True once Motor4 has been assigned or read; motor4 may still be null when null was
        /// assigned.
        /// </summary>
        private bool motor4Set;
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Returns the same kind of copy as the typed Clone, but typed as object.
        /// </summary>
        object ICloneable.Clone()
        {
            return new DataloggerSensorsSetup( this );
        }

        #endregion ICloneable Members
    } // DataloggerSensorsSetup.
} // BriraRa.Project.Sensors namespace.
