/*
 * Font slant values; None marks a missing or unrecognised fo:font-style.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles
{
    public enum FontStyleType {
        Normal,
        Italic,
        Oblique,
        None
    }
}
