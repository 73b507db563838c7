/*
 * Decodes special device events, whose code is byte 1 and whose 16-bit argument is at offset 2,
 * into display strings and routes them to the miscellaneous callback. The three settings events
 * share one flag decoder.
 */
using System.Collections.Generic;
using BriraRa.Common.Utilities;
using BriraRa.Common.Units;
using BriraRa.Project.General;
using System;

namespace BriraRa.Project.Events.Decoder
{
	public class SpecialHelper : BaseHelper
	{
		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetMiscellaneousCallback(this);

			if(handler != null)
			{
				handler.HandleSpecial(this);
			}
		}

		/// <summary>
		/// Fills its second ref parameter with the number and its third with flag tags, leaving the
		/// first alone; callers pass v2, v3, v4, so v3 gets the number and v4 the tags, e.g. 0x0005
		/// gives "5" and "RES | HND".
		/// </summary>
		private void DecodeSetting(
			UInt16 data,
			ref string v1,
			ref string v2,
			ref string v3)
		{
			System.Text.StringBuilder builder = null;

			v2 = data.ToString("N0");
			builder = new System.Text.StringBuilder();

			if((data & 0x0001) == 0x0001)
			{
				builder.Append("RES | ");
			}

			if((data & 0x0002) == 0x0002)
			{
				builder.Append("DEF | ");
			}

			if((data & 0x0004) == 0x0004)
			{
				builder.Append("HND | ");
			}

			if((data & 0x0008) == 0x0008)
			{
				builder.Append("GEN | ");
			}

			if((data & 0x0010) == 0x0010)
			{
				builder.Append("TIM | ");
			}

			if((data & 0x0020) == 0x0020)
			{
				builder.Append("BAK | ");
			}

			if((data & 0x0040) == 0x0040)
			{
				builder.Append("SER | ");
			}

			if((data & 0x0080) == 0x0080)
			{
				builder.Append("UPG | ");
			}

			// Drops the trailing separator; with no low-byte bit set the tag string stays empty.
			if(builder.Length > 3)
			{
				builder.Remove(builder.Length - 3, 3);
			}

			v3 = builder.ToString();
		}

		public SpecialEventCode GetSpecialEventCode()
		{
			return (SpecialEventCode)GetByteAt(1);
		}

		public override void GetValues(
			ref string v1,
			ref string v2,
			ref string v3,
			ref string v4)
		{
			var code = GetSpecialEventCode();

			// Same byte as the code, kept as a number for the fallback label of unknown codes.
			var rawValue = GetByteAt(1);
			var value = GetUShortAt(2);

			switch(code)
			{
				case SpecialEventCode.Invalid:
					v1 = "Invalid";
					return;

				case SpecialEventCode.InitRtc:
					{
						v1 = "Init RTC";
						v2 = $"Validition code: {GetByteAt(2)}";
						v3 = $"Hundredths: {GetByteAt(3)}";
					}
					return;

				case SpecialEventCode.BootSettings:
					{
						v1 = "Boot settings";

						DecodeSetting(
							value,
							ref v2,
							ref v3,
							ref v4);
					}
					return;

				case SpecialEventCode.CurrentSettings:
					{
						v1 = "Current settings";

						DecodeSetting(
							value,
							ref v2,
							ref v3,
							ref v4);
					}
					return;

				case SpecialEventCode.SaveSettings:
					{
						v1 = "Save settings";

						DecodeSetting(
							value,
							ref v2,
							ref v3,
							ref v4);
					}
					return;

				case SpecialEventCode.ResetEventList:
					{
						v1 = "Reset event list";
						v2 = value.ToString("N0");
						// Value 3 and any unlisted value leave v3 untouched while v2 still shows
						// the number.
						switch(value)
						{
							case 1:
								v3 = "Boot";
								return;

							case 2:
								v3 = "Time change";
								return;

							case 3:
								break;

							case 4:
								v3 = "User";
								return;

							default:
								return;
						}
					}
					break;

				default:
					v1 = $"Code #{rawValue}";
					return;
			}
		}

		public override bool IsWorkingDeviceEvent()
		{
			// Special events are excluded from working-device events regardless of their code.
			return false;
		}
	}
}
