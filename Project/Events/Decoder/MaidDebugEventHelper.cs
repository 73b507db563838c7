/*
 * Decodes device debug events: byte 1 is a debug code and byte 2 a parameter whose meaning depends
 * on that code. GetValues names the code and, for selected codes, renders the parameter through a
 * private enum, as a percentage or as hex; for every other code it shows the number only when
 * non-zero. IsWorkingDeviceEvent returns false so these events are set apart from working-device
 * events.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidDebugEventHelper : ValraVexHelper
	{
		/// <summary>
		/// Values equal the raw byte 1; an unlisted byte prints as its number through enum
		/// ToString.
		/// </summary>
		private enum DebugCode : int
		{
			MacInit = 0,
			MacFlag = 1,
			Enc424Reset = 2,
			AutomaticTimeUpdate = 3,
			SNTP_Time2030 = 4,
			UpdateFileError = 5,
			EraseFile = 6,
			SD_SeekError = 7,
			RCON = 8,
			UpgradeError = 9,
			EthernetFileTimeZero = 10,
			UploadTimeZero = 11,
			EncodedEventsNoRefTime = 12,
			UploadFileError = 13,
			CVDError = 14,
			SecForAverage = 15,
			Shutdown = 16,
			OverflowTableReadError = 17,
			OverflowTableWriteError = 18,
			PressureTotalInvalid = 19,
			CantSendDataFor5Seconds = 20,
			CantSendDataError = 21,
			WaitingDataProblem = 22,
			EncodedEventsMaxTime = 23,
			DeleteFileTruncateError = 24,
			DebordBinOpenError = 25,
			PreviousUploadFileInfo = 26,
			LogBufferFull = 27,
			AnalogReadingDone = 28,
			EthernetModule = 29,
			OverflowDone = 30,
			FileSizeBiggerThanSentIndex = 31,
			PartialShutdown = 32,
			MonthlyTotalInvalid = 33,
			PressureReportDelay = 34,
			RTC_Time = 35,
			ChargingFromExtBatt = 36,
			GetTickCopyBugLoop = 37,
			Wakeup = 38,
			StandaloneUploadListFull = 39,
			StandaloneUploadReadError = 40,
			CableConnectedButNoValidIp = 41,
			CurrentTimeARecule = 42,
			SetActualTimeInPast = 43,
			ProblemInitCSVReport = 44,
			ManualResetBecauseNoCommunication = 45,
			GenericReportTimeWentBack = 46,
			GenericReportMoreThanOneCall = 47,
			StandaloneUploadOpenError = 48,
			TCPWasReset = 49,
			UploadFileStructIndex = 50,
			NewConfigFileReset = 51,
			ConfigFileNewerAndNotSupported = 52,
			ReportGenerationError = 53,
			ControlRelayBufferFull = 54,
			Range_Auto_Adjust_OutLimit = 55,
			EventUniqueTimeError = 56,
			GeneralExceptionError = 57,
			MldataScan = 58,
			AlarmReportListFull = 59,
			GenRepInfoCorrupted = 60,
			GenericReportDone = 61,
			InfoFileOpenError = 62,
			SPI1Freeze = 63,
			STIP = 64,
			DHCPReboot = 65,
			ReportLockFlag = 66,
			AlarmNoConfig = 67,
			AlarmPopUpBackupError = 68,
			HighHeapUsage = 69,
			AlarmFastReadCountError = 70,
			SleepFlagValue = 71,
			MaintenanceMode = 72,
			ConfigHeaderProblem = 73,
			ShutDownFlags = 74,
			ModbusError = 75,
			WattNodeErrors = 76,
		}

		private enum EraseFile : int
		{
			Assert,
			Digital,
			TemperatureAndBatteries,
			Http,
			Ethernet,
			Alarm,
			Overflow,
			DatalogCurrent,
			DatalogOld,
			GenericReportFileDelete,
		}

		/// <summary>
		/// PressureReport is implicitly 0, so values run 0 to 3.
		/// </summary>
		private enum GenericReportDone : int
		{
			PressureReport,
			VolucalcReport = 1,
			BatteryReport,
			LevelReport,
		}

		/// <summary>
		/// Stop is 0 through NoBOT at 4.
		/// </summary>
		private enum MLDataScan : int
		{
			Stop, Start, Nextfile, ScanSizeError, NoBOT
		}

		/// <summary>
		/// Starts at 1, so a parameter of 0 prints as "0".
		/// </summary>
		private enum MaintenanceMode : int
		{
			Start = 1, Stop
		}

		private enum ModbusClientError : int
		{
			EventListFull,
			BadCRC,
			ComFailed,
		}

		/// <summary>
		/// Only 3 and 4 are named; other parameters print as numbers.
		/// </summary>
		private enum ReportGenerationError : int
		{
			SendLastMonth = 3, SendThisMonth
		}

		private enum UpdateFileError : int
		{
			Ethernet = 1,
			USB,
		}

		public override void Apply(ApplyCallback callback)
		{
			var cb = callback.GetValraVexCallback(this);
			if ((cb != null))
				cb.HandleMaidDebugEvent(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			var debugCode = GetDebugCode();
			// Read for every code; only the switch below gives it a meaning.
			var value = GetByteAt(2);

			v1 = debugCode.ToString();

			switch (debugCode)
			{
				case DebugCode.EraseFile:
					v2 = ((EraseFile)value).ToString();
					break;
				case DebugCode.GenericReportDone:
					v2 = ((GenericReportDone)value).ToString();
					break;
				case DebugCode.HighHeapUsage:
					// The byte is a whole percent, e.g. 73 becomes 0.73 and prints as about 73.00
					// % depending on culture.
					v2 = string.Format("{0:p}", value / 100.0);
					break;
				case DebugCode.MaintenanceMode:
					v2 = ((MaintenanceMode)value).ToString();
					break;
				case DebugCode.ModbusError:
					v2 = ((ModbusClientError)value).ToString();
					break;
				case DebugCode.MldataScan:
					v2 = ((MLDataScan)value).ToString();
					break;
				case DebugCode.RCON:
					// Two hex digits, e.g. 10 prints as "0x0A".
					v2 = string.Format("0x{0:X2}", value);
					break;
				case DebugCode.ReportGenerationError:
					v2 = ((ReportGenerationError)value).ToString();
					break;
				case DebugCode.UpgradeError:
					v2 = ((MaidCommunicationStatusHelper.GeneralAnswer)value).ToString();
					break;
				case DebugCode.UpdateFileError:
					v2 = ((UpdateFileError)value).ToString();
					break;
				// A zero parameter leaves v2 unchanged for codes without their own rendering.
				default:
					if (value != 0)
					{
						v2 = value.ToString("N0");
					}
					break;
			}
		}

		public override bool IsWorkingDeviceEvent()
		{
			// no debug event is intended for MAIDscope users
			return false;
		}

		private DebugCode GetDebugCode()
		{
			return (DebugCode)GetByteAt(1);
		}
	}
}
