/*
 * Generic font family classes, with None for no family given.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles
{
    public enum GenericFontFamily {
        Roman,
        Swiss,
        Modern,
        Decorative,
        Script,
        System,
        None
    }
}
