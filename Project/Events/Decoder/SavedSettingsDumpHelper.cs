/*
 * Decodes one chunk of a saved-settings dump. The chunk's offset is in byte 1, its length in byte
 * 4, and its four data bytes in bytes 2, 3, 5 and 6. GetValues shows the raw chunk in v1 and v2,
 * then dispatches on the offset to a DecodeAtN method that fills v3 and v4. Several settings
 * straddle two chunks, so those decoders combine the current bytes with the previous chunk kept in
 * the configuration's LastSettingsEvent. Multi-byte settings are little-endian, and chunks must be
 * decoded in dump order for straddling values to appear.
 */
using System;
using System.Text;
using BriraRa.Common.Utilities;

namespace BriraRa.Project.Events.Decoder
{
	public class SavedSettingsDumpHelper : BaseHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			DiagnosticCallback getDiagnosticCallback = callback.GetDiagnosticCallback(this);
			if (getDiagnosticCallback != null)
			{
				getDiagnosticCallback.HandleSavedSettingsDump(this);
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			// Starting from default leaves every field zeroed before the explicit reads.
			SettingsEventData settingsEventData = default(SettingsEventData);
			settingsEventData.offset = base.GetByteAt(1);
			// The length byte lies between the second and third data bytes, which is why the data
			// come from bytes 2, 3, 5 and 6.
			settingsEventData.length = base.GetByteAt(4);
			settingsEventData.data0 = base.GetByteAt(2);
			settingsEventData.data1 = base.GetByteAt(3);
			settingsEventData.data2 = base.GetByteAt(5);
			settingsEventData.data3 = base.GetByteAt(6);
			v1 = string.Format("At: {0:N0}, Len: {1:N0}", settingsEventData.offset, settingsEventData.length);
			v2 = string.Format("{0} {1} {2} {3}", new object[]
			{
				settingsEventData.data0,
				settingsEventData.data1,
				settingsEventData.data2,
				settingsEventData.data3
			});
			byte offset = settingsEventData.offset;
			// The decoders' v1 and v2 parameters are this method's v3 and v4; a decoder that finds
			// no matching previous chunk leaves them unchanged.
			switch (offset)
			{
			case 0:
				this.DecodeAt0(ref settingsEventData, ref v3, ref v4);
				break;
			case 1:
				this.DecodeAt1(ref settingsEventData, ref v3, ref v4);
				break;
			case 2:
				this.DecodeAt2(ref settingsEventData, ref v3, ref v4);
				break;
			case 3:
				this.DecodeAt3(ref settingsEventData, ref v3, ref v4);
				break;
			case 4:
				this.DecodeAt4(ref settingsEventData, ref v3, ref v4);
				break;
			case 5:
				this.DecodeAt5(ref settingsEventData, ref v3, ref v4);
				break;
			case 6:
				this.DecodeAt6(ref settingsEventData, ref v3, ref v4);
				break;
			case 7:
				this.DecodeAt7(ref settingsEventData, ref v3, ref v4);
				break;
			case 8:
				this.DecodeAt8(ref settingsEventData, ref v3, ref v4);
				break;
			case 9:
				this.DecodeAt9(ref settingsEventData, ref v3, ref v4);
				break;
			case 10:
				this.DecodeAt10(ref settingsEventData, ref v3, ref v4);
				break;
			case 11:
				this.DecodeAt11(ref settingsEventData, ref v3, ref v4);
				break;
			case 12:
				this.DecodeAt12(ref settingsEventData, ref v3, ref v4);
				break;
			case 13:
				this.DecodeAt13(ref settingsEventData, ref v3, ref v4);
				break;
			case 14:
				this.DecodeAt14(ref settingsEventData, ref v3, ref v4);
				break;
			case 15:
				this.DecodeAt15(ref settingsEventData, ref v3, ref v4);
				break;
			case 16:
				this.DecodeAt16(ref settingsEventData, ref v3, ref v4);
				break;
			case 17:
				this.DecodeAt17(ref settingsEventData, ref v3, ref v4);
				break;
			case 18:
				this.DecodeAt18(ref settingsEventData, ref v3, ref v4);
				break;
			case 19:
				this.DecodeAt19(ref settingsEventData, ref v3, ref v4);
				break;
			case 20:
				this.DecodeAt20(ref settingsEventData, ref v3, ref v4);
				break;
			// Offsets above 20 get only the raw display plus this note, and v4 is left as passed
			// in.
			default:
				v3 = "Not decoded";
				break;
			}
			// This is saved after decoding so the next chunk's decoder sees this chunk as its
			// predecessor; saving it first would make each decoder compare the current chunk
			// against itself.
			base.GetConfiguration().LastSettingsEvent = settingsEventData;
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}

