/*
 * Font stretch widths from ultra-condensed to ultra-expanded, with None for no value.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles
{
    public enum FontStretch {
        Normal,
        UltraCondensed,
        ExtraCondensed,
        Condensed,
        SemiCondensed,
        SemiExpanded,
        Expanded,
        ExtraExpanded,
        UltraExpanded,
        None
    }
}
