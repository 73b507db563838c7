/*
 * Visitor that derives an optional start and end time from whichever kind of project setup it is
 * given. Once a Visit overload has run, the caller reads StartTime and EndTime. A files project
 * supplies its own period, and device and installation setups use one installation's period.
 * Layout and location setups combine the range of all their installations through
 * InstallationsHelper. Empty and sensor setups leave both values untouched, so they stay null on a
 * fresh instance.
 */
using System;
using System.Collections.Generic;

using BriraRa.Project.Device;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.General
{
    public class FindProjectPeriod : IProjectVisitor
    {
        public void Visit(EmptyProjectSetup element)
        {
        }

        public void Visit(MaidDataFilesProject element)
        {
            this.StartTime = element.PeriodStart;
            this.EndTime = element.PeriodEnd;
        }

        public void Visit(DeviceProjectSetup element)
        {
            // The installation period is taken only when the device has a default installation id;
            // otherwise both times keep their previous values.
            if (element.Device.DefaultInstallationId != null)
                this.SetPeriodFromSingleInstallation(element.Installation);
        }

        public void Visit(InstallationProjectSetup element)
        {
            this.SetPeriodFromSingleInstallation(element.Installation);
        }

        public void Visit(LayoutProjectSetup element)
        {
            this.SetPeriodFromMultipleInstallations(element.Installations);
        }

        public void Visit(LocationProjectSetup element)
        {
            this.SetPeriodFromMultipleInstallations(element.Installations);
        }

        public void Visit(SensorsProjectSetup element)
        {
        }

        /// <summary>
        /// Gets the pre-defined temporal start time within the project. (Optional: May be null).
        /// </summary>
        public DateTime? StartTime { get; private set; }

        /// <summary>
        /// Gets the pre-defined temporal end time within the project. (Optional: May be null).
        /// </summary>
        public DateTime? EndTime { get; private set; }

        private void SetPeriodFromMultipleInstallations(List<InstallationProjectSetup> installations)
        {
            DateTime? start, end;
            // InstallationsHelper computes the combined range into start and end. Both are then
            // written even if it yields null, replacing any earlier values.
            InstallationsHelper.GetInstallationsTimeRange(installations, out start, out end);
            this.StartTime = start;
            this.EndTime = end;
        }

        private void SetPeriodFromSingleInstallation(DataloggerInstallationSetup installation)
        {
            // Overwrites both bounds with the installation's own period, as the files-project
            // visit does with its period.
            this.StartTime = installation.PeriodStart;
            this.EndTime = installation.PeriodEnd;
        }
    }
}
