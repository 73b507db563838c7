/*
 * Decodes a fatal error event: a ushort line at offset 1, a file id byte at offset 3 and an error
 * byte at offset 4. GetValues shows the line, the file name looked up from the id, and the error
 * value.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidFatalErrorHelper : ValraVexHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidFatalError(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetLine().ToString("N0");

			string fileName = GetFileName();
			// Ids missing from the table, such as 5, 7 or anything above 21, return null, so the
			// raw id is shown as a number instead.
			v2 = fileName ?? GetFileId().ToString("N0");
			v3 = GetErrorValue().ToString("N0");
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}

		byte GetErrorValue()
		{
			return GetByteAt(4);
		}

		byte GetFileId()
		{
			return GetByteAt(3);
		}

		string GetFileName()
		{
			switch(GetFileId())
			{
			case 1: return "main.c";
			case 2: return "UniversalFunctions.c";
			case 3: return "time.c";
			case 4: return @"mTouchCap_AppCommonFiles\mTouchCap_Adc.c";
			case 6: return @"mTouchCap_AppCommonFiles\mTouchCap_Timers.c";
			case 8: return "Ethernet.c";
			case 9: return "GestionLCD.c";
			case 10: return "Report.c";
			case 11: return "GenericTCPClient.c";
			case 12: return "Inputs.c";
			case 13: return "ConfigFile.c";
			case 14: return @"Screens\SensorCalibration.c";
			case 15: return "datalog.c";
			case 16: return @"mTouchCap_AppCommonFiles\mTouchCap_LowLevel.c";
			case 17: return "units.c";
			case 18: return "Copy.c";
			case 19: return "utile.c";
			case 20: return @"Kernel\SmallTasks.c";
			case 21: return @"Screens\TimeSetup.c";
			default: return null;
			}
		}

		ushort GetLine()
		{
			return GetUShortAt(1);
		}
	}
}
