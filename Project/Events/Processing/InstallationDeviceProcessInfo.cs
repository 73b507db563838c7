/*
 * Holds one device's page counts, its serial and time bounds, and the enumerator of its current
 * events, which it owns and disposes.
 */
using System;
using System.Collections.Generic;

namespace BriraRa.Project.Events.Processing
{
    class InstallationDeviceProcessInfo : IDisposable
    {
        public uint Count { get; set; }
        public uint DeviceId { get; set; }
        public IEnumerator<CurrentEventInfo> Enumerator
        {
            get
            {
                return enumerator;
            }
            set
            {
                // Assigning a new enumerator disposes the previous one first.
                Close();
                enumerator = value;
            }
        }
        public EventsData.EventsDataType EventsDataType { get; set; }
        public DateTime? FirstEventTime { get; set; }
        public uint? FirstSerial { get; set; }
        public uint? LastSerial { get; set; }
        public bool ProcessCompleted { get; private set; }
        public uint Processed { get; set; }

        IEnumerator<CurrentEventInfo> enumerator;

        public void Close()
        {
            if (enumerator != null) {
                var oldEnumerator = enumerator;
                // The field is cleared before disposing, so a Close reached again during Dispose
                // finds nothing left to dispose.
                enumerator = null;
                oldEnumerator.Dispose();
            }
        }

        public void SetCompleted()
        {
            Processed = Count;
            ProcessCompleted = true;
            Close();
        }

        /// <summary>
        /// Implemented explicitly, so disposal goes through an IDisposable reference or a using
        /// block; it does the same as Close.
        /// </summary>
        void IDisposable.Dispose()
        {
            Close();
        }

    }
}
