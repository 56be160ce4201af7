/*
 * Wraps a text:p element as a paragraph. ElementNames also lists text:h, so headings can be read
 * as paragraphs, but a new Paragraph always creates text:p.
 */
using System.ComponentModel;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Text
{
    /// <summary>
    /// Paragraph (text:p); headings (text:h) are read as paragraphs too.
    /// </summary>
    [DisplayName("p")]
    public class Paragraph : TextElement
    {
        public static XName ElementParagraphName { get; } = Document.ns_text + "p";
        public static XName[] ElementNames { get; } = { ElementParagraphName, Document.ns_text + "h" };

        public Paragraph() : this(new XElement(ElementParagraphName)) { }

        public Paragraph(XElement element) : base(element) { }
    }
}
