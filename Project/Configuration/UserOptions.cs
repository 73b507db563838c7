/*
 * Describes a 16-byte record of display timeouts, a five-digit password and a backlight level,
 * packed byte for byte with Pack = 1 so it can be marshalled. Password splits a decimal number
 * into one digit per byte, and IsValidPassword checks for five characters, each a digit from 1 to
 * 4.
 */
using System.Runtime.InteropServices;

namespace BriraRa.Project.Configuration
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UserOptions
    {
        /// <summary>
        /// With Pack = 1 the two timeouts sit at offsets 0 and 4, pw1 to pw5 at 8 through 12,
        /// backlightPercent at 13 and the reserved bytes at 14 and 15.
        /// </summary>
        public uint backlightOff; /* in seconds */
        public uint LCDOff; /* in minutes */
        public byte pw1;
        public byte pw2;
        public byte pw3;
        public byte pw4;
        public byte pw5;
        public byte backlightPercent; /* in percentage points */
        public byte reserved14;
        public byte reserved15;

        public bool HasPassword
        {
            get
            {
                return (this.pw1 != 0);
            }
        }
        public string Password
        {
            get
            {
                // Example: digits 3,1,4,2,2 give 31422. A zero first digit shortens the text,
                // since "#####" drops leading zeros.
                int intPw = this.pw1 * 10000 +
                    this.pw2 * 1000 +
                    this.pw3 * 100 +
                    this.pw4 * 10 +
                    this.pw5;

                if (intPw == 0)
                {
                    /* No password is set. */
                    return string.Empty;
                }

                return intPw.ToString("#####");
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    /* Clear password */
                    this.pw1 = this.pw2 = this.pw3 = this.pw4 = this.pw5 = 0;
                    return;
                }

                // int.Parse throws on non-numeric text; digits above the fifth are dropped, so
                // "123456" stores 2,3,4,5,6.
                int intPass = int.Parse(value);

                this.pw1 = (byte)(intPass / 10000 % 10);
                this.pw2 = (byte)(intPass / 1000 % 10);
                this.pw3 = (byte)(intPass / 100 % 10);
                this.pw4 = (byte)(intPass / 10 % 10);
                this.pw5 = (byte)(intPass % 10);
            }
        }

        public static bool IsValidPassword(string password)
        {
            bool isValid = (password.Length == 5);
            if (isValid)
            {
                foreach (char ch in password)
                {
                    if (ch < '1' || ch > '4')
                    {
                        isValid = false;
                        break;
                    }
                }
            }

            return isValid;
        }
    }
}
