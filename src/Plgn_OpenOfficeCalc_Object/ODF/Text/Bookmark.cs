using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Text
{
    /// <summary>
    /// Start mark of a bookmark (text:bookmark-start).
    /// </summary>
    public static class BookmarkStart
    {
        public static XName ElementName { get; } = Document.ns_text + "bookmark-start";
    }

    /// <summary>
    /// End mark of a bookmark (text:bookmark-end).
    /// </summary>
    public static class BookmarkEnd
    {
        public static XName ElementName { get; } = Document.ns_text + "bookmark-end";
    }
}
