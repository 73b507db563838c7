/*
 * Holds the settings of one datalogger digital input (its number, database ids, function, name,
 * description and comments) and derives the name shown for it. DisplayName falls back to
 * DefaultName, which picks a rain text when the function is Rain and otherwise a per-input text
 * for inputs 1 to 4. Copies come from the protected copy constructor, reached through both Clone
 * methods, and equality compares every field. Comments reach XML only as an array of lines through
 * CommentsLines, since the serializer ignores the plain string property.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using BriraRa.Project.Device;
using BriraRa.Project.Functions;
using BriraRa.Project.General;

namespace BriraRa.Project.Sensors {

  /// <summary>
  /// Describes a datalogger digital input configuration.
  /// </summary>
  public class DataloggerDigitalSetup : ConfigurationSetupBase, ICloneable {

    private string comments = string.Empty;
    private int dataloggerConfigurationId;
    private string description = string.Empty;
    private int digitalInputId;
    private DigitalFunctionCode functionCode;
    private int input;
    private string name = string.Empty;

    /// <summary>
    /// Creates a new datalogger digital input configuration.
    /// </summary>
    public DataloggerDigitalSetup() {
      // Input 0 matches no case in DefaultName, so unless FunctionCode is Rain a setup made this
      // way has an empty default name.
      input = 0;
    }

    /// <summary>
    /// Creates a new datalogger digital input configuration for the the specified input.
    /// </summary>
    public DataloggerDigitalSetup(Int32 input_) {
      input = input_;
    }    

    /// <summary>
    /// Clones the current datalogger configuration.
    /// </summary>
    public DataloggerDigitalSetup Clone() {
      // Typed clone; it shares the copy constructor with the ICloneable version, so both produce
      // the same field-by-field copy.
      return new DataloggerDigitalSetup(this);
    }

    #region Equality

    /// <summary>
    /// Compares the datalogger configuration with another object.
    /// </summary>
    public override Boolean Equals(Object obj) {
      return Equals(obj as DataloggerDigitalSetup);
    }

    /// <summary>
    /// Compares the datalogger configuration with another datalogger configuration.
    /// </summary>
    public Boolean Equals(DataloggerDigitalSetup other) {
      // Value equality over all seven fields, with strings compared by content; a null argument
      // gives false, and so does a non-matching object, which Equals(Object) passes here as null.
      return other != null &&
              input == other.input &&
              dataloggerConfigurationId == other.dataloggerConfigurationId &&
              digitalInputId == other.digitalInputId &&
              functionCode == other.functionCode &&
              name == other.name &&
              description == other.description &&
              comments == other.comments;
    }

    /// <summary>
    /// Gets a hash code for the object.
    /// </summary>
    public override Int32 GetHashCode() {
      // Combines only the integer and enum fields, and each of them is also compared in Equals, so
      // two equal setups always share a hash code while setups that differ only in text collide.
      return
        input.GetHashCode() ^
        dataloggerConfigurationId.GetHashCode() ^
        digitalInputId.GetHashCode() ^
        functionCode.GetHashCode();
    }

    #endregion

    #region Public properties

    /// <summary>
    /// The comments for this datalogger settings.
    /// </summary>
    [XmlIgnore]
    public String Comments {
      get { return comments; }
      set { comments = value; }
    }

    /// <summary>
    /// The comments for this datalogger settings.
    /// </summary>
    [Description("Comments for this digital input."),
    DefaultValue(""),
    XmlArray("Comments"),
    XmlArrayItem("Line")]
    public String[] CommentsLines {
      // The XML form of the comments: the getter splits the stored text with TextToLines and the
      // setter rebuilds it with LinesToText, so an XML round trip lands back in the same field
      // that Comments uses.
      get { return ConfigurationSetupBase.TextToLines(comments); }
      set { comments = ConfigurationSetupBase.LinesToText(value); }
    }

    /// <summary>
    /// The id of the datalogger configuration in the database.
    /// </summary>
    public Int32 DataloggerConfigurationId {
      get { return dataloggerConfigurationId; }
      set { dataloggerConfigurationId = value; }
    }

    /// <summary>
    /// The description for this datalogger settings.
    /// </summary>
    [Description("The description for this digital input."),
    DefaultValue(""),
    Localizable(true)]
    public String Description {
      get { return description; }
      set { description = value; }
    }

    /// <summary>
    /// Default name for this input.
    /// </summary>
    [Description("Default name for this input.")]
    public String DefaultName {
      get {
        String defaultName = String.Empty;

        // The Rain function takes priority over the input number; the fallback below also runs if
        // the rain resource text is empty.
        if (this.FunctionCode == DigitalFunctionCode.Rain)
          defaultName = FunctionCodeResources.PulseInRain;

        if (String.IsNullOrEmpty(defaultName))
          switch (input) {
            case 1: defaultName = DeviceResources.StringDigital1DefaultName; break;
            case 2: defaultName = DeviceResources.StringDigital2DefaultName; break;
            case 3: defaultName = DeviceResources.StringDigital3DefaultName; break;
            case 4: defaultName = DeviceResources.StringPulse4DefaultName; break;
          }

        return defaultName;
      }
    }

    /// <summary>
    /// The id of the digital input configuration in the database.
    /// </summary>
    public Int32 DigitalInputId {
      get { return digitalInputId; }
      set { digitalInputId = value; }
    }

    /// <summary>
    /// Display name for this input.
    /// </summary>
    [Description("Display name for this input.")]
    public String DisplayName {
      get {
        // A name of only spaces counts as unset: for example "  " trims to length 0 and the
        // default name is shown instead.
        var display = this.Name.Trim();
        if (display.Length == 0)
          display = this.DefaultName;
        return display;
      }
    }

    /// <summary>
    /// The function of the input.
    /// </summary>
    [Description("The function of this digital input."),
    DefaultValue(DigitalFunctionCode.General)]
    public DigitalFunctionCode FunctionCode {
      get { return functionCode; }
      set { functionCode = value; }
    }

    /// <summary>
    /// The input.
    /// </summary>
    [Description("The id of the input.")]
    public Int32 Input {
      get { return input; }
      set { input = value; }
    }

    /// <summary>
    /// The name for this digital input.
    /// </summary>
    [Description("The name for this digital input."),
    DefaultValue(""),
    Localizable(true)]
    public String Name {
      get { return name; }
      set { name = value; }
    }

    #endregion

    #region ICloneable Members

    Object ICloneable.Clone() {
      return new DataloggerDigitalSetup(this);
    }

    #endregion

    #region Protected constructors

    /// <summary>
    /// Clones the given object.
    /// </summary>
    protected DataloggerDigitalSetup(DataloggerDigitalSetup other) {
      // Copies every field that Equals compares, so a fresh copy equals its source; a field added
      // later has to be added here and in Equals.
      comments = other.comments;
      dataloggerConfigurationId = other.dataloggerConfigurationId;
      digitalInputId = other.digitalInputId;
      functionCode = other.functionCode;
      input = other.input;
      name = other.name;
      description = other.description;
    }

    #endregion

  } // End of class

} // End of namespace
