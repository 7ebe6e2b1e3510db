/*
 * Converts ClosedXML cell values into strings and numbers for the import. The required readers
 * throw with the sheet, column and row in the message, and the optional ones return null or 0 for
 * blank cells. Numbers come either from numeric cells or from text parsed in the invariant
 * culture.
 */
using System.Globalization;
using ClosedXML.Excel;

namespace Tornevex.Services.InitializationImport
{
    /// <summary>
    /// Reads the import workbook's cell values. A required value that is blank or not a number
    /// throws a message that names the sheet, the column and the row.
    /// </summary>
    internal static class CellParsing
    {
        public static string GetRequiredString(string sheetName, string columnName, XLCellValue value, int rowNumber)
        {
            var text = GetOptionalString(value);
            if (text == null)
                throw new Exception($"{sheetName}: العمود {columnName} مطلوب في الصف {rowNumber}.");
            return text;
        }

        /// <summary>
        /// Blank or whitespace gives null; anything else is its trimmed text.
        /// </summary>
        public static string? GetOptionalString(XLCellValue value)
        {
            if (value.IsBlank)
                return null;

            // Numeric cells use invariant formatting, so 12 gives "12" and 3.5 gives "3.5"
            // whatever the machine's culture.
            var text = value.IsNumber
                ? value.GetNumber().ToString(CultureInfo.InvariantCulture)
                : value.ToString().Trim();

            return string.IsNullOrWhiteSpace(text) ? null : text;
        }

        public static int GetRequiredInt(string sheetName, string columnName, XLCellValue value, int rowNumber)
        {
            double number = GetRequiredDouble(sheetName, columnName, value, rowNumber);
            // Accepts whole values only: 3.0 gives 3, while 3.5 or a value outside the int range
            // throws.
            if (number != Math.Floor(number) || number > int.MaxValue || number < int.MinValue)
                throw new Exception($"{sheetName}: العمود {columnName} يجب أن يكون عدداً صحيحاً في الصف {rowNumber}.");
            return (int)number;
        }

        public static double GetRequiredDouble(string sheetName, string columnName, XLCellValue value, int rowNumber)
        {
            // Only a truly blank cell gets the required message; whitespace-only text falls
            // through and fails as not a number.
            if (value.IsBlank)
                throw new Exception($"{sheetName}: العمود {columnName} مطلوب في الصف {rowNumber}.");

            if (!TryGetNumber(value, out var number))
                throw new Exception($"{sheetName}: العمود {columnName} يجب أن يكون رقماً في الصف {rowNumber}.");

            return number;
        }

        /// <summary>
        /// A blank cell gives 0.
        /// </summary>
        public static double GetOptionalDouble(XLCellValue value)
        {
            // Whitespace-only text also counts as blank and gives 0.
            if (value.IsBlank || (value.IsText && string.IsNullOrWhiteSpace(value.GetText())))
                return 0;

            // This message names the value but not the sheet or the row.
            if (!TryGetNumber(value, out var number))
                throw new Exception($"القيمة '{value}' ليست رقماً.");

            return number;
        }

        private static bool TryGetNumber(XLCellValue value, out double number)
        {
            if (value.IsNumber)
            {
                number = value.GetNumber();
                return true;
            }

            // NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
            // separator, so "1.5" parses and "1,000" fails.
            return double.TryParse(value.ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }
    }
}
