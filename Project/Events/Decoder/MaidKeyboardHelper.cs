/*
 * Decodes a keyboard event: a button flag byte at offset 1, a ushort at 2 and a byte at 4, all
 * shown as text.
 */
using System;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidKeyboardHelper : ValraVexHelper
	{
		[Flags]
		enum Buttons
		{
			/// <summary>
			/// As flags, several buttons can combine: a byte of 5 shows as "Button1, Button3".
			/// </summary>
			None = 0, Button1 = 1, Button2 = 2, Button3 = 4, Button4 = 8
		}

		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidKeyboard(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetPressedButton().ToString();
			v2 = GetUShortAt(2).ToString("N0");
			v3 = GetByteAt(4).ToString("N0");
		}

		Buttons GetPressedButton()
		{
			return (Buttons)GetByteAt(1);
		}
	}
}
