/*
 * Font weights as named or numbered members; None marks a missing or unrecognised fo:font-weight.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles
{
    public enum FontWeight {
        Normal,
        Bold,
        Weight100,
        Weight200,
        Weight300,
        Weight400,
        Weight500,
        Weight600,
        Weight700,
        Weight800,
        Weight900,
        None
    }
}
