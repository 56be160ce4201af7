/*
 * Wraps a style:table-properties element, exposing the table width as a Size and the alignment as
 * raw text.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class StyleTableProperties : IContentElement {
        public StyleTableProperties() {
            CurrentElement = new XElement(ElementName);
        }

        /// <summary>
        /// Wraps an existing element in place, with no attributes read ahead.
        /// </summary>
        public StyleTableProperties(XElement element, IContentElement parent) {
            Parent = parent;
            CurrentElement = element;
            Load();
        }

        public static XName ElementName { get; } = Document.ns_style + "table-properties";

        public IContentElement Parent { get; }
        public XElement CurrentElement { get; }

        public void Load() {
        }

        public Size Width {
            get {
                // Null for a missing or empty style:width, otherwise a Size built from the text;
                // assigning null removes the attribute.
                var data = CurrentElement.Attribute(Document.ns_style + "width")?.Value ?? "";
                if (!string.IsNullOrEmpty(data))
                    return new Size(data);
                return null;
            }
            set => CurrentElement.SetAttributeValue(Document.ns_style + "width", value?.ToString());
        }

        public string Align {
            // Empty string when style:align is absent; any text is written as given, and null
            // removes the attribute.
            get => CurrentElement.Attribute(Document.ns_style + "align")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_style + "align", value);
        }
    }
}
