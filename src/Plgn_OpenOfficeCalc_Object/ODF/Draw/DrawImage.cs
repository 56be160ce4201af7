/*
 * Wraps a draw:image element and exposes its link and media-type attributes as string properties.
 * Each property reads or writes the XML element directly, with no cached state.
 */
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Draw {
    /// <summary>
    /// Attribute getters return an empty string when the attribute is absent; setting null removes
    /// the attribute, as XElement.SetAttributeValue does.
    /// </summary>
    public class DrawImage : IContentElement {
        public DrawImage(XElement element) {
            CurrentElement = element;
        }

        public IContentElement Parent { get; private set; }
        public XElement CurrentElement { get; }

        /// <summary>
        /// Nothing to load: every property reads the element on each access.
        /// </summary>
        public void Load() {
        }

        public static XName ElementName = Document.ns_draw + "image";

        public string Href {
            get => CurrentElement.Attribute(Document.ns_xlink + "href")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_xlink + "href", value);
        }

        public string Show {
            get => CurrentElement.Attribute(Document.ns_xlink + "show")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_xlink + "show", value);
        }

        public string Type {
            get => CurrentElement.Attribute(Document.ns_xlink + "type")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_xlink + "type", value);
        }

        public string Actuate {
            get => CurrentElement.Attribute(Document.ns_xlink + "actuate")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_xlink + "actuate", value);
        }

        public string MimeType {
            // Unlike the link properties, the media type lives in the draw namespace, not xlink.
            get => CurrentElement.Attribute(Document.ns_draw + "mime-type")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_draw + "mime-type", value);
        }
    }
}
