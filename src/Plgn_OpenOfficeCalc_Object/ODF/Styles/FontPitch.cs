/*
 * Font pitch values; None stands for a missing or unrecognised attribute.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public enum FontPitch {
        Fixed,
        Variable,
        None
    }
}
