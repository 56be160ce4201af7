using System.ComponentModel;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Text
{
    /// <summary>
    /// Run of text inside a paragraph (text:span).
    /// </summary>
    [DisplayName("span")]
    public class TextElementSpan : TextElement
    {
        public static XName ElementName { get; } = Document.ns_text + "span";

        public TextElementSpan() : this(new XElement(ElementName)) { }

        public TextElementSpan(XElement element) : base(element) { }
    }
}
