/*
 * Parses numbers and dates that may be written with a period decimal point or in en-US date order,
 * whatever the thread's culture. Failed parses fall back to 0 or DateTime.MinValue.
 */
using System;
using System.Globalization;
using System.Threading;

namespace NavLib.Formatting
{
    public static class StringHelper
    {
        private static CultureInfo _currentCulture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Read once, when the class is first used, so a later change to the thread's culture is
        /// not picked up here.
        /// </summary>
        private static Char _numberDecimalSeparator = _currentCulture.NumberFormat.NumberDecimalSeparator[0];

        private static readonly CultureInfo _usCulture = new CultureInfo("en-US");

        public static double LocalizedStringToDouble(string value)
        {
            double ret = 0;
            // Swapping '.' for the local separator lets "12.5" parse as 12.5 under a comma
            // culture. An unparseable string returns 0.
            double.TryParse(value.Replace('.', _numberDecimalSeparator), out ret);
            return ret;
        }

        public static DateTime LocalizedStringToDate(string value)
        {
            DateTime ret = DateTime.MinValue;
            DateTime.TryParse(value, out ret);
            // Retries as en-US when the first parse failed or gave no kind, and keeps the first
            // result when the retry fails.
            DateTime us;
            if ((ret.Kind == DateTimeKind.Unspecified || ret == DateTime.MinValue) && DateTime.TryParse(value, _usCulture, DateTimeStyles.None, out us))
            {
                ret = us;
            }
            return ret;
        }
    }
}
