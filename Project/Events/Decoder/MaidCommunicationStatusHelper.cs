/*
 * Decodes a communication status event whose byte 1 selects an Ethernet answer, an Ethernet event
 * or an HTTP debug record. Answers are read one per index from byte 2 onward; an Ethernet event
 * code sits at byte 2, and for a standalone upload byte 3 holds the file type. Each accessor
 * returns a sentinel (NoAnswer, None, NotUsed) when the record kind does not match, and GetValues
 * relies on these to decide which texts to fill.
 */
using BriraRa.Common;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidCommunicationStatusHelper : ValraVexHelper
	{

		/// <summary>
		/// Raw answer bytes; 255 also serves as the sentinel GetAnswer returns for records that are
		/// not answers, and the debug helper reuses this enum for upgrade errors.
		/// </summary>
		public enum GeneralAnswer : byte
		{
			Success = 0,
			InvalidData = 1,
			UnknownProduct = 2,
			NotRegistered = 3,
			NotValidated = 4,
			Disabled = 5,
			InvalidTime = 6,
			InvalidWebsite = 7,
			AnswerError = 8,
			InvalidFunction = 9,
			AnswerTimeout = 10,
			IncompatibleUpgradeFile = 11,
			FileSizeError = 12,
			SocketDisconnected = 13,
			UpdateAvailable = 14,
			RelayOn = 15,
			RelayOff = 16,
			TechnicianFiles = 17,
			InvalidOffset = 18,
			InvalidFilename = 19,
			BinarySentFileNoMoreData = 20,
			UploadFileNoData = 21,
			NewConfigFileAvailable = 22,
			CreateFileError = 23,
			RebootDevice = 24,

			HTTP_Error = 50,
			HTTP_500_Error = 51,
			HTTP_503_Error = 53,
			HTTP_404_Error = 54,
			HTTP_302_Error = 55,
			HTTP_400_Error = 56,

			NoAnswer = 255,
		}

		public enum CommunicationStatus : byte
		{
			EthernetAnswer = 0,
			EthernetEvent = 1,
			HttpDebug = 2,
		}

		public enum EthernetEvent : byte
		{
			// not used as EID
			None = 0,

			AddEvent = 1,
			UpdateDeviceRegistration = 2,
			GetCurrentLocation = 3,
			Ping = 4,
			FirmwareUpgrade = 5,
			GetUpgradeFileName = 6,
			EnableRemoteRelayControl = 7,
			UploadFile = 8,
			StandaloneUploadFile = 9,
			GetConfigFileName = 10,
			DownloadConfigFile = 11,
			ConfigFileApplied = 12,
			ConfigTransferCompleted = 13,
		}

		/// <summary>
		/// Read from a single byte although declared int; NotUsed (0) is returned whenever the
		/// event is not a standalone upload.
		/// </summary>
		public enum FileType : int
		{
			NotUsed,

			Unknown,
			CurrentMLData,
			PreviousMLData,
			DigitalReport,
			OverflowReport,
			Configuration,
			PressureReport,
			VSReport,
			BatteryReport,
			ReportFromMLData,
			LevelReport,
		}

		public override void Apply(ApplyCallback callback)
		{
			var cb = callback.GetValraVexCallback(this);
			if ((cb != null))
				cb.HandleMaidCommunicationStatus(this);
		}

		/// <summary>
		/// Index 0 reads byte 2, index 1 byte 3, index 2 byte 4.
		/// </summary>
		public GeneralAnswer GetAnswer(int index)
		{
			return ((GetCommunicationStatus() == CommunicationStatus.EthernetAnswer)
				? (GeneralAnswer)GetByteAt((ushort)(index + 2))
				: GeneralAnswer.NoAnswer);
		}

		public CommunicationStatus GetCommunicationStatus()
		{
			return (CommunicationStatus)GetByteAt(1);
		}

		public EthernetEvent GetEthernetEvent()
		{
			return ((GetCommunicationStatus() == CommunicationStatus.EthernetEvent)
				? (EthernetEvent)GetByteAt(2)
				: EthernetEvent.None);
		}

		/// <summary>
		/// Both conditions chain: the status must be EthernetEvent and the event
		/// StandaloneUploadFile.
		/// </summary>
		public FileType GetFileType()
		{
			return ((GetEthernetEvent() == EthernetEvent.StandaloneUploadFile)
				? (FileType)GetByteAt(3)
				: FileType.NotUsed);
		}

		/// <summary>
		/// v3 and v4 are filled only when their answer byte is not 255; HttpDebug records leave v2
		/// to v4 unchanged.
		/// </summary>
		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetCommunicationStatus().ToString();

			switch (GetCommunicationStatus())
			{
				case CommunicationStatus.EthernetAnswer:
					{
						GeneralAnswer answer = GetAnswer(0);
						v2 = answer.ToString();
						answer = GetAnswer(1);
						if (answer != GeneralAnswer.NoAnswer)
						{
							v3 = answer.ToString();
						}
						answer = GetAnswer(2);
						if (answer != GeneralAnswer.NoAnswer)
						{
							v4 = answer.ToString();
						}
					}
					break;
				case CommunicationStatus.EthernetEvent:
					EthernetEvent eEvent = GetEthernetEvent();
					v2 = eEvent.ToString();
					if (eEvent == EthernetEvent.StandaloneUploadFile)
					{
						v3 = GetFileType().ToString();
					}
					break;
			}
		}
	}
}
