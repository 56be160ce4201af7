/*
 * Element with a settable style name and its owning Document.
 */
namespace Plgn_OpenOfficeCalc_Object.ODF.Styles
{
    public interface IStyledElement {
        string Style { get; set; }
        Document Document { get; }
    }
}
