/*
 * Paragraph alignments for fo:text-align; None marks a missing or unrecognised value.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public enum TextAlignment {
        Start,
        End,
        Left,
        Right,
        Center,
        Justify,
        None
    }
}
