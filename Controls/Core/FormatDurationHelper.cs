using System;
using System.Globalization;
using System.Text;

namespace BriraRa.Controls.Core {
    /// <summary>
    /// Helper to format <see cref="TimeSpan"/> values.
    /// </summary>
    public class FormatDurationHelper {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="cultureInfo_">Culture information.</param>
        public FormatDurationHelper(CultureInfo cultureInfo_) {
            cultureInfo = cultureInfo_;
            timeSeparator = cultureInfo.DateTimeFormat.TimeSeparator;
            decimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// Format a duration for display.
        /// </summary>
        /// <param name="duration">The duration value.</param>
        /// <param name="includeSeconds">Whether to include seconds in output.</param>
        /// <param name="decimals">Number of decimal for seconds, if included.</param>
        /// <param name="forcePlusSign">When used as <paramref name="duration"/> difference, add a <c>+</c> if any.</param>
        /// <returns>The formatted string.</returns>
        public string FormatDuration(TimeSpan duration, bool includeSeconds, int decimals, bool forcePlusSign = false) {
            StringBuilder target = new StringBuilder();
            if(duration.Ticks < 0) {
                target.Append("-");
                duration = -duration;
            } else if(forcePlusSign) {
                target.Append("+");
            }
            int hours = (duration.Days * 24) + duration.Hours;
            target.Append(hours.ToString("0"));
            target.Append(timeSeparator);
            target.Append(duration.Minutes.ToString("00"));
            if(includeSeconds) {
                target.Append(timeSeparator);
                StringBuilder format = new StringBuilder();
                format.Append("00");
                if(decimals > 0) {
                    format.Append(".");
                    format.Append('0', decimals);
                }

                long rest = duration.Ticks % TimeSpan.TicksPerMinute;
                double seconds;
                if(decimals > 0) {
                    double power = Math.Pow(10, decimals);
                    long power_ = (long)power;
                    seconds = (rest * power_ / TimeSpan.TicksPerSecond) / power;
                } else {
                    seconds = rest / TimeSpan.TicksPerSecond;
                }
                target.Append(seconds.ToString(format.ToString(), cultureInfo));
            }
            return target.ToString();
        }

        /// <summary>
        /// Get format string for a <see cref="TimeSpan"/> description.
        /// </summary>
        /// <param name="includeSeconds">Whether the format should include seconds.</param>
        /// <param name="decimals">Number of decimals for seconds.</param>
        /// <param name="forcePlusSign">When used as <paramref name="duration"/> difference, add a <c>+</c> if any.</param>
        /// <returns>The format.</returns>
        public string GetDurationFormat(bool includeSeconds, int decimals, bool forcePlusSign = false) {
            StringBuilder format = new StringBuilder();
            if(forcePlusSign) {
                format.Append("±");
            }
            format.Append("hhh");
            format.Append(timeSeparator);
            format.Append("mm");
            if(includeSeconds) {
                format.Append(timeSeparator);
                format.Append("ss");
                if(decimals > 0) {
                    format.Append(decimalSeparator);
                    format.Append('f', decimals);
                }
            }
            return format.ToString();
        }

        /// <summary>
        /// Get long date and time with week day formatter.
        /// </summary>
        /// <returns>The format.</returns>
        public string GetLongDateWithDowFormat() {
            string result = cultureInfo.DateTimeFormat.LongDatePattern;
            if(!result.Contains("ddd")) {
                result += " — dddd";
            }
            return result;
        }

        /// <summary>
        /// Get long time formatter.
        /// </summary>
        /// <param name="decimals">Number of decimals for seconds.</param>
        /// <returns>The format.</returns>
        public string GetLongTimeFormat(int decimals) {
            string result = cultureInfo.DateTimeFormat.LongTimePattern;
            if(decimals > 0) {
                int pos = result.LastIndexOf('s');
                if(pos >= 0) {
                    ++pos;
                    StringBuilder format = new StringBuilder();
                    format.Append(result.Substring(0, pos));
                    format.Append(decimalSeparator);
                    format.Append(new string('f', decimals));
                    format.Append(result.Substring(pos));
                    result = format.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Culture information.
        /// </summary>
        private CultureInfo cultureInfo;
        /// <summary>
        /// Decimal separator (e.g. "<c>,</c>" for French or <c>.</c> for English).
        /// </summary>
        private string decimalSeparator;
        /// <summary>
        /// Time separator (e.g. "<c>h</c>" for French or <c>:</c> for English).
        /// </summary>
        private string timeSeparator;
    }
}
