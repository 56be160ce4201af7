/*
 * Wraps a style:paragraph-properties element, exposing its fo:text-align attribute as a
 * TextAlignment.
 */
using System;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class StyleParagraphProperties : IContentElement {
        public StyleParagraphProperties() {
            CurrentElement = new XElement(ElementName);
        }

        public StyleParagraphProperties(XElement element, IContentElement parent) {
            Parent = parent;
            CurrentElement = element;
            Load();
        }

        public static XName ElementName { get; } = Document.ns_style + "paragraph-properties";

        public IContentElement Parent { get; }
        public XElement CurrentElement { get; }

        public void Load() {
        }

        public TextAlignment TextAlignment {
            // Parses case-insensitively. A missing attribute passes null, which TryParse rejects,
            // so None comes back, as it does for unknown text.
            get {
                if (!Enum.TryParse(CurrentElement.Attribute(Document.ns_fo + "text-align")?.Value, true,
                    out TextAlignment res))
                    return TextAlignment.None;
                return res;
            }
            // Writes the lower-cased member name, so Center becomes "center" and None is written
            // as "none".
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "text-align", value.ToString().ToLower());
        }
    }
}
