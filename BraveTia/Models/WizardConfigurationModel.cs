/*
 * Holds the wizard's state: the device configuration, the file to open and several flags. All
 * connection work goes to one Helper that is created on first use and released by Dispose.
 * ConnectionInfo, Authenticate, ConnectionValidated and GetConfigurationFilesList all use that
 * same Helper, so connection info set before Authenticate is what gets authenticated.
 * ResetDefaults clears the connection and some flags, and resets the existing Configuration in
 * place.
 */
using System;
using System.Collections.Generic;
using BriraRa.MileTec.Client;
using BriraRa.MileTec.Client.Models;
using BriraRa.Project.Configuration;

namespace BriraRa.BraveTia.Models
{
    internal class WizardConfigurationModel : IWizardConfigurationModel, IDisposable
    {
        #region Public Properties

        public WizardConfigurationModel()
        {
            // SaveConfiguration starts true, and ResetDefaults leaves it unchanged.
            this.SaveConfiguration = true;
        }

        public string ActualServerDisplayName
        {
            get
            {
                // Returns Helper.DefaultServerDisplayName when there is no connection info or its
                // ServerAddress is null or empty.
                if (this.ConnectionInfo != null)
                {
                    var info = this.ConnectionInfo.ServerAddress;
                    if (!string.IsNullOrEmpty(info))
                    {
                        return info;
                    }
                }
                return Helper.DefaultServerDisplayName;
            }
        }

        public DeviceConfiguration Configuration { get; set; }

        #endregion Public Properties

        #region Public Methods

        public bool Authenticate()
        {
            return this.ConnectionHelper.Authenticate();
        }

        public Helper ConnectionHelper
        {
            get
            {
                // Any use of ConnectionInfo, ConnectionValidated, Authenticate or the file list
                // creates the Helper through this getter.
                if (connectionHelper == null)
                {
                    this.connectionHelper = new Helper();
                }
                return this.connectionHelper;
            }
        }

        public MileTecConnectionInfo ConnectionInfo
        {
            get { return this.ConnectionHelper.ConnectionInfo; }
            set { this.ConnectionHelper.ConnectionInfo = value; }
        }

        public bool ConnectionValidated
        {
            get
            {
                return this.ConnectionHelper.IsValidated;
            }
        }

        public string FileToOpen { get; set; }

        public List<ConfigurationFileMermaid> GetConfigurationFilesList()
        {
            return this.ConnectionHelper.GetListDeviceConfigFileModel();
        }

        public bool IsFromMileTec { get; set; }

        public bool IsStandalone { get; set; }

        public void ResetDefaults()
        {
            // Passes null to the Helper and creates the Helper if it does not exist yet.
            this.ConnectionInfo = null;
            this.IsFromMileTec = false;
            this.ShowDownloadConfiguration = false;
            // Configuration must be set before this call, or it throws NullReferenceException.
            // IsStandalone, SaveConfiguration and SkipDeviceIdentification are not reset.
            this.Configuration.ResetSettings();
            this.ResetFileToOpen();
        }

        public void ResetFileToOpen()
        {
            this.FileToOpen = null;
        }

        public bool SaveConfiguration { get; set; }

        public bool ShowDownloadConfiguration { get; set; }

        public bool SkipDeviceIdentification { get; set; }

        #endregion Public Methods

        #region IDisposable Support 

        private Helper connectionHelper;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A Helper that was never created has nothing to dispose.
                if (this.connectionHelper != null)
                {
                    this.connectionHelper.Dispose();
                }
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion IDisposable Support 

    }
}
