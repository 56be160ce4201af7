/*
 * Visibility states such as visible, collapse and filter, with None for no value.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public enum Visibility {
        Visible,
        Collapse,
        Filter,
        None
    }
}
