/*
 * Reports whether text would parse, so callers can then call int.Parse or decimal.Parse safely.
 * ValidateDecimal uses NumberStyles.Number in the current culture, the rules decimal.Parse
 * applies. ValidateString rejects only null or empty text.
 */
using System.Globalization;

namespace MINOLIA.PrideRa.Utilities
{
    /// <summary>
    /// Checks typed text before it is parsed.
    /// </summary>
    public static class ValidationUtility
    {
        public static bool ValidateInt(string value)
        {
            int result;
            return int.TryParse(value, out result);
        }

        public static bool ValidateDecimal(string value)
        {
            decimal result;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out result);
        }

        public static bool ValidateString(string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }
}
