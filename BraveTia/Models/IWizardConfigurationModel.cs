/*
 * Declares what a configuration wizard works with: a device configuration, a server connection
 * with its info, helper, validation state and authentication, a list of configuration files, a
 * file to open with a reset, and flags that steer which wizard steps apply.
 */
using BriraRa.Project.Configuration;
using BriraRa.MileTec.Client;
using BriraRa.MileTec.Client.Enumerations;
using BriraRa.MileTec.Client.Models;
using System.Collections.Generic;

namespace BriraRa.BraveTia.Models
{
   public interface IWizardConfigurationModel
   {
      string ActualServerDisplayName { get; }
      bool Authenticate();
      DeviceConfiguration Configuration { get; }
      Helper ConnectionHelper { get; }
      MileTecConnectionInfo ConnectionInfo { get; set; }
      bool ConnectionValidated { get; }
      string FileToOpen { get; }
      List<ConfigurationFileMermaid> GetConfigurationFilesList();
      bool IsFromMileTec { get; set; }
      bool IsStandalone { get; }
      void ResetDefaults();
      void ResetFileToOpen();
      bool SaveConfiguration { get; }
      bool ShowDownloadConfiguration { get; set; }
      bool SkipDeviceIdentification { get; set; }
   }
}
