/*
 * Decodes a USB detection event whose byte at offset 1 is a USBInfo value; bytes above 10 have no
 * name and print as numbers.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidUsb2DetectHelper : ValraVexHelper
	{
		public enum USBInfo
		{
			Plugged,
			Cancelled,
			MonthlyReport,
			Error,
			Maj,
			LowBatt,
			Completed,
			ClientInitError,
			EnumerateError,
			HeapMemory,
			Unknown
		};
		
		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidUsb2Detect(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = Info.ToString();
		}

		public USBInfo Info { get { return (USBInfo)GetByteAt(1); } }
	}
}
