/*
 * Length units for sizes: centimetres, millimetres, inches and points.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Text {
    public enum Unit {
        cm,
        mm,
        inch,
        pt
    }
}