		/// <summary>
		/// Casting a byte to char maps it to U+0000..U+00FF; control characters such as 0x0A become
		/// '.' so the quoted text stays on one line.
		/// </summary>
		private void AppendDisplayChar(StringBuilder builder, byte dataByte)
		{
			char c = (char)dataByte;
			if (char.IsControl(c))
			{
				c = '.';
			}
			builder.Append(c);
		}

		/// <summary>
		/// The first version is a 16-bit value with data1 as the low byte and data2 as the high
		/// byte; data3 starts the first date that DecodeAt1 completes.
		/// </summary>
		private void DecodeAt0(ref SettingsEventData current, ref string v1, ref string v2)
		{
			v1 = string.Format("State : {0:N0}", current.data0);
			ushort large = this.ToValue(current.data1, current.data2);
			v2 = this.FormatVersion("First version", large);
		}

		/// <summary>
		/// The first date is four bytes: chunk 0's last data byte is the lowest, followed by this
		/// chunk's first three. Only a previous chunk with offset 0 and length 4 qualifies.
		/// </summary>
		private void DecodeAt1(ref SettingsEventData current, ref string v1, ref string v2)
		{
			SettingsEventData lastSettingsEvent = base.GetConfiguration().LastSettingsEvent;
			if (lastSettingsEvent.offset == 0 && lastSettingsEvent.length == 4)
			{
				uint seconds = this.ToValue(lastSettingsEvent.data3, current.data0, current.data1, current.data2);
				v1 = this.FormatDateTime("First date", seconds);
			}
		}

		/// <summary>
		/// Uses the same straddling scheme as DecodeAt1, with chunk 1's last data byte as the low
		/// byte of the last-event time.
		/// </summary>
		private void DecodeAt2(ref SettingsEventData current, ref string v1, ref string v2)
		{
			SettingsEventData lastSettingsEvent = base.GetConfiguration().LastSettingsEvent;
			if (lastSettingsEvent.offset == 1 && lastSettingsEvent.length == 4)
			{
				uint seconds = this.ToValue(lastSettingsEvent.data3, current.data0, current.data1, current.data2);
				v1 = this.FormatDateTime("Last event", seconds);
			}
		}

		/// <summary>
		/// The internal version's low byte is chunk 2's last data byte and its high byte is this
		/// chunk's first. The remaining three bytes are shown as quoted text even without a
		/// matching predecessor.
		/// </summary>
		private void DecodeAt3(ref SettingsEventData current, ref string v1, ref string v2)
		{
			SettingsEventData lastSettingsEvent = base.GetConfiguration().LastSettingsEvent;
			if (lastSettingsEvent.offset == 2 && lastSettingsEvent.length == 4)
			{
				ushort large = this.ToValue(lastSettingsEvent.data3, current.data0);
				v1 = this.FormatVersion("Internal version", large);
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("\"");
			this.AppendDisplayChar(stringBuilder, current.data1);
			this.AppendDisplayChar(stringBuilder, current.data2);
			this.AppendDisplayChar(stringBuilder, current.data3);
			stringBuilder.Append("\"");
			v2 = stringBuilder.ToString();
		}

		private void DecodeAt4(ref SettingsEventData current, ref string v1, ref string v2)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("\"");
			this.AppendDisplayChar(stringBuilder, current.data0);
			this.AppendDisplayChar(stringBuilder, current.data1);
			this.AppendDisplayChar(stringBuilder, current.data2);
			this.AppendDisplayChar(stringBuilder, current.data3);
			stringBuilder.Append("\"");
			v1 = stringBuilder.ToString();
		}

