/*
 * ODF style families; Style.Family converts between these and attribute text.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles
{
    public enum StyleFamily {
        Chart,
        DrawingPage,
        Graphic,
        Paragraph,
        Presentation,
        Ruby,
        Table,
        TableCell,
        TableColumn,
        TableRow,
        Text,
    }
}
