/*
 * Helpers for ODF data: filtering elements by name, turning spreadsheet column letters into
 * numbers, and converting between PascalCase enum names and hyphenated ODF attribute values.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;
using Plgn_OpenOfficeCalc_Object;
using System.Text.RegularExpressions;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public static class OdfExtensions
    {
        public static List<XElement> GetRawElements(this IEnumerable<XElement> elements, params XName[] xnames)
        {
            // When no names are given, every element passes.
            return elements.Where(element => xnames.Length == 0 || xnames.Any(xname => element.Name == xname)).ToList();
        }

        /// <summary>
        /// Преобразует название колонки в номер
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static int ColumnNameToNumber(this string columnName)
        {
            if (String.IsNullOrEmpty(columnName)) throw new ArgumentNullException("columnName");

            columnName = columnName.ToUpperInvariant();

            int sum = 0;

            // Reads the letters as base 26 with A as 1. "AB" gives 1*26 + 2 = 28, and "z" gives 26
            // after upper-casing.
            for (int i = 0; i < columnName.Length; i++)
            {
                sum *= 26;
                sum += (columnName[i] - 'A' + 1);
            }

            return sum;
        }

        public static string EnumToOdfString<T>(this T value) where T : struct
        {
            // Splits before every capital letter except the first, so SemiBold becomes
            // "semi-bold".
            return string.Join("-",
                Regex.Split(
                    value.ToString(),
                    @"(?<!^)(?=[A-Z])"
                )
                .Select(s => s.ToLower())
                .ToArray());
        }

        public static T OdfStringToEnum<T>(this string str) where T : struct
        {
            T result;
            // Reverses EnumToOdfString: "semi-bold" becomes "SemiBold" before a case-sensitive
            // parse. A string that matches no member leaves result at default(T).
            Enum.TryParse(string.Join("", str.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => FirstLetterToUpperCase(s))
                .ToArray()), out result);

            return result;
        }

        public static string FirstLetterToUpperCase(this string s)
        {
            char[] value = s.ToCharArray();
            // Requires a non-empty string. The split above removes empty pieces, so every piece it
            // passes has a first character.
            value[0] = char.ToUpper(value[0]);
            return new string(value);
        }
    }
}
