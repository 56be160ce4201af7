/*
 * Wraps a style:table-row-properties element; the RowHeight setter keeps a fixed row height and
 * the optimal-height flag consistent.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class StyleTableRowProperties : IContentElement {
        public StyleTableRowProperties() {
            CurrentElement = new XElement(ElementName);
        }

        public StyleTableRowProperties(XElement element, IContentElement parent) {
            Parent = parent;
            CurrentElement = element;
            Load();
        }

        public static XName ElementName { get; } = Document.ns_style + "table-row-properties";

        public IContentElement Parent { get; }
        public XElement CurrentElement { get; }

        public void Load() {
        }

        public Size RowHeight {
            get {
                var data = CurrentElement.Attribute(Document.ns_style + "row-height")?.Value ?? "";
                if (!string.IsNullOrEmpty(data))
                    return new Size(data);
                return null;
            }
            set {
                // Writes row-height first, or removes it for null. A real height then sets
                // use-optimal-row-height to false, while null leaves the flag as it was.
                CurrentElement.SetAttributeValue(Document.ns_style + "row-height", value?.ToString());
                if (value != null)
                    UseOptimalRowHeight = false;
            }
        }

        public bool UseOptimalRowHeight {
            // True only for the exact text "true"; an absent attribute or any other text reads as
            // false. The setter writes "true" or "false".
            get => (CurrentElement.Attribute(Document.ns_style + "use-optimal-row-height")?.Value ?? "") == "true";
            set =>
                CurrentElement.SetAttributeValue(Document.ns_style + "use-optimal-row-height", value.ToString().ToLower());
        }
    }
}
