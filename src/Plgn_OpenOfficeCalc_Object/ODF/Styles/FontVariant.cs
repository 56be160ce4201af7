/*
 * Font variant values: normal, small capitals, or None for no value.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles
{
    public enum FontVariant {
        Normal,
        SmallCaps,
        None
    }
}
