/*
 * Produces a fresh copy of a project setup by visiting it. Each setup kind is fetched again from
 * the ISetupManager by its id, except MaidDataFilesProject, which is kept as visited. Visiting an
 * EmptyProjectSetup, or a lookup that returns null, leaves UpdatedProject to create an
 * EmptyProjectSetup. Visit one setup, then read UpdatedProject.
 */
using BriraRa.Project.Device;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.General
{
    /// <summary>
    /// Class that helps to obtain a fresh copy of a specific setup.
    /// </summary>
    internal class ReloadProjectVisitor : IProjectVisitor
    {
        private ISetupManager manager;
        private ProjectSetup updatedProject;

        public ReloadProjectVisitor(ISetupManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// Falls back to an EmptyProjectSetup, created on first read and then kept, when no visit
        /// stored a project.
        /// </summary>
        public ProjectSetup UpdatedProject
        {
            get
            {
                if (updatedProject == null)
                {
                    updatedProject = new EmptyProjectSetup();
                }
                return updatedProject;
            }
        }

        /// <summary>
        /// Clearing the field makes UpdatedProject return an empty setup.
        /// </summary>
        public void Visit(EmptyProjectSetup element)
        {
            this.updatedProject = null;
        }

        public void Visit(MaidDataFilesProject element)
        {
            this.updatedProject = element;
        }

        public void Visit(DeviceProjectSetup element)
        {
            uint sn = element.DeviceSerialNumber;

            DeviceProjectSetup deviceSetup = this.manager.GetDeviceProjectSetup(sn);

            this.updatedProject = deviceSetup;
        }

        public void Visit(InstallationProjectSetup element)
        {
            int installationId = element.InstallationId;

            InstallationProjectSetup instSetup =
                this.manager.GetInstallationProjectSetup(installationId);

            this.updatedProject = instSetup;
        }

        public void Visit(LayoutProjectSetup element)
        {
            int layoutId = element.LayoutId;
            int? stationId = element.StationId;

            LayoutProjectSetup layoutSetup = this.manager.GetLayoutProjectSetup(layoutId);

            this.updatedProject = layoutSetup;
        }

        public void Visit(LocationProjectSetup element)
        {
            int locationId = element.LocationId;
            int projectId = element.ProjectId;

            // The location lookup needs the project id as well as the location id.
            LocationProjectSetup locationSetup = this.manager.GetLocationProjectSetup(locationId, projectId);

            this.updatedProject = locationSetup;
        }

        public void Visit(SensorsProjectSetup element)
        {
            int sensorsId = element.SensorsId;

            SensorsProjectSetup sensorsSetup = this.manager.GetSensorsProjectSetup(sensorsId);

            this.updatedProject = sensorsSetup;
        }
    }
}