		/// <summary>
		/// Shows only three characters; data3 is not displayed here.
		/// </summary>
		private void DecodeAt5(ref SettingsEventData current, ref string v1, ref string v2)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("\"");
			this.AppendDisplayChar(stringBuilder, current.data0);
			this.AppendDisplayChar(stringBuilder, current.data1);
			this.AppendDisplayChar(stringBuilder, current.data2);
			stringBuilder.Append("\"");
			v1 = stringBuilder.ToString();
		}

		/// <summary>
		/// Handles are 32-bit little-endian values, printed both raw and through FormatHandle.
		/// </summary>
		private void DecodeAt6(ref SettingsEventData current, ref string v1, ref string v2)
		{
			uint handle = this.ToValue(current.data0, current.data1, current.data2, current.data3);
			v1 = string.Format("First handle: {0}", handle);
			v2 = this.FormatHandle("First P/O", handle);
		}

		private void DecodeAt7(ref SettingsEventData current, ref string v1, ref string v2)
		{
			uint handle = this.ToValue(current.data0, current.data1, current.data2, current.data3);
			v1 = string.Format("Next handle: {0}", handle);
			v2 = this.FormatHandle("Next P/O", handle);
		}

		/// <summary>
		/// LED modes 1 to 5 and analog modes 0 to 2 have names; other codes are shown as numbers.
		/// </summary>
		private void DecodeAt8(ref SettingsEventData current, ref string v1, ref string v2)
		{
			byte ledMode = current.data0;
			switch (ledMode)
			{
			case 1:
				v1 = "Led mode: On";
				break;
			case 2:
				v1 = "Led mode: Off";
				break;
			case 3:
				v1 = "Led mode: 8hrs";
				break;
			case 4:
				v1 = "Led mode: Comm.";
				break;
			case 5:
				v1 = "Led mode: AC";
				break;
			default:
				v1 = string.Format("Led mode: {0}", ledMode);
				break;
			}
			byte analogMode = current.data1;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("Analog: ");
			switch (analogMode)
			{
			case 0:
				stringBuilder.Append("None");
				break;
			case 1:
				stringBuilder.Append("0-5V");
				break;
			case 2:
				stringBuilder.Append("4-20mA");
				break;
			default:
				stringBuilder.AppendFormat("Mode #{0}", analogMode);
				break;
			}
			// The tolerance is a 16-bit value from data2 and data3, shown against
			// AnalogReadingHelper.MaxRawReading.
			ushort largeValue = this.ToValue(current.data2, current.data3);
			stringBuilder.AppendFormat(" \u00b1{0} (on {1:N0})", largeValue, AnalogReadingHelper.MaxRawReading);
			v2 = stringBuilder.ToString();
		}

		private void DecodeAt9(ref SettingsEventData current, ref string v1, ref string v2)
		{
			uint lastSerial = this.ToValue(current.data0, current.data1, current.data2, current.data3);
			v1 = string.Format("Last serial: {0}", lastSerial);
		}

		/// <summary>
		/// data1 and data2 form P1; data3 becomes the low byte of P2 in DecodeAt11.
		/// </summary>
		private void DecodeAt10(ref SettingsEventData current, ref string v1, ref string v2)
		{
			byte alarmType = current.data0;
			switch (alarmType)
			{
			case 0:
				v1 = "Alarm: None";
				break;
			case 1:
				v1 = "Alarm: Rain";
				break;
			case 2:
				v1 = "Alarm: Low freq.";
				break;
			case 3:
				v1 = "Alarm: High freq.";
				break;
			case 4:
				v1 = "Alarm: Analog";
				break;
			case 5:
				v1 = "Alarm: T°";
				break;
			case 6:
				v1 = "Alarm: No comm.";
				break;
			case 7:
				v1 = "Alarm: High current";
				break;
			case 8:
				v1 = "Alarm: Unbalance";
				break;
			case 9:
				v1 = "Alarm: Low batt.";
				break;
			default:
				v1 = string.Format("Alarm: #{0}", alarmType);
				break;
			}
			ushort largeValue = this.ToValue(current.data1, current.data2);
			v2 = string.Format("Alarm P1: {0}", largeValue);
		}

		/// <summary>
		/// P2 goes to the second output only; this chunk's data1 to data3 are the low three bytes
		/// of the duration that DecodeAt12 completes.
		/// </summary>
		private void DecodeAt11(ref SettingsEventData current, ref string v1, ref string v2)
		{
			SettingsEventData lastSettingsEvent = base.GetConfiguration().LastSettingsEvent;
			if (lastSettingsEvent.offset == 10 && lastSettingsEvent.length == 4)
			{
				ushort alarmP2 = this.ToValue(lastSettingsEvent.data3, current.data0);
				v2 = string.Format("Alarm P2: {0}", alarmP2);
			}
		}

		/// <summary>
		/// The duration's top byte is this chunk's data0, e.g. previous bytes 0x10, 0x0E, 0x00
		/// followed by 0x00 give 3600 s.
		/// </summary>
		private void DecodeAt12(ref SettingsEventData current, ref string v1, ref string v2)
		{
			SettingsEventData lastSettingsEvent = base.GetConfiguration().LastSettingsEvent;
			if (lastSettingsEvent.offset == 11 && lastSettingsEvent.length == 4)
			{
				uint duration = this.ToValue(lastSettingsEvent.data1, lastSettingsEvent.data2, lastSettingsEvent.data3, current.data0);
				v1 = string.Format("Duration: {0}s", duration);
			}
		}

		/// <summary>
		/// Displays only the raw bytes; this chunk's last data byte is the low byte of the time
		/// adjustment that DecodeAt14 completes.
		/// </summary>
		private void DecodeAt13(ref SettingsEventData current, ref string v1, ref string v2)
		{
		}

		/// <summary>
		/// The time adjustment takes chunk 13's data3 as its low byte and this chunk's data0 to
		/// data2 as the higher bytes; data3 is the direction code and is always shown.
		/// </summary>
		private void DecodeAt14(ref SettingsEventData current, ref string v1, ref string v2)
		{
			SettingsEventData lastSettingsEvent = base.GetConfiguration().LastSettingsEvent;
			if (lastSettingsEvent.offset == 13 && lastSettingsEvent.length == 4)
			{
				uint timeAdjustment = this.ToValue(lastSettingsEvent.data3, current.data0, current.data1, current.data2);
				v1 = string.Format("Time adj.: {0}s", timeAdjustment);
			}
			byte data = current.data3;
			v2 = string.Format("Adj. dir. code: {0}", data);
		}

		/// <summary>
		/// Chip and page are each 16-bit little-endian values.
		/// </summary>
		private void DecodeAt15(ref SettingsEventData current, ref string v1, ref string v2)
		{
			ushort lastChip = this.ToValue(current.data0, current.data1);
			v1 = string.Format("Last chip: {0}", lastChip);
			ushort lastPage = this.ToValue(current.data2, current.data3);
			v2 = string.Format("Last page: {0}", lastPage);
		}

		/// <summary>
		/// data1 to data3 here are the low three bytes of the save time decoded in DecodeAt17.
		/// </summary>
		private void DecodeAt16(ref SettingsEventData current, ref string v1, ref string v2)
		{
			byte data = current.data0;
			v1 = string.Format("Last ev. 1/100: {0}", data);
		}

		/// <summary>
		/// The save time's top byte is data0, and data1 adds hundredths, e.g. 1000 s with 25
		/// becomes 1000.25 s, which goes to the fractional FormatDateTime overload.
		/// </summary>
		private void DecodeAt17(ref SettingsEventData current, ref string v1, ref string v2)
		{
			SettingsEventData lastSettingsEvent = base.GetConfiguration().LastSettingsEvent;
			if (lastSettingsEvent.offset == 16 && lastSettingsEvent.length == 4)
			{
				uint saveTime = this.ToValue(lastSettingsEvent.data1, lastSettingsEvent.data2, lastSettingsEvent.data3, current.data0);
				byte hundredths = current.data1;
				v1 = this.FormatDateTime("Save Time", saveTime + 0.01 * hundredths);
			}
			ushort modificationCode = this.ToValue(current.data2, current.data3);
			v2 = string.Format("Modif. code: {0}", modificationCode);
		}

		private void DecodeAt18(ref SettingsEventData current, ref string v1, ref string v2)
		{
			uint bootId = this.ToValue(current.data0, current.data1, current.data2, current.data3);
			v1 = string.Format("Boot ID: {0}", bootId);
		}

		private void DecodeAt19(ref SettingsEventData current, ref string v1, ref string v2)
		{
			uint minPageSerial = this.ToValue(current.data0, current.data1, current.data2, current.data3);
			v1 = string.Format("Min Page Serial: {0}", minPageSerial);
		}

		private void DecodeAt20(ref SettingsEventData current, ref string v1, ref string v2)
		{
			v1 = string.Format("P1: {0}; P2: {1}", current.data0, current.data1);
			v2 = string.Format("P3: {0}; P4: {1}", current.data2, current.data3);
		}

		/// <summary>
		/// TimeConverter.FromSeconds turns the count into a DateTime, which is shown in local time
		/// to the second.
		/// </summary>
		private string FormatDateTime(string desc, uint seconds)
		{
			DateTime dateTime = TimeConverter.FromSeconds(seconds).ToLocalTime();
			return string.Format("{0}: {1:yyyy/MM/dd HH:mm:ss}", desc, dateTime);
		}

		/// <summary>
		/// Fractional overload: the ff specifier shows hundredths of a second.
		/// </summary>
		private string FormatDateTime(string desc, double seconds)
		{
			DateTime dateTime = TimeConverter.FromSeconds(seconds).ToLocalTime();
			return string.Format("{0}: {1:yyyy/MM/dd HH:mm:ss.ff}", desc, dateTime);
		}

		/// <summary>
		/// Zero prints "&lt;null&gt;". With bit 31 set, the rest splits into bits 12-30 and bits
		/// 0-11, e.g. 0x80003005 gives "3:5". A nonzero value without bit 31 prints
		/// "&lt;Invalid&gt;".
		/// </summary>
		private string FormatHandle(string desc, uint handle)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(desc);
			stringBuilder.Append(": ");
			if (handle == 0u)
			{
				stringBuilder.Append("<null>");
			}
			else if ((handle & 2147483648u) != 0u)
			{
				stringBuilder.AppendFormat("{0:N0}:{1:N0}", (handle & 2147483647u) >> 12, handle & 4095u);
			}
			else
			{
				stringBuilder.Append("<Invalid>");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// The high byte is the first part, bits 4-7 the second and bits 0-3 the third, e.g. 0x0123
		/// gives 1.2.3.
		/// </summary>
		private string FormatVersion(string desc, ushort version)
		{
			uint arg = (uint)(version / 256);
			uint arg2 = (uint)((version & 240) / 16);
			uint arg3 = (uint)(version & 15);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(desc);
			stringBuilder.Append(": ");
			stringBuilder.Append(arg);
			stringBuilder.Append(".");
			stringBuilder.Append(arg2);
			stringBuilder.Append(".");
			stringBuilder.Append(arg3);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Little-endian: ch1 is the low byte, so (0x34, 0x12) gives 0x1234.
		/// </summary>
		private ushort ToValue(byte ch1, byte ch2)
		{
			return (ushort)(ch1 + ch2 * 256);
		}

		/// <summary>
		/// Little-endian four-byte value; the maximum 0xFFFFFFFF still fits because every term is
		/// computed in uint.
		/// </summary>
		private uint ToValue(byte ch1, byte ch2, byte ch3, byte ch4)
		{
			return ch1 + ch2 * 256u + ch3 * 65536u + ch4 * 16777216u;
		}
	}
}
