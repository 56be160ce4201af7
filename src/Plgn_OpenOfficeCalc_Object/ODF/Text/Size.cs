/*
 * Parses a length made of a number and one of the units cm, mm, pt or in. It writes the length
 * back in invariant form, with a decimal point and the same unit.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Plgn_OpenOfficeCalc_Object.ODF.Text
{
    /// <summary>
    /// A length such as "1.2cm", "10mm", "12pt" or "0.5in". A decimal comma is read too.
    /// </summary>
    public class Size
    {
        /// <summary>
        /// Accepts a sign, a bare fraction such as ".5" and a trailing point such as "3.". Spaces
        /// may surround the number and the unit. Units must be lower case.
        /// </summary>
        private static readonly Regex SizePattern = new Regex(@"^\s*([+-]?(?:\d+(?:[.,]\d*)?|[.,]\d+))\s*(cm|mm|pt|in)\s*$");

        private readonly decimal _value;
        private readonly Unit _unit;

        public Size(string size)
        {
            var match = SizePattern.Match(size ?? "");
            if (!match.Success)
                throw new FormatException($"Invalid size '{size}' (support examples 1.2cm, 10mm, 12pt, 0.5in)");
            // Commas become points before the invariant parse, so "2,5cm" is stored as 2.5 and
            // written as "2.5cm".
            _value = decimal.Parse(match.Groups[1].Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
            // "in" maps to Unit.inch by hand, and ToString maps it back. The other units parse by
            // their enum names.
            _unit = match.Groups[2].Value == "in" ? Unit.inch : (Unit)Enum.Parse(typeof(Unit), match.Groups[2].Value);
        }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture) + (_unit == Unit.inch ? "in" : _unit.ToString());
        }
    }
}
