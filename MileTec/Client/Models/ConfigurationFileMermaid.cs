/*
 * A configuration file kept on the MileTec server, as its list of files describes it: the device
 * it configures, where that device stands, and the address it can be downloaded from.
 */
using System;
using System.Xml.Serialization;
using BriraRa.MileTec.Client.Enumerations;

namespace BriraRa.MileTec.Client.Models
{
    [XmlType(Namespace = "http://maps.brirara.example/ClientService")]
    public class ConfigurationFileMermaid
    {
        public int SerialNumber { get; set; }

        /// <summary>
        /// The product's ProductId name, empty or zero when the server doesn't know it.
        /// </summary>
        public string ProductId { get; set; }

        public string ProductName { get; set; }

        public string Location { get; set; }

        public string City { get; set; }

        /// <summary>
        /// The names of the projects the device belongs to.
        /// </summary>
        public string[] Projects { get; set; }

        public bool CurrentConfigFromServer { get; set; }

        public bool NewConfigAvailable { get; set; }

        /// <summary>
        /// The last modification of the file, in universal time.
        /// </summary>
        public DateTime ModificationTime { get; set; }

        public ConfigurationFileSource FromWhat { get; set; }

        public string URL { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// The first project of the device.
        /// </summary>
        public string Project
        {
            get { return (this.Projects != null && this.Projects.Length > 0) ? this.Projects[0] : string.Empty; }
        }

        public bool MultipleProjects
        {
            get { return this.Projects != null && this.Projects.Length > 1; }
        }

        /// <summary>
        /// Every project of the device, separated by commas.
        /// </summary>
        public string DisplayProject
        {
            get { return (this.Projects != null) ? string.Join(", ", this.Projects) : string.Empty; }
        }

        public DateTime LocalModificationTime
        {
            get { return this.ModificationTime.ToLocalTime(); }
        }
    }
}
