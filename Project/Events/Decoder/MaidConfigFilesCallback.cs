/*
 * Feeds decoded configuration records into a configuration block helper and, when that helper has
 * a log action, writes a one-line trace of each step. Of the device event handlers, only
 * configuration, configuration data and header events do any work: each passes the record to the
 * helper first and then logs its four text fields. Project processing starts with
 * BeginProjectProcessing, which copies the decode flag and the log action into the processing
 * arguments. It ends with EndProjectProcessing, which finishes and closes the helper. Other
 * lifecycle notifications either do nothing or log a fixed message.
 */
namespace BriraRa.Project.Events.Decoder
{
   /// <summary>
   /// Implements three callback interfaces on one object, so a single instance both receives
   /// decoded device events and follows the project processing lifecycle.
   /// </summary>
   public class MaidConfigFilesCallback : ApplyCallback, ValraVexCallback, IProjectProcessingCallback
   {
      /// <summary>
      /// Receives every configuration, configuration data and header record and supplies the log
      /// action. It is not null-checked, so it must be non-null before any handler or LogAction is
      /// used.
      /// </summary>
      private MaidConfigBlockHelperBase configBlockHelper;
      /// <summary>
      /// Copied into the processing arguments on every BeginProjectProcessing call. It defaults to
      /// true when the constructor argument is omitted.
      /// </summary>
      private bool decodeMaidConfigurationBlocks;

      public MaidConfigFilesCallback(MaidConfigBlockHelperBase configBlockHelper, bool decodeMaidConfigurationBlocks = true)
      {
         // Runs before either field is assigned.
         InitSupportedInterfaces();
         this.configBlockHelper = configBlockHelper;
         this.decodeMaidConfigurationBlocks = decodeMaidConfigurationBlocks;
      }

      /// <summary>
      /// Not cached: each read goes back to the helper, so a log action set on the helper later
      /// takes effect on the next event. A null value turns off every log line in this class.
      /// </summary>
      public System.Action<string> LogAction
      {
         get
         {
            return configBlockHelper.LogAction;
         }
      }

      #region ValraVexCallback Members public void

      public void HandleMaidAlarm(MaidAlarmEventHelper helper)
      {
      }

      public void HandleMaidBackOnTrack(MaidBackOnTrackHelper helper)
      {
      }

      public void HandleMaidCellularSignal(MaidCellularSignalHelper helper)
      {
      }

      public void HandleMaidCombinationInfo(MaidCombinationInfoHelper helper)
      {
      }

      public void HandleMaidCommunicationStatus(MaidCommunicationStatusHelper helper)
      {
      }

      public void HandleMaidConfiguration(MaidConfigurationHelper helper)
      {
         // The record is always processed, even when nothing is logged, so turning logging off
         // never changes the helper's results.
         configBlockHelper.ProcessConfiguration(helper);

         if (LogAction != null)
         {
            string dateTimeString = null;
            string valueString = null;
            string deviceTypeString = null;
            string internalAddressString = null;

            // The four locals start as null and are filled through ref parameters. string.Format
            // prints any field that stays null as an empty string, for example "Configuration:  |
            // 5 |  | ".
            helper.GetValues(ref dateTimeString, ref valueString, ref deviceTypeString, ref internalAddressString);

            LogAction(string.Format("Configuration: {0} | {1} | {2} | {3}", dateTimeString, valueString, deviceTypeString, internalAddressString));
         }
      }

      public void HandleMaidConfigurationData(MaidConfigurationDataHelper helper)
      {
         // As with configuration records, the data reaches the helper before the optional log
         // line.
         configBlockHelper.ProcessConfigurationData(helper);

         if (LogAction != null)
         {
            string dateTimeString = null;
            string byteString = null;
            string address1String = null;
            string address2String = null;

            helper.GetValues(ref dateTimeString, ref byteString, ref address1String, ref address2String);

            // The byte text and the two address texts are logged in the order GetValues returns
            // them.
            LogAction(string.Format("Configuration Data: {0} | {1} | {2} | {3}", dateTimeString, byteString, address1String, address2String));
         }
      }

      public void HandleValraVexGenericEvent(ValraVexGenericHelper helper)
      {
      }

      public void HandleMaidDebugEvent(MaidDebugEventHelper helper)
      {
      }

