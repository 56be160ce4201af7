/*
 * Names the value types a table cell can carry, plus Void.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public enum CellValueType {
        Float,
        Percentage,
        Currency,
        Date,
        Time,
        Boolean,
        String,
        Void
    }
}
