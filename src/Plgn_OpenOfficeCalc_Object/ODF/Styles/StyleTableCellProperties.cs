/*
 * Wraps a style:table-cell-properties element and maps background colour, padding and borders to
 * its fo attributes. Every access reads or writes the XML, with no cached values.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    /// <summary>
    /// Styles of table cell.
    /// </summary>
    public class StyleTableCellProperties : IContentElement {
        /// <summary>
        /// Creates a detached element with no parent; Style's StyleTableCell setter attaches it by
        /// adding the element as a child.
        /// </summary>
        public StyleTableCellProperties() {
            CurrentElement = new XElement(ElementName);
        }

        /// <summary>
        /// Wraps an existing element in place; Load does nothing, so no attributes are read ahead.
        /// </summary>
        public StyleTableCellProperties(XElement element, IContentElement parent) {
            Parent = parent;
            CurrentElement = element;
            Load();
        }

        public static XName ElementName { get; } = Document.ns_style + "table-cell-properties";

        public IContentElement Parent { get; }
        public XElement CurrentElement { get; }

        public void Load() {
        }

        public string BackgroundColor {
            // Empty string when absent; the value is stored as given, with no check on the colour
            // format.
            get => CurrentElement.Attribute(Document.ns_fo + "background-color")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "background-color", value);
        }

        public Size Padding {
            get {
                // Null when fo:padding is missing or empty, else a Size built from its text;
                // setting null removes the attribute.
                var data = CurrentElement.Attribute(Document.ns_fo + "padding")?.Value ?? "";
                if (!string.IsNullOrEmpty(data))
                    return new Size(data);
                return null;
            }
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "padding", value?.ToString());
        }

        public string BorderLeft {
            get => CurrentElement.Attribute(Document.ns_fo + "border-left")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "border-left", value);
        }

        public string BorderRight {
            get => CurrentElement.Attribute(Document.ns_fo + "border-right")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "border-right", value);
        }

        public string BorderTop {
            get => CurrentElement.Attribute(Document.ns_fo + "border-top")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "border-top", value);
        }

        public string BorderBottom {
            get => CurrentElement.Attribute(Document.ns_fo + "border-bottom")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "border-bottom", value);
        }
        /// <summary>
        /// The shorthand border and the four side attributes are separate, so writing one leaves
        /// the others untouched.
        /// </summary>
        public string Border {
            get => CurrentElement.Attribute(Document.ns_fo + "border")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "border", value);
        }
    }
}