      public void HandleMaidEthernetDetect(MaidEthernetDetectHelper helper)
      {
      }

      public void HandleMaidExceptionAddress(MaidExceptionAddressHelper helper)
      {
      }

      public void HandleMaidExtendedAlarm(MaidExtendedAlarmEventHelper helper)
      {
      }

      public void HandleMaidExtendedEvent(MaidExtendedEventHelper helper)
      {
      }

      public void HandleMaidExtendedOldEvent(MaidExtendedOldEventHelper helper)
      {
      }

      public void HandleMaidFatalError(MaidFatalErrorHelper helper)
      {
      }

      public void HandleMaidFirmwareVersion(MaidFirmwareVersionHelper helper)
      {
      }

      public void HandleMaidHeaderEvent(MaidHeaderEventHelper helper)
      {
         // Header records reach the helper through their own method, separate from configuration
         // and configuration data records.
         configBlockHelper.ProcessHeader(helper);

         if (LogAction != null)
         {
            string dateTimeString = null;
            string unknownFieldString = null;
            string lastIndexString = null;
            string wordString = null;

            helper.GetValues(ref dateTimeString, ref unknownFieldString, ref lastIndexString, ref wordString);

            // Logs the four header fields separated by " | ", after the same null-initialised ref
            // fill as the other two handlers.
            LogAction(string.Format("Header: {0} | {1} | {2} | {3}", dateTimeString, unknownFieldString, lastIndexString, wordString));
         }
      }

      public void HandleMaidInternetStatus(MaidInternetStatusHelper helper)
      {
      }

      public void HandleMaidInvalidMonthChange(MaidInvalidMonthChangeHelper helper)
      {
      }

      public void HandleMaidKeyboard(MaidKeyboardHelper helper)
      {
      }

      public void HandleMaidMissingBackOnTrack(MaidMissingBackOnTrackHelper helper)
      {
      }

      public void HandleMaidPaddingEvent(MaidPaddingEventHelper helper)
      {
      }

      public void HandleMaidPreciseDigitalEvent(MaidPreciseDigitalEventHelper helper)
      {
      }

      public void HandleMaidRelayState(MaidRelayStateHelper helper)
      {
      }

      public void HandleMaidUsb2Detect(MaidUsb2DetectHelper helper)
      {
      }

      #endregion

      #region ProjectProcessingCallback Members public void

      /// <summary>
      /// The ref page serials are left untouched, so the caller's page range passes through
      /// unchanged.
      /// </summary>
      public void AdjustPagesRange(ref uint firstPageSerial, ref uint lastPageSerial)
      {
      }

      /// <summary>
      /// The timing argument is not logged; only a fixed message is written.
      /// </summary>
      public void BeginIgnoreEvents(EventTiming timing)
      {
         if (LogAction != null)
         {
            LogAction("Begin ignore events");
         }
      }

      public void BeginInstallationProcessing(BeginInstallationProcessingArgs helper)
      {
      }

      public void BeginMaidDataPartialProcessing(System.DateTime time)
      {
      }

      public void BeginProjectProcessing(BeginProjectProcessingArgs args)
      {
         // Set on every call, so the processing arguments always carry this callback's choice and
         // never keep an earlier value.
         args.DecodeMaidConfigurationBlocks = decodeMaidConfigurationBlocks;

         if (LogAction != null)
         {
            // Assigned only when non-null, so a log action already on the arguments is not
            // overwritten with null.
            args.LogAction = LogAction;
         }
      }

      /// <summary>
      /// The device id is not included in the message, so restarts of different devices log
      /// identical lines.
      /// </summary>
      public void DeviceProcessingRestarted(uint deviceId)
      {
         if (LogAction != null)
         {
            LogAction("Device processing restarted");
         }
      }

      public void EndIgnoreEvents()
      {
         if (LogAction != null)
         {
            LogAction("End ignore events");
         }
      }

      public void EndInstallationProcessing(EndInstallationProcessingArgs helper)
      {
      }

      public void EndMaidDataPartialProcessing(System.DateTime time)
      {
      }

      public void EndProjectProcessing()
      {
         // End-of-project handling is called first, while the helper is still open, and Close
         // follows it. Calling Close first would end the helper before its final handling ran.
         configBlockHelper.HandleEndProjectProcessing();
         configBlockHelper.Close();
      }

