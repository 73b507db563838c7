/*
 * Groups one installation's processing state: sub-project setup, effective start time, device
 * configuration and device progress. It counts as generated from data whenever a device
 * configuration is set.
 */
using BriraRa.Project.Installation;
using System;
using BriraRa.Project.Configuration;

namespace BriraRa.Project.Events.Processing
{
    class InstallationProcessInfo
    {
        public InstallationProjectSetup SubProject { get; set; }

        public DateTime? EffectiveStartTime { get; set; }
        public DeviceConfiguration DeviceConfiguration { get; set; }

        public InstallationDeviceProcessInfo DeviceInfo { get; set; }

        public bool GeneratedFromData { get { return DeviceConfiguration != null; } }
    }
}
