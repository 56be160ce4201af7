/*
 * Wraps a style:table-column-properties element, exposing style:column-width as a Size.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class StyleTableColumnProperties : IContentElement {
        public StyleTableColumnProperties() {
            CurrentElement = new XElement(ElementName);
        }

        /// <summary>
        /// Wraps the existing element itself; Load is empty.
        /// </summary>
        public StyleTableColumnProperties(XElement element, IContentElement parent) {
            Parent = parent;
            CurrentElement = element;
            Load();
        }

        public static XName ElementName { get; } = Document.ns_style + "table-column-properties";

        public IContentElement Parent { get; }
        public XElement CurrentElement { get; }

        public void Load() {
        }

        public Size ColumnWidth {
            get {
                // Null when column-width is missing or empty; otherwise a Size built from the
                // attribute text. Setting null removes the attribute, unlike Frame.Width, which
                // ignores null.
                var data = CurrentElement.Attribute(Document.ns_style + "column-width")?.Value ?? "";
                if (!string.IsNullOrEmpty(data))
                    return new Size(data);
                return null;
            }
            set => CurrentElement.SetAttributeValue(Document.ns_style + "column-width", value?.ToString());
        }
    }
}