      public void HandleDefaultStation()
      {
      }

      public void HandleDefaultLayout()
      {
      }

      /// <summary>
      /// The time and setup arguments are ignored; only a fixed message marks the change.
      /// </summary>
      public void HandleDeviceChange(System.Nullable<System.DateTime> time, Device.DataloggerDeviceSetup deviceSetup)
      {
         if (LogAction != null)
         {
            LogAction("Device changed");
         }
      }

      /// <summary>
      /// The generateLegacySetup flag is not assigned, so whatever value the caller passed in is
      /// kept.
      /// </summary>
      public void HandleDeviceConfigurationChange(System.Nullable<System.DateTime> time, Project.Configuration.DeviceConfiguration configuration, ref bool generateLegacySetup)
      {
      }

      public void HandleDeviceDataDecodingDone(System.DateTime time, uint device)
      {
      }

      /// <summary>
      /// Logs without the device id, like the other device decoding messages below.
      /// </summary>
      public void HandleDeviceDataDecodingEmpty(uint device)
      {
         if (LogAction != null)
         {
            LogAction("Device data decoding empty");
         }
      }

      /// <summary>
      /// Neither the start time nor the device id is written to the log.
      /// </summary>
      public void HandleDeviceDataDecodingStarted(System.DateTime time, uint device)
      {
         if (LogAction != null)
         {
            LogAction("Device data decoding started");
         }
      }

      public void HandleDeviceDataDecodingStopped(System.DateTime time, uint device)
      {
         if (LogAction != null)
         {
            LogAction("Device data decoding stopped");
         }
      }

      /// <summary>
      /// The new data type is not logged.
      /// </summary>
      public void HandleEventsDataTypeChange(EventsData.EventsDataType dataType)
      {
         if (LogAction != null)
         {
            LogAction("Events data type changed");
         }
      }

      public void HandleInstallationChange(InstallationChangeArgs args)
      {
         if (LogAction != null)
         {
            LogAction("Installation changed");
         }
      }

      public void HandleInstallationConflict(Installation.InstallationProjectSetup installation)
      {
      }

      public void HandleLayoutChange(System.Nullable<System.DateTime> time, LiftStation.StationLayoutSetup layout)
      {
      }

      public void HandleLayoutConflict(LiftStation.StationLayoutSetup layout)
      {
      }

      public void HandleLocationChange(System.Nullable<System.DateTime> time, Location.LocationInformation location)
      {
      }

      public void HandleMonthlyFileChange(int fileId)
      {
      }

      public void HandleSensorsChange(System.Nullable<System.DateTime> time, Sensors.DataloggerSensorsSetup dataloggerSensorsSetup)
      {
      }

      /// <summary>
      /// The time range and position are not logged, so every gap produces the same line.
      /// </summary>
      public void HandleMissingDataForInstallation(Installation.InstallationProjectSetup installation, System.Nullable<System.DateTime> fromTime, System.Nullable<System.DateTime> toTime, MissingDataPosition position)
      {
         if (LogAction != null)
         {
            LogAction("Missing data for installation");
         }
      }

      /// <summary>
      /// This only logs. The helper is not told about the unknown blocks.
      /// </summary>
      public void HandleUnknownConfigurationBlocksFound(System.Nullable<System.DateTime> time)
      {
         if (LogAction != null)
         {
            LogAction("Unknown configuration blocks found");
         }
      }

      public void PostProcessPage(EventsData.EventsDataPage page)
      {
      }

      /// <summary>
      /// The conflict is logged here in the pre-handle step, while HandleInstallationConflict
      /// itself does nothing.
      /// </summary>
      public void PreHandleInstallationConflict(Installation.InstallationProjectSetup installation)
      {
         if (LogAction != null)
         {
            LogAction("Installation conflict");
         }
      }

      public void PreHandleLayoutConflict(LiftStation.StationLayoutSetup layout)
      {
      }

      public void PreProcessPage(EventsData.EventsDataPage page)
      {  
      }

      /// <summary>
      /// Logs only. Unlike EndProjectProcessing, it does not close the helper.
      /// </summary>
      public void ProcessingCancelledByUser()
      {
         if (LogAction != null)
         {
            LogAction("Cancelled by user");
         }
      }

      #endregion
   }
}
