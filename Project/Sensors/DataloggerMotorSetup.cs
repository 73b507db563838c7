/*
 * Holds the settings of one datalogger motor input and derives from them the scales, units,
 * measure type and start/stop thresholds. Raw fields keep what the user set, including -1 for
 * unset gauge limits and null for default threshold ratios, and the Actual and Display properties
 * resolve these into usable values. SensorType and SensorModel steer most derivations: AC types
 * map to fixed resource texts, None blanks them, and Other counts as a DC current or voltage
 * sensor only while all its custom text fields are blank. Static factories build typical current,
 * voltage and unused inputs; copies go through the protected copy constructor.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Device;
using BriraRa.Project.General;

namespace BriraRa.Project.Sensors
{
  /// <summary>
  /// Describes a datalogger motor configuration.
  /// </summary>
  public class DataloggerMotorSetup : ConfigurationSetupBase, ICloneable
  {
    ///use an internal representation for thresholds to allow a distinction between null (default vs custom)
    private const double defaultStartThresholdRatio = 0.05;
    /// <summary>
    /// These defaults apply only while the matching nullable ratio field is null;
    /// ActualStartThresholdRatio and ActualStopThresholdRatio read them through the ?? operator.
    /// </summary>
    private const double defaultStopThresholdRatio = 0.03;
    
    private int input;
    /// <summary>
    /// The field initializers are the whole default state, because the parameterless constructor is
    /// empty and the factories override only a few fields; a new instance has a nominal maximum of
    /// 100, three sensors and the Range0_100 frequency scale.
    /// </summary>
    private double nominalAmplitudeMaximum = 100;
    private double amplitudeAdjustmentFactor = 1;
    private int amplitudeGaugeChoice = 1;
    /// <summary>
    /// -1 here and in amplitudeMinimum means no gauge limit was set: DisplayAmplitudeMaximum then
    /// falls back to the nominal maximum and DisplayAmplitudeMinimum clamps to 0.
    /// </summary>
    private double amplitudeMaximum = -1;
    private double amplitudeMinimum = -1;
    private string amplitudeUnitName = "";
    private string amplitudeUnitSymbol = "";
    private string comments = "";
    private string description = "";
    private int frequencyGaugeChoice = 2;
    private string measureName = "";
    private string name = "";
    private SensorModel sensorModel = SensorModel.MLCT_300_150;
    private int sensorCount = 3;
    private int unbalanceCode = -1;
    private double frequencyCustomMaximum = 100;
    private double frequencyCustomMinimum = 0;
    private FrequencyScale frequencyScale = FrequencyScale.Range0_100;
    /// <summary>
    /// Each instance starts with its own three alarm objects, one per AlarmType; Equals and the
    /// copy constructor call into all three.
    /// </summary>
    private DataloggerAlarmSetup alarmLow = new DataloggerAlarmSetup(AlarmType.LowAmplitude);
    private DataloggerAlarmSetup alarmHigh = new DataloggerAlarmSetup(AlarmType.HighAmplitude);
    private DataloggerAlarmSetup alarmUnbalance = new DataloggerAlarmSetup(AlarmType.Unbalance);

    private DetectionMethod detectionMethod;
    /// <summary>
    /// Null means no custom threshold, so the class default applies; an explicit value, even one
    /// equal to the default such as 0.05, is kept and makes Equals treat the setup as different
    /// from one left at null.
    /// </summary>
    private double? startThresholdRatio = null;
    private double? stopThresholdRatio = null;

    private SensorType sensorType;
    private int phaseToDuplicate;
    private bool delta;
    
    /// <summary>
    /// Creates a new datalogger motor configuration.
    /// </summary>
    public DataloggerMotorSetup()
    {
      //everything set properly in class initialization
    }

    /// <summary>
    /// Clones the current datalogger configuration.
    /// </summary>
    public DataloggerMotorSetup Clone()
    {
      // Typed counterpart of the ICloneable.Clone below; both go through the protected copy
      // constructor.
      return new DataloggerMotorSetup(this);
    }

    #region Static utilities

    /// <summary>
    /// Creates a motor setup appropriate for an AC current input.
    /// </summary>
    public static DataloggerMotorSetup CreateDefaultCurrentSetup(int input_)
    {
      // The object initializer runs after the field initializers, so only the listed fields change
      // and the rest keep their defaults, such as Range0_100 and three sensors; it can set private
      // fields because it runs inside the class.
      return new DataloggerMotorSetup()
      {
        amplitudeAdjustmentFactor = 1,
        input = input_,
        nominalAmplitudeMaximum = 75,
        sensorModel = SensorModel.MicroAdjusted_75,
        sensorType = SensorType.ACCurrent,
      };
    }

    /// <summary>
    /// Creates a motor setup appropriate for an AC voltage input.
    /// </summary>
    public static DataloggerMotorSetup CreateDefaultVoltageSetup(int input_)
    {
      // The adjustment factor scales the nominal maximum, so ActualAmplitudeMaximum for this setup
      // is 670 * 1.017 = 681.39.
      return new DataloggerMotorSetup()
      {
        amplitudeAdjustmentFactor = 1.017,
        input = input_,
        nominalAmplitudeMaximum = 670,
        sensorModel = SensorModel.VT_670,
        sensorType = SensorType.ACVoltage,
      };
    }

    /// <summary>
    /// Creates a motor setup appropriate for an unused input.
    /// </summary>
    public static DataloggerMotorSetup CreateUnusedMotorSetup(int input)
    {
      // SensorType None makes ActualSensorCount and ActualPhaseToDuplicate 0 and blanks the
      // display measure and units, whatever the other fields hold.
      return new DataloggerMotorSetup()
      {
        input = input,
        sensorModel = SensorModel.Custom,
        sensorType = SensorType.None
      };
    }

    #endregion

    #region Equality

    /// <summary>
    /// Compares the datalogger configuration with another object.
    /// </summary>
    public override Boolean Equals(Object obj)
    {
      return Equals(obj as DataloggerMotorSetup);
    }

    /// <summary>
    /// Compares the datalogger configuration with another datalogger configuration.
    /// </summary>
    public Boolean Equals(DataloggerMotorSetup other)
    {
      // Compares every field the copy constructor copies, the alarms through their own Equals;
      // doubles are compared exactly, and the nullable ratios and MeasureTypeOverwrite are equal
      // only when both are null or both hold the same value.
      return
        other != null &&
        input == other.input &&
        sensorType == other.sensorType &&
        sensorModel == other.sensorModel &&
        sensorCount == other.sensorCount &&
        unbalanceCode == other.unbalanceCode &&
        delta == other.delta &&
        phaseToDuplicate == other.phaseToDuplicate &&
        nominalAmplitudeMaximum == other.nominalAmplitudeMaximum &&
        MeasureTypeOverwrite == other.MeasureTypeOverwrite &&
        amplitudeGaugeChoice == other.amplitudeGaugeChoice &&
        amplitudeAdjustmentFactor == other.amplitudeAdjustmentFactor &&
        amplitudeMaximum == other.amplitudeMaximum &&
        amplitudeMinimum == other.amplitudeMinimum &&
        amplitudeUnitName == other.amplitudeUnitName &&
        amplitudeUnitSymbol == other.amplitudeUnitSymbol &&
        frequencyGaugeChoice == other.frequencyGaugeChoice &&
        frequencyCustomMaximum == other.frequencyCustomMaximum &&
        frequencyCustomMinimum == other.frequencyCustomMinimum &&
        frequencyScale == other.frequencyScale &&
        name == other.name &&
        description == other.description &&
        comments == other.comments &&
        measureName == other.measureName &&
        detectionMethod == other.detectionMethod &&
        startThresholdRatio == other.startThresholdRatio &&
        stopThresholdRatio == other.stopThresholdRatio &&
        alarmHigh.Equals(other.alarmHigh) &&
        alarmLow.Equals(other.alarmLow) &&
        alarmUnbalance.Equals(other.alarmUnbalance);
    }

    /// <summary>
    /// Gets a hash code for the object.
    /// </summary>
    public override Int32 GetHashCode()
    {
      // Uses a subset of the fields Equals compares, so equal setups always hash alike; setups
      // that differ only in the other fields share a hash code.
      return
        input ^
        sensorType.GetHashCode() ^
        sensorModel.GetHashCode() ^
        sensorCount.GetHashCode() ^
        delta.GetHashCode() ^ 
        nominalAmplitudeMaximum.GetHashCode();
    }

    #endregion

    /// <summary>
    /// Gets the theoretical maximum frequency as a double without units for the current frequencyscale.
    /// </summary>
    public double GetNominalMaxFrequency()
    {
      // Returns the upper end of the selected scale, or the custom maximum for Custom; for example
      // Range48_52 gives 52 and LogRange15_240 gives 240, and any scale not listed gives 4000.
      switch (frequencyScale)
      {
        case FrequencyScale.Custom:
          return this.frequencyCustomMaximum;
        case FrequencyScale.LogRange15_240:
          return 240;
        case FrequencyScale.LogRange30_120:
          return 120;
        case FrequencyScale.LogRange8_4000:
          return 4000;
        case FrequencyScale.Range0_100:
          return 100;
        case FrequencyScale.Range0_400:
          return 400;
        case FrequencyScale.Range0_4000:
          return 4000;
        case FrequencyScale.Range40_60:
          return 60;
        case FrequencyScale.Range40_80:
          return 80;
        case FrequencyScale.Range48_52:
          return 52;
        case FrequencyScale.Range50_70:
          return 70;
        case FrequencyScale.Range58_62:
          return 62;
        default:
          return 4000;
      }
    }

    #region Public properties

    /// <summary>
    /// The actual maximum amplitude used in computation.
    /// </summary>
    [Description("The actual maximum amplitude used in computation.")]
    public double ActualAmplitudeMaximum
    {
      // The nominal maximum times the adjustment factor: 75 * 1 = 75 for the default current setup
      // and 670 * 1.017 = 681.39 for the default voltage setup.
      get { return this.nominalAmplitudeMaximum * this.amplitudeAdjustmentFactor; }
    }

    /// <summary>
    /// Indicate which phase should be duplicate on all active phases
    /// </summary>
    public int ActualPhaseToDuplicate
    {
      get
      {
        // An unused input reports 0 whatever phaseToDuplicate holds; for every other sensor type
        // the stored value is returned unchanged.
        if (this.sensorType == SensorType.None)
          return 0;
        else
          return this.phaseToDuplicate;
      }
    }

    /// <summary>
    /// The actual number of sensors to use for single motor tests.
    /// </summary>
    public Int32 ActualSensorCount
    {
      get
      {
        // SensorType None gives 0 even though sensorCount keeps its value, for example the 3 from
        // the field initializer on an input made by CreateUnusedMotorSetup.
        if (this.sensorType == SensorType.None)
          return 0;
        else
          return this.sensorCount;
      }
    }

    /// <summary>
    /// Actual ratio of the sensors range above which a motor is considered started.
    /// </summary>
    [Description("Actual ratio of the sensors range above which a motor is considered started.")]
    public double ActualStartThresholdRatio => startThresholdRatio ?? defaultStartThresholdRatio;

    /// <summary>
    /// Actual ratio of the sensors range below which a motor is considered stopped.
    /// </summary>
    [Description("Actual ratio of the sensors range below which a motor is considered stopped.")]
    public double ActualStopThresholdRatio => stopThresholdRatio ?? defaultStopThresholdRatio;

    /// <summary>
    /// The high amplitude alarm information.
    /// </summary>
    [Description("High amplitude alarm information.")]
    public DataloggerAlarmSetup AlarmHigh
    {
      get { return alarmHigh; }
      set { alarmHigh = value; }
    }

    /// <summary>
    /// The low amplitude alarm information.
    /// </summary>
    [Description("Low amplitude alarm information.")]
    public DataloggerAlarmSetup AlarmLow
    {
      get { return alarmLow; }
      set { alarmLow = value; }
    }

    /// <summary>
    /// The unbalance alarm information.
    /// </summary>
    [Description("Unbalance alarm information.")]
    public DataloggerAlarmSetup AlarmUnbalance
    {
      get { return alarmUnbalance; }
      set { alarmUnbalance = value; }
    }

    /// <summary>
    /// The adjustment factor applied to the nominal maximum to get the actual maximum.
    /// </summary>
    [Description("The adjustment factor applied to the nominal maximum to get the actual maximum."),
    DefaultValue(1.0),
    RefreshProperties(RefreshProperties.Repaint),
    XmlElement("Adjustment")]
    public double AmplitudeAdjustmentFactor
    {
      // Changing this factor changes ActualAmplitudeMaximum and with it
      // EventsDataAmplitudeMultiplier; the Repaint attribute lets a property grid show those
      // changes at once.
      get { return amplitudeAdjustmentFactor; }
      set { amplitudeAdjustmentFactor = value; }
    }

    /// <summary>
    /// Selected choice in the amplitude gauge.
    /// </summary>
    [DefaultValue(1)]
    public Int32 AmplitudeGaugeChoice
    {
      get { return amplitudeGaugeChoice; }
      set { amplitudeGaugeChoice = value; }
    }

    /// <summary>
    /// The gauge maximum for this motor amplitude.
    /// </summary>
    [Description("The gauge maximum for this motor amplitude."),
    DefaultValue(-1.0d)]
    public double AmplitudeMaximum
    {
      // Any value above 0 overrides the nominal maximum in DisplayAmplitudeMaximum; 0 or the
      // default -1 leaves the nominal maximum in use.
      get { return amplitudeMaximum; }
      set { amplitudeMaximum = value; }
    }

    /// <summary>
    /// The measure name for this motor.
    /// </summary>
    [Description("The measure name for this motor."),
    DefaultValue(""),
    Localizable(true)]
    public String AmplitudeMeasure
    {
      // Backed by measureName, which IsDcCurrentSensor and IsDcVoltageSensor both require to be
      // blank; typing any measure here turns an Other sensor into a custom one.
      get { return measureName; }
      set { measureName = value; }
    }

    /// <summary>
    /// The gauge minimum for this motor amplitude.
    /// </summary>
    [Description("The gauge minimum for this motor amplitude."),
    DefaultValue(-1.0d)]
    public double AmplitudeMinimum
    {
      get { return amplitudeMinimum; }
      set { amplitudeMinimum = value; }
    }

    /// <summary>
    /// The short unit symbol for this motor.
    /// </summary>
    [Description("The short unit symbol (for ex. A)"),
    DefaultValue(""),
    Localizable(true),
    XmlElement("Unit")]
    public String AmplitudeUnit
    {
      // Backed by amplitudeUnitSymbol, one of the three text fields that must all be blank for an
      // Other sensor to count as DC.
      get { return amplitudeUnitSymbol; }
      set { amplitudeUnitSymbol = value; }
    }

    /// <summary>
    /// The long unit name for this motor.
    /// </summary>
    [Description("The long unit name (for ex. Amperes)"),
    DefaultValue(""),
    Localizable(true),
    XmlElement("UnitName")]
    public String AmplitudeUnitName
    {
      get { return amplitudeUnitName; }
      set { amplitudeUnitName = value; }
    }

    /// <summary>
    /// The comments for this datalogger settings.
    /// </summary>
    [XmlIgnore]
    public String Comments
    {
      // The XML serializer ignores this property; comments are written and read only through
      // CommentsLines.
      get { return comments; }
      set { comments = value; }
    }

    /// <summary>
    /// The comments for this datalogger settings.
    /// </summary>
    [Description("Comments for this motor."),
    DefaultValue(""),
    XmlArray("Comments"),
    XmlArrayItem("Line")]
    public String[] CommentsLines
    {
      // Splits the stored text with TextToLines on read and joins the lines with LinesToText on
      // write, so the serialized Comments/Line elements return to the same field that Comments
      // exposes.
      get { return ConfigurationSetupBase.TextToLines(comments); }
      set { comments = ConfigurationSetupBase.LinesToText(value); }
    }

    /// <summary>
    /// Default name for this input as configured.
    /// </summary>
    [Description("Default name for this input as configured.")]
    public String DefaultName
    {
      get
      {
        // Inputs 1 to 4 get a resource name; any other number is shown as its own digits, so input
        // 7 becomes "7" and input 0 becomes "0".
        switch (Input)
        {
          case 1: return DeviceResources.StringMotor1DefaultName;
          case 2: return DeviceResources.StringMotor2DefaultName;
          case 3: return DeviceResources.StringMotor3DefaultName;
          case 4: return DeviceResources.StringMotor4DefaultName;
          default: return Input.ToString();
        }
      }
    }

    /// <summary>
    /// Indicate if the system is a delta system (for 3 phase case only)
    /// </summary>
    [Description("Indicate if the system is a delta system (for 3 phase case only)")]
    public bool Delta
    {
      get { return delta; }
      set { delta = value; }
    }

    /// <summary>
    /// The desccription for this motor settings.
    /// </summary>
    [Description("The description for this motor."),
    DefaultValue(""),
    Localizable(true)]
    public String Description
    {
      get { return description; }
      set { description = value; }
    }

    /// <summary>
    /// Method uses to detect motor start and stops
    /// </summary>
    [Description("Method uses to detect motor start and stops")]
    public DetectionMethod DetectionMethod
    {
      get { return detectionMethod; }
      set { detectionMethod = value; }
    }

    /// <summary>
    /// Amplitude scale displayed maximum.
    /// </summary>
    [Description("Amplitude scale displayed maximum.")]
    public double DisplayAmplitudeMaximum
    {
      get
      {
        // For example, with amplitudeMaximum left at -1 on the default voltage setup, the display
        // maximum is the nominal 670, not the adjusted 681.39.
        if (amplitudeMaximum > 0)
          return this.amplitudeMaximum;
        else
          return this.nominalAmplitudeMaximum;
      }
    }

    /// <summary>
    /// Currently displayed measure for this input.
    /// </summary>
    [Description("The measure type for this input (voltage, current, analog...)")]
    public String DisplayAmplitudeMeasure
    {
      get
      {
        // AC current and voltage use fixed resource texts and None shows nothing; any other type
        // reaches the DC checks below, which can pass only for SensorType Other.
        switch (this.SensorType)
        {
          case SensorType.ACCurrent:    return DeviceResources.StringCurrent;
          case SensorType.ACVoltage:    return DeviceResources.StringVoltage;
          case SensorType.None:         return String.Empty;
          default:
            // If either DC check passes, its resource is returned; otherwise the user's measure
            // text is shown trimmed, and it can be empty when only a unit field was filled in.
            if (this.IsDcCurrentSensor) return DeviceResources.StringDcMilliAmpsMeasure;
            if (this.IsDcVoltageSensor) return DeviceResources.StringDcVoltsMeasure;
            else return AmplitudeMeasure.Trim();
        }
      }
    }

    /// <summary>
    /// Amplitude scale displayed minimum.
    /// </summary>
    [Description("Amplitude scale displayed minimum.")]
    public double DisplayAmplitudeMinimum
    {
      // Clamps the -1 default and any negative minimum to 0, so a minimum of -5 displays as 0
      // while 10 stays 10.
      get { return Math.Max(this.amplitudeMinimum, 0); }
    }

    /// <summary>
    /// Currently displayed unit name for this input.
    /// </summary>
    [Description("Display name for the unit (A, V...)")]
    public String DisplayAmplitudeUnit
    {
      get
      {
        // Same choice as DisplayAmplitudeMeasure: fixed symbols for AC types, blank for None, DC
        // symbols for an Other sensor with no custom text, and the trimmed custom symbol
        // otherwise.
        switch (this.SensorType)
        {
          case SensorType.ACCurrent:    return DeviceResources.StringAmperesUnit;
          case SensorType.ACVoltage:    return DeviceResources.StringVoltsUnit;
          case SensorType.None:         return String.Empty;
          default:
            if (this.IsDcCurrentSensor) return DeviceResources.StringDcMilliAmpsUnit;
            if (this.IsDcVoltageSensor) return DeviceResources.StringDcVoltsUnit;
            else return AmplitudeUnit.Trim();
        }
      }
    }

    /// <summary>
    /// Currently displayed unit name for this input.
    /// </summary>
    [Description("Display name for the unit (Amperes, Volts...)")]
    public String DisplayAmplitudeUnitName
    {
      get
      {
        // Follows the same branches as DisplayAmplitudeUnit but returns the long unit name.
        switch (this.SensorType)
        {
          case SensorType.ACCurrent:    return DeviceResources.StringAmperesUnitName;
          case SensorType.ACVoltage:    return DeviceResources.StringVoltsUnitName;
          case SensorType.None:         return String.Empty;
          default:
            if (this.IsDcCurrentSensor) return DeviceResources.StringDcMilliAmpsUnitName;
            if (this.IsDcVoltageSensor) return DeviceResources.StringDcVoltsUnitName;
            else return AmplitudeUnitName.Trim();
        }
      }
    }

    /// <summary>
    /// Frequency scale displayed maximum.
    /// </summary>
    [Description("Frequency scale displayed maximum.")]
    public double DisplayFrequencyMaximum
    {
      get
      {
        // Upper end of the selected scale; the two 4000 ranges share one return, Custom uses the
        // custom maximum, and an unlisted scale gives 100.
        switch (FrequencyScale)
        {
          case FrequencyScale.Custom:
            return FrequencyCustomMaximum;
          case FrequencyScale.Range48_52: return 52;
          case FrequencyScale.Range40_60: return 60;
          case FrequencyScale.Range58_62: return 62;
          case FrequencyScale.Range50_70: return 70;
          case FrequencyScale.Range40_80: return 80;
          case FrequencyScale.Range0_100: return 100;
          case FrequencyScale.LogRange30_120: return 120;
          case FrequencyScale.LogRange15_240: return 240;
          case FrequencyScale.Range0_400: return 400;
          case FrequencyScale.Range0_4000:
          case FrequencyScale.LogRange8_4000: return 4000;
          default:
            return 100;
        }
      }
    }

    /// <summary>
    /// Frequency scale displayed minimum.
    /// </summary>
    [Description("Frequency scale displayed minimum.")]
    public double DisplayFrequencyMinimum
    {
      get
      {
        // Lower end of the selected scale, so together with DisplayFrequencyMaximum Range48_52
        // spans 48 to 52 and LogRange8_4000 spans 8 to 4000; the Range0 scales and any unlisted
        // scale reach 0 through the default branch.
        switch (this.FrequencyScale)
        {
          case FrequencyScale.Custom:
            return FrequencyCustomMinimum;
          case FrequencyScale.LogRange15_240: return 15;
          case FrequencyScale.LogRange30_120: return 30;
          case FrequencyScale.LogRange8_4000: return 8;
          case FrequencyScale.Range40_60:
          case FrequencyScale.Range40_80: return 40;
          case FrequencyScale.Range48_52: return 48;
          case FrequencyScale.Range50_70: return 50;
          case FrequencyScale.Range58_62: return 58;
          default: return 0;
        }
      }
    }

    /// <summary>
    /// Display name for this input.
    /// </summary>
    [Description("Display name for this input.")]
    public String DisplayName
    {
      get
      {
        // A blank or space-only name falls back to DefaultName; for example "   " on input 2 shows
        // the motor 2 resource text.
        var display = this.Name.Trim();
        if (display.Length == 0)
          display = this.DefaultName;
        return display;
      }
    }

    /// <summary>
    /// Measure type for this motor.
    /// </summary>
    public MeasureType? EffectiveMeasureType
    {
      get
      {
        // A stored overwrite always wins; only while it is null is the measure type derived from
        // the sensor type and the DC checks.
        if (MeasureTypeOverwrite != null)
          return MeasureTypeOverwrite;

        switch (this.SensorType)
        {
          case SensorType.ACCurrent:    return MeasureType.Current;
          // AC voltage and a DC voltage sensor map to the same measure type, while current splits
          // into ampere and milliampere; an Other sensor with custom text yields null.
          case SensorType.ACVoltage:    return MeasureType.Voltage;
          case SensorType.None:         return null;
          default:
            if (this.IsDcCurrentSensor) return MeasureType.SmallCurrent;
            if (this.IsDcVoltageSensor) return MeasureType.Voltage;
            else return null;
        }
      }
    }

    /// <summary>
    /// The actual range of the values between 0 and 1 of events data in this event file.
    /// </summary>
    public double EventsDataAmplitudeMultiplier
    {
      // Divides the actual maximum by 1023: for example 75 / 1023 ≈ 0.0733 for the default current
      // setup and 681.39 / 1023 ≈ 0.666 for the default voltage setup.
      get { return this.ActualAmplitudeMaximum / 1023.0d; }
    }

    /// <summary>
    /// The gauge maximum for this motor frequency in custom mode.
    /// </summary>
    [Description("The gauge minimum for this motor frequency in custom mode."),
    DefaultValue(100.0d)]
    public double FrequencyCustomMaximum
    {
      // Read only when FrequencyScale is Custom, by GetNominalMaxFrequency and
      // DisplayFrequencyMaximum; other scales ignore it.
      get { return this.frequencyCustomMaximum; }
      set { this.frequencyCustomMaximum = value; }
    }

    /// <summary>
    /// The gauge minimum for this motor frequency in custom mode.
    /// </summary>
    [Description("The gauge minimum for this motor frequency in custom mode."),
    DefaultValue(0.0d)]
    public double FrequencyCustomMinimum
    {
      get { return this.frequencyCustomMinimum; }
      set { this.frequencyCustomMinimum = value; }
    }

    /// <summary>
    /// Selected choice in the frequency gauge.
    /// </summary>
    [DefaultValue(2)]
    public Int32 FrequencyGaugeChoice
    {
      get { return frequencyGaugeChoice; }
      set { frequencyGaugeChoice = value; }
    }

    /// <summary>
    /// Selected predefined frequency scale
    /// </summary>
    [Description("Selected predefined frequency scale"),
    DefaultValue(FrequencyScale.Range0_100)]
    public FrequencyScale FrequencyScale
    {
      get { return this.frequencyScale; }
      set { this.frequencyScale = value; }
    }

    /// <summary>
    /// The input number.
    /// </summary>
    [Description("The id of the input.")]
    public int Input
    {
      get { return input; }
      set { input = value; }
    }

    /// <summary>
    /// Indicate if frequency range is using logarithmic scale
    /// </summary>
    public Boolean IsUsingLogScale
    {
      get
      {
        // Only the three LogRange scales report true; Custom is always treated as linear.
        switch (FrequencyScale)
        {
          case FrequencyScale.LogRange30_120:
          case FrequencyScale.LogRange15_240:
          case FrequencyScale.LogRange8_4000:
            return true;
          default:
            return false;
        }
      }
    }

    /// <summary>
    /// The measure type associated with this motor.
    /// </summary>
    [Description("Measure type overwrite."),
    DefaultValue(null)]
    public MeasureType? MeasureTypeOverwrite { get; set; }

    /// <summary>
    /// The name for this motor.
    /// </summary>
    [Description("The name for this motor."),
    DefaultValue(""),
    Localizable(true)]
    public String Name
    {
      get { return name; }
      set { name = value; }
    }

    /// <summary>
    /// The nominal maximum amplitude. This is the value that will typically be used as the 
    /// scale maximum.
    /// </summary>
    [Description("The nominal maximum amplitude. This is the value that will typically be used as the scale maximum."),
    RefreshProperties(RefreshProperties.Repaint),
    XmlElement("Nominal")]
    public double NominalAmplitudeMaximum
    {
      // The base of ActualAmplitudeMaximum and the fallback for DisplayAmplitudeMaximum; the
      // factories set it to 75 or 670 and leave 100 on unused inputs.
      get { return nominalAmplitudeMaximum; }
      set { nominalAmplitudeMaximum = value; }
    }

    /// <summary>
    /// Indicate which phase should be duplicate on all active phases
    /// </summary>
    [Description("Indicate which phase should be duplicate on all active phases"),
    DefaultValue(0)]
    public int PhaseToDuplicate
    {
      get { return phaseToDuplicate; }
      set { phaseToDuplicate = value; }
    }

    /// <summary>
    /// The number of sensors that are used on this input.
    /// </summary>
    [Description("Number of sensors that are used on this input.")]
    public Int32 SensorCount
    {
      get { return this.sensorCount; }
      set { this.sensorCount = value; }
    }

    /// <summary>
    /// The sensor model.
    /// </summary>
    [Description("The model of the sensor.")]
    public SensorModel SensorModel
    {
      get { return this.sensorModel; }
      set { this.sensorModel = value; }
    }

    /// <summary>
    /// Gets the sensors type
    /// </summary>
    [Description("The type of the sensor.")]
    public SensorType SensorType
    {
      get { return this.sensorType; }
      set { this.sensorType = value; }
    }

    /// <summary>
    /// Ratio of the sensors range above which a motor is considered started.
    /// </summary>
    [Description("Ratio of the sensors range above which a motor is considered started.")]
    public double? StartThresholdRatio
    {
      // Setting null restores the class default of 0.05 in ActualStartThresholdRatio; 0 stays 0
      // because ?? replaces only null.
      get { return startThresholdRatio; }
      set { startThresholdRatio = value; }
    }

    /// <summary>
    /// Ratio of the sensors range below which a motor is considered stopped.
    /// </summary>
    [Description("Ratio of the sensors range below which a motor is considered stopped.")]
    public double? StopThresholdRatio
    {
      // Null here restores the 0.03 default in ActualStopThresholdRatio; any set value, 0
      // included, is used as it stands.
      get { return stopThresholdRatio; }
      set { stopThresholdRatio = value; }
    }

    /// <summary>
    /// The range 'code' for unbalance. -1 : Default; 0 : Hidden; 1-100 : Actual range
    /// </summary>
    [Description("The range 'code' for unbalance. -1 : Default; 0 : Hidden; 1-100 : Actual range"),
    DefaultValue(-1)]
    public int UnbalanceCode
    {
      get { return this.unbalanceCode; }
      set { this.unbalanceCode = value; }
    }

    #endregion

    #region ICloneable Members

    Object ICloneable.Clone()
    {
      // Explicit interface form returning Object; it builds the same copy as the typed Clone.
      return new DataloggerMotorSetup(this);
    }

    #endregion

    #region Protected constructors

    /// <summary>
    /// Clones the given object.
    /// </summary>
    protected DataloggerMotorSetup(DataloggerMotorSetup other)
    {
      // Copies each field that Equals compares, so a field added to the class has to be added
      // here, in Equals and, where wanted, in GetHashCode.
      input = other.input;
      nominalAmplitudeMaximum = other.nominalAmplitudeMaximum;
      amplitudeAdjustmentFactor = other.amplitudeAdjustmentFactor;
      amplitudeGaugeChoice = other.amplitudeGaugeChoice;
      amplitudeMaximum = other.amplitudeMaximum;
      amplitudeMinimum = other.amplitudeMinimum;
      amplitudeUnitName = other.amplitudeUnitName;
      amplitudeUnitSymbol = other.amplitudeUnitSymbol;
      comments = other.comments;
      description = other.description;
      frequencyGaugeChoice = other.frequencyGaugeChoice;
      measureName = other.measureName;
      MeasureTypeOverwrite = other.MeasureTypeOverwrite;
      name = other.name;
      sensorType = other.sensorType;
      sensorModel = other.sensorModel;
      sensorCount = other.sensorCount;
      delta = other.delta;
      phaseToDuplicate = other.phaseToDuplicate;
      unbalanceCode = other.unbalanceCode;
      frequencyCustomMaximum = other.frequencyCustomMaximum;
      frequencyCustomMinimum = other.frequencyCustomMinimum;
      frequencyScale = other.frequencyScale;
      detectionMethod = other.detectionMethod;
      startThresholdRatio = other.startThresholdRatio;
      stopThresholdRatio = other.stopThresholdRatio;
      // Each alarm is assigned from its own Clone instead of by copying the reference, as is done
      // for the fields above.
      alarmLow = other.alarmLow.Clone();
      alarmHigh = other.alarmHigh.Clone();
      alarmUnbalance = other.alarmUnbalance.Clone();
    }

    #endregion

    #region Private properties

    private Boolean IsDcCurrentSensor
    {
      get
      {
        // True only for an Other sensor of model IDC_4_20mA whose measure name, unit name and unit
        // symbol are all null, empty or whitespace; filling any one of them makes the display
        // properties use the custom texts.
        return
          this.sensorType == SensorType.Other &&
          this.sensorModel == SensorModel.IDC_4_20mA &&
          String.IsNullOrWhiteSpace(this.measureName) &&
          String.IsNullOrWhiteSpace(this.amplitudeUnitName) &&
          String.IsNullOrWhiteSpace(this.amplitudeUnitSymbol);
      }
    }

    private Boolean IsDcVoltageSensor
    {
      get
      {
        // Mirrors IsDcCurrentSensor for every model except IDC_4_20mA, so the two checks never
        // both pass; an Other sensor of model Custom with blank texts counts as DC voltage.
        return
          this.sensorType == SensorType.Other &&
          this.sensorModel != SensorModel.IDC_4_20mA &&
          String.IsNullOrWhiteSpace(this.measureName) &&
          String.IsNullOrWhiteSpace(this.amplitudeUnitName) &&
          String.IsNullOrWhiteSpace(this.amplitudeUnitSymbol);
      }
    }

    #endregion

  } // End of class

} // End of namespace
