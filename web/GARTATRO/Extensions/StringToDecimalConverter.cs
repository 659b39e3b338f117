/*
 * Turns user-entered price text into a non-negative decimal for a culture's currency format. It
 * accepts either that culture's own separators or the two separators swapped. Anything that does
 * not convert back to the same digits raises a CustomException meant for the user.
 */
using System;
using System.Globalization;
using GARTATRO.Exceptions;

namespace GARTATRO.Extensions
{
    public class StringToDecimalConverter
    {
        public decimal ConvertPositivePrice(string rawPrice)
        {
            return ConvertPositivePrice(rawPrice, CultureInfo.CurrentCulture);
        }

        public decimal ConvertPositivePrice(string rawPrice, CultureInfo culture)
        {
            // rawPrice must not be null; a leading minus sign is rejected before any parsing.
            if (rawPrice.StartsWith("-"))
                throw new CustomException("A license price can't be negative");

            string decimalSeperator = culture.NumberFormat.CurrencyDecimalSeparator;
            string thousandSeperator = culture.NumberFormat.CurrencyGroupSeparator;
            CustomException ex = new CustomException(string.Format(
                "A license price can only contain numbers and the decimal ({0}) and thousand ({1}) seperators for the configured currency {2}!",
                decimalSeperator, thousandSeperator, culture.NumberFormat.CurrencySymbol));

            string parseString = rawPrice.Trim().Replace(" ", string.Empty);
            if (thousandSeperator == "’")
            {
                parseString = System.Text.RegularExpressions.Regex.Replace(parseString, @"[‘`']", "’"); // takes care of general use single opening/closing quotes: replaces them with the Swiss thousand seperator
            }
            decimal parsedValue;
            // The TryParse result is not trusted on its own: a failed parse leaves 0, and Currency
            // style accepts group separators in odd places. The value is therefore checked by
            // turning it back into text.
            decimal.TryParse(parseString, NumberStyles.Currency, culture, out parsedValue);
            // The comparison text is the input without group separators or leading zeros. For
            // example, en-US 1,234.50 becomes 1234.50, which matches the parsed 1234.50 because
            // decimal keeps its trailing zero.
            string textByCulture = parseString.Replace(thousandSeperator, string.Empty);
            string parsedValueString = textByCulture.TrimStart(new char[] { '0' });
            if (!System.Text.RegularExpressions.Regex.IsMatch(parsedValueString, @"^\d"))
            {
                parsedValueString = "0" + parsedValueString; // hack for decimal number like .123
            }
            if (parsedValue.ToString(culture) == parsedValueString)
            {
                return parsedValue;
            }
            else
            {
                // Swaps the decimal and group separators through a placeholder, so en-US input
                // 1.234,50 becomes 1,234.50 and is accepted as 1234.50.
                parseString = parseString.Replace(decimalSeperator, "a").Replace(thousandSeperator, decimalSeperator).Replace("a", thousandSeperator);
                decimal.TryParse(parseString, NumberStyles.Currency, culture, out parsedValue);
                textByCulture = parseString.Replace(thousandSeperator, string.Empty);
                parsedValueString = textByCulture.TrimStart(new char[] { '0' });
                if (!System.Text.RegularExpressions.Regex.IsMatch(parsedValueString, @"^\d"))
                {
                    parsedValueString = "0" + parsedValueString; // hack for decimal number like .123
                }
                if (parsedValue.ToString(culture) == parsedValueString)
                {
                    return parsedValue;
                }
                // Reached when neither reading round-trips, for example when the text contains a
                // currency symbol or letters.
                throw ex;
            }
        }
    }
}
