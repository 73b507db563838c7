/*
 * Holds one data logger's saved settings and marks itself modified whenever a property setter
 * receives a value different from the stored one. String setters turn empty strings into null
 * before comparing, so assigning "" to a null field changes nothing. The XML serializer writes the
 * public properties, with the comment text carried as line items through CommentsLines. The
 * firmware version is stored as one packed integer; SetSoftwareVersion packs it and the major,
 * minor and revision getters unpack it. Cloning copies every field including the modified flag,
 * while Equals compares the settings and ignores that flag.
 */
namespace BriraRa.Project.Device
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using BriraRa.Common.Utilities;
    using BriraRa.Project.General;

    public class DataloggerDeviceSetup : ConfigurationSetupBase, ICloneable
    {
        /// <summary>
        /// Backing fields; each public setter writes one of these and raises modified only when the
        /// value actually changes.
        /// </summary>
        private string comments;
        private uint dataloggerDeviceId;
        private int? defaultInstallationId;
        private string description;
        private short? hardwareRevision;
        private bool? haveData;
        private int? lastConnectionId;
        private string name;
        private int? softwareEncodedVersion;
        private short? softwareProduct;
        private bool validatedSerial;

        /// <summary>
        /// Dirty flag shared by all setters; within this class only the Modified setter can clear
        /// it, so the owner resets it after saving.
        /// </summary>
        private bool modified;

        public DataloggerDeviceSetup()
        {
        }

        /// <summary>
        /// Copies field by field and skips the setters, so the copy's modified flag matches the
        /// source instead of being forced true. Every field is a value type or an immutable string,
        /// so the copy shares no mutable state with the source.
        /// </summary>
        protected DataloggerDeviceSetup(DataloggerDeviceSetup other)
        {
            this.comments = other.comments;
            this.defaultInstallationId = other.defaultInstallationId;
            this.description = other.description;
            this.lastConnectionId = other.lastConnectionId;
            this.dataloggerDeviceId = other.dataloggerDeviceId;
            this.hardwareRevision = other.hardwareRevision;
            this.haveData = other.haveData;
            this.name = other.name;
            this.softwareEncodedVersion = other.softwareEncodedVersion;
            this.softwareProduct = other.softwareProduct;
            this.validatedSerial = other.validatedSerial;
            this.modified = other.modified;
        }

        /// <summary>
        /// Left out of XML; the serialized form is CommentsLines, which reads and writes this same
        /// text.
        /// </summary>
        [XmlIgnore]
        public string Comments
        {
            get
            {
                return comments;
            }

            set
            {
                // Turning empty into null keeps "" and null from counting as a change and makes
                // Equals treat them alike.
                if (value == string.Empty)
                {
                    value = null;
                }

                if (value != comments)
                {
                    comments = value;
                    modified = true;
                }
            }
        }

        [DefaultValue("")]
        [Description("Comments for this device.")]
        [XmlArray("Comments")]
        [XmlArrayItem("Line")]
        public string[] CommentsLines
        {
            // When the serializer writes, the stored text is converted with TextToLines. When it
            // reads, the lines are combined with LinesToText and passed through the Comments
            // setter, so the empty-to-null rule and the modified flag also apply during loading.
            get { return TextToLines(comments); }
            set { Comments = LinesToText(value); }
        }

        [DefaultValue(0)]
        public uint DataloggerDeviceId
        {
            get
            {
                return dataloggerDeviceId;
            }

            set
            {
                if (value != dataloggerDeviceId)
                {
                    dataloggerDeviceId = value;
                    modified = true;
                }
            }
        }

        [DefaultValue((string)null)]
        public int? DefaultInstallationId
        {
            get
            {
                return defaultInstallationId;
            }

            set
            {
                // Nullable comparison: null against a value counts as a change, while null against
                // null does not.
                if (value != defaultInstallationId)
                {
                    defaultInstallationId = value;
                    modified = true;
                }
            }
        }

        [DefaultValue((string)null)]
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if (value == string.Empty)
                {
                    value = null;
                }

                if (value != description)
                {
                    description = value;
                    modified = true;
                }
            }
        }

        /// <summary>
        /// Falls back to the device id when the name is null or only whitespace. For example, the
        /// name "  " with id 12345 gives "12,345" under a culture that uses commas for grouping,
        /// because "N0" formats with group separators and no decimals.
        /// </summary>
        public string DisplayName
        {
            get
            {
                var name = string.Empty;

                if (Name != null)
                {
                    name = Name.Trim();
                }

                if (name.Length == 0)
                {
                    name = dataloggerDeviceId.ToString("N0");
                }

                return name;
            }
        }

        [DefaultValue((string)null)]
        public short? HardwareRevision
        {
            get
            {
                return hardwareRevision;
            }

            set
            {
                if (value != hardwareRevision)
                {
                    hardwareRevision = value;
                    modified = true;
                }
            }
        }

        [DefaultValue((string)null)]
        public bool? HaveData
        {
            get
            {
                return haveData;
            }

            set
            {
                if (value != haveData)
                {
                    haveData = value;
                    modified = true;
                }
            }
        }

        [DefaultValue((string)null)]
        public int? LastConnectionId
        {
            get
            {
                return lastConnectionId;
            }

            set
            {
                if (value != lastConnectionId)
                {
                    lastConnectionId = value;
                    modified = true;
                }
            }
        }

        /// <summary>
        /// Setting this skips change detection; callers assign false to mark the current state as
        /// saved.
        /// </summary>
        [XmlIgnore]
        public bool Modified
        {
            get
            {
                return modified;
            }

            set
            {
                modified = value;
            }
        }

        [DefaultValue((string)null)]
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (value == string.Empty)
                {
                    value = null;
                }

                if (value != name)
                {
                    name = value;
                    modified = true;
                }
            }
        }

        [DefaultValue((string)null)]
        public int? SoftwareEncodedVersion
        {
            get
            {
                return softwareEncodedVersion;
            }

            set
            {
                if (value != softwareEncodedVersion)
                {
                    softwareEncodedVersion = value;
                    modified = true;
                }
            }
        }

        /// <summary>
        /// Bits 8 and up of the packed version; 786 (0x312) gives 3. The byte cast keeps only bits
        /// 8 to 15.
        /// </summary>
        public byte? SoftwareMajorVersion
        {
            get
            {
                if (softwareEncodedVersion == null)
                {
                    return null;
                }
                else
                {
                    return (byte)(softwareEncodedVersion.Value >> 8);
                }
            }
        }

        /// <summary>
        /// Bits 4 to 7 of the packed version; 0x312 gives 1.
        /// </summary>
        public byte? SoftwareMinorVersion
        {
            get
            {
                if (softwareEncodedVersion == null)
                {
                    return null;
                }
                else
                {
                    return (byte)((softwareEncodedVersion.Value >> 4) & 0xF);
                }
            }
        }

        [DefaultValue((string)null)]
        public short? SoftwareProduct
        {
            get
            {
                return softwareProduct;
            }

            set
            {
                if (value != softwareProduct)
                {
                    softwareProduct = value;
                    modified = true;
                }
            }
        }

        /// <summary>
        /// Low four bits of the packed version; 0x312 gives 2.
        /// </summary>
        public byte? SoftwareRevision
        {
            get
            {
                if (softwareEncodedVersion == null)
                {
                    return null;
                }
                else
                {
                    return (byte)(softwareEncodedVersion.Value & 0xF);
                }
            }
        }

        /// <summary>
        /// Null when no version is stored; otherwise the three unpacked parts go to the shared
        /// FormatVersion.
        /// </summary>
        public string SoftwareVersionText
        {
            get
            {
                if (softwareEncodedVersion == null)
                {
                    return null;
                }
                else
                {
                    return FormatVersion(SoftwareMajorVersion.Value, SoftwareMinorVersion.Value, SoftwareRevision.Value);
                }
            }
        }

        [DefaultValue(0)]
        public bool ValidatedSerial
        {
            get
            {
                return validatedSerial;
            }

            set
            {
                if (value != validatedSerial)
                {
                    validatedSerial = value;
                    modified = true;
                }
            }
        }

        /// <summary>
        /// Typed clone; the explicit ICloneable.Clone at the end builds the same copy.
        /// </summary>
        public DataloggerDeviceSetup Clone()
        {
            return new DataloggerDeviceSetup(this);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DataloggerDeviceSetup);
        }

        /// <summary>
        /// Compares every persisted setting. Nullable fields are equal only when both are null or
        /// both hold the same value. The modified flag is left out, so a saved copy and an
        /// edited-then-restored copy still match.
        /// </summary>
        public bool Equals(DataloggerDeviceSetup other)
        {
            return other != null
                && dataloggerDeviceId == other.dataloggerDeviceId
                && defaultInstallationId == other.defaultInstallationId
                && lastConnectionId == other.lastConnectionId
                && softwareEncodedVersion == other.softwareEncodedVersion
                && hardwareRevision == other.hardwareRevision
                && softwareProduct == other.softwareProduct
                && validatedSerial == other.validatedSerial
                && haveData == other.haveData
                && name == other.name
                && description == other.description
                && comments == other.comments;
        }

        public static string FormatVersion(byte majorVersion, byte minorVersion, byte revision)
        {
            return VersionFormatter.Format(majorVersion, minorVersion, revision);
        }

        /// <summary>
        /// Unpacks a 16-bit version with the same layout as SoftwareEncodedVersion: 0x0312 gives
        /// major 3, minor 1 and revision 2.
        /// </summary>
        public static string FormatVersion(ushort version)
        {
            var majorVersion = (byte)(version >> 8);
            // Masking with 0xF0 before shifting picks the same bits as SoftwareMinorVersion's
            // shift then mask.
            var minorVersion = (byte)((version & 0xF0) >> 4);
            var revision = (byte)(version & 0x0F);

            return FormatVersion(majorVersion, minorVersion, revision);
        }

        /// <summary>
        /// Uses only some of the fields that Equals compares, so equal objects always get equal
        /// hashes. A nullable field with no value hashes to zero.
        /// </summary>
        public override int GetHashCode()
        {
            return dataloggerDeviceId.GetHashCode()
                ^ defaultInstallationId.GetHashCode()
                ^ softwareEncodedVersion.GetHashCode()
                ^ hardwareRevision.GetHashCode();
        }

        /// <summary>
        /// Minor version and revision get four bits each, so values above 15 throw. For (3, 1, 2)
        /// the result is 768 | 16 | 2 = 786. Assigning through the property raises modified only if
        /// the packed value differs.
        /// </summary>
        public void SetSoftwareVersion(byte majorVersion, byte minorVersion, byte revision)
        {
            if (minorVersion > 15 || revision > 15)
            {
                throw new ArgumentOutOfRangeException();
            }

            SoftwareEncodedVersion = (majorVersion << 8) | (minorVersion << 4) | revision;
        }

        /// <summary>
        /// Explicit interface member, so callers holding an ICloneable get the same copy as the
        /// typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return new DataloggerDeviceSetup(this);
        }
    }
}
