/*
 * Forms the abstract root of every project setup: a selection type fixed at construction, double
 * dispatch through Accept to a visitor, and Clone for copies. The device, installation, sensors
 * and station members default to null, and the serial number to 0. Their setters throw
 * NotSupportedException, so a subclass overrides only what its selection carries, and callers must
 * allow for null or use the derived helpers below.
 */
using BriraRa.Project.Device;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.General
{
    /// <summary>
    /// setup information about the data being analysed, along with results
    /// and the setup information used to obtain them.
    /// </summary>
    public abstract class ProjectSetup
    {
        protected ProjectSetup(ProjectSelectionType selectionType)
        {
            this.SelectionType = selectionType;
        }

        /// <summary>
        /// Copy constructor for Clone implementations; it copies only the selection type, and each
        /// subclass copies its own state.
        /// </summary>
        protected ProjectSetup(ProjectSetup other)
        {
            this.SelectionType = other.SelectionType;
        }

        public abstract void Accept(IProjectVisitor visitor);
        public abstract ProjectSetup Clone();

        /// <summary>
        /// Subclasses without a device keep this default, so reading gives null and assigning
        /// throws NotSupportedException rather than being silently ignored.
        /// </summary>
        public virtual DataloggerDeviceSetup Device
        {
            get
            {
                return null;
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        public virtual uint DeviceSerialNumber
        {
            get
            {
                return 0;
            }
        }

        public virtual string DisplayName
        {
            get
            {
                return null;
            }
        }

        public virtual DataloggerInstallationSetup Installation
        {
            get
            {
                return null;
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        public ProjectSelectionType SelectionType { get; private set; }

        public virtual DataloggerSensorsSetup Sensors
        {
            get
            {
                return null;
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Falls back to DataloggerSensorsSetup.Default whenever Sensors is null, as it always is
        /// in this base class.
        /// </summary>
        public DataloggerSensorsSetup SensorsOrDefault
        {
            get
            {
                return this.Sensors ?? DataloggerSensorsSetup.Default;
            }
        }

        /// <summary>
        /// Station setup.
        /// </summary>
        public virtual StationSetup Station
        {
            get
            {
                return null;
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Station zone identifier.
        /// </summary>
        public virtual int? StationId
        {
            get
            {
                // Reads the virtual Station once, giving null when there is no station and
                // otherwise the station's own StationId, which may itself be null.
                var station = this.Station;
                if (station != null)
                {
                    return station.StationId;
                }
                return null;
            }
        }
    }
}
