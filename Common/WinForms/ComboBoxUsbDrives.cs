using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Management;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Combo box which allows to navigate between USB drives currently connected.
    /// </summary>
    public class ComboBoxUsbDrives : ComboBox
    {
        #region Fields

        private string driveToSelect;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxUsbDrives"/> class.
        /// </summary>
        public ComboBoxUsbDrives()
        {
            PostInit();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxUsbDrives"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ComboBoxUsbDrives(IContainer container)
        {
            container.Add(this);
            PostInit();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes the list of USB drives currently connected.
        /// </summary>
        /// <remarks>
        /// <see cref="SelectedDisk"/> and <see cref="SelectedIndex"/> will be preserved after the refresh of the list.
        /// </remarks>
        public void RefreshDrives()
        {
            string selectedDiskBackup = driveToSelect ?? this.SelectedDisk;
            driveToSelect = null;

            this.Items.Clear();
            var diskQuery = "SELECT Caption, DeviceID FROM Win32_DiskDrive WHERE InterfaceType='USB'";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(diskQuery);
            foreach (ManagementObject drive in GetDrives(searcher))
            {
                var partitionQuery = "ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + drive["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition";
                var partitionSearcher = new ManagementObjectSearcher(partitionQuery);
                foreach (ManagementObject partition in partitionSearcher.Get())
                {
                    var logicalDiskQuery = "ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition";
                    var logicalDiskSearcher = new ManagementObjectSearcher(logicalDiskQuery);
                    foreach (var logicalDisk in logicalDiskSearcher.Get())
                    {
                        ComboItem comboItem = new ComboItem(logicalDisk["CAPTION"].ToString(), logicalDisk["VolumeName"].ToString(), drive["Caption"].ToString(), logicalDisk["Description"].ToString());
                        this.Items.Add(comboItem);
                    }
                }
            }

            this.SelectedDisk = selectedDiskBackup;
        }

        /// <summary>
        /// The USB disks WMI finds; none where WMI is not implemented (Mono).
        /// </summary>
        private static IEnumerable GetDrives(ManagementObjectSearcher searcher)
        {
            try
            {
                return searcher.Get();
            }
            catch (NotImplementedException)
            {
                return new object[0];
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Visible"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
            {
                this.RefreshDrives();
            }

            base.OnVisibleChanged(e);
        }

        private void PostInit()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected disk/drive.
        /// </summary>
        public string SelectedDisk
        {
            get
            {
                ComboItem w = this.SelectedItem as ComboItem;
                if (w != null)
                    return w.Drive;
                return null;
            }
            set
            {
                if (!Visible)
                {
                    driveToSelect = value;
                    return;
                }

                driveToSelect = null;
                if (string.IsNullOrEmpty(value))
                    this.SelectedIndex = -1;
                else
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        ComboItem item = Items[i] as ComboItem;
                        if (item != null && item.Drive == value)
                        {
                            this.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the caption of the selected drive.
        /// </summary>
        public string SelectedDriveCaption
        {
            get
            {
                ComboItem w = this.SelectedItem as ComboItem;
                if (w != null)
                    return w.DriveCaption;

                return null;
            }
        }

        /// <summary>
        /// Gets the drive info of the selected drive.
        /// </summary>
        public DriveInfo SelectedDriveInfo
        {
            get
            {
                var s = SelectedDisk;
                return s == null ? null : new DriveInfo(s);
            }
        }

        #endregion

        #region Implementation classes

        private class ComboItem
        {
            private DriveInfo driveInfo;

            public ComboItem(string drive, string volumeLabel, string driveCaption, string diskDescription)
            {
                Drive = drive;
                DriveCaption = driveCaption;
                string type = string.IsNullOrEmpty(volumeLabel) ? diskDescription : volumeLabel;
                DisplayName = string.Format("{0} ({1})", type, drive);
            }

            public string Drive { get; private set; }
            public string DriveCaption { get; private set; }
            public DriveInfo DriveInfo { get { return driveInfo ?? (driveInfo = new DriveInfo(Drive)); } }
            public string DisplayName { get; private set; }

            public override string ToString()
            {
                return DisplayName;
            }
        }

        #endregion
    }
}
