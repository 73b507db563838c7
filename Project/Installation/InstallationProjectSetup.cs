/*
 * Project setup of the installation selection type that ties together an installation, device,
 * sensors and station setup. It supports visitors through double dispatch and takes its display
 * name and installation id from the installation. Both Clone methods go through the private copy
 * constructor, which only hands the source to the base class.
 */
using System;
using System.Text;
using BriraRa.Project.General;

namespace BriraRa.Project.Installation
{
    public sealed class InstallationProjectSetup : SimpleProjectSetupBase, ICloneable
    {
        public InstallationProjectSetup(DataloggerInstallationSetup installation, Device.DataloggerDeviceSetup device,
                                        Sensors.DataloggerSensorsSetup sensors, LiftStation.StationSetup station)
            : base(General.ProjectSelectionType.Installation)
        {
            Installation = installation;
            Device = device;
            Sensors = sensors;
            Station = station;
        }

        public override void Accept(General.IProjectVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override ProjectSetup Clone()
        {
            return new InstallationProjectSetup(this);
        }

        /// <summary>
        /// When the installation has no name, falls back to the station location name, a slash
        /// separator and the creation date in short format. With no station the result starts with
        /// the separator, as " / " followed by the date.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                string name = Installation.Name;
                if (string.IsNullOrEmpty(name))
                {
                    var strBuilder = new StringBuilder();
                    if (Station != null)
                        strBuilder.Append(Station.Location.Name);
                    strBuilder.Append(" / ");
                    strBuilder.Append(Installation.CreationDate.ToShortDateString());
                    name = strBuilder.ToString();
                }
                return name;
            }
        }

        public int InstallationId
        {
            get { return Installation.DataloggerInstallationId; }
        }

        object ICloneable.Clone()
        {
            return new InstallationProjectSetup(this);
        }

        private InstallationProjectSetup(InstallationProjectSetup other) : base(other)
        {
        }
    }
}
