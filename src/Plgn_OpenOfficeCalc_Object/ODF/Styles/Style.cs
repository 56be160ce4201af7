/*
 * Wraps a style:style element whose name, parent style and family are attributes. Each kind of
 * formatting properties is a child element, reached through a typed wrapper. Getters look up the
 * child on each read, so a properties element already in the XML is found even if no setter ran;
 * setters store the wrapper and append its element. The style editors in this namespace read a
 * properties wrapper and edit it in place, or create and assign one when the getter gives null.
 */
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class Style : IContentElement {
        /// <summary>
        /// Holds the last wrapper seen or assigned for each properties kind; it is used only when
        /// the matching child element is missing.
        /// </summary>
        private StyleTableCellProperties _styleTableCell;
        private StyleTextProperties _styleText;
        private StyleTableProperties _styleTable;
        private StyleTableColumnProperties _styleTableColumn;
        private StyleTableRowProperties _styleRow;
        private StyleParagraphProperties _styleParagraph;

        /// <summary>
        /// Creates an empty, parentless style:style element that is not yet in any document.
        /// </summary>
        public Style() {
            CurrentElement = new XElement(ElementName);
        }

        /// <summary>
        /// Wraps the given element itself, so edits change that XML.
        /// </summary>
        public Style(XElement element, IContentElement parent) {
            Parent = parent;
            CurrentElement = element;
            Load();
        }

        public IContentElement Parent { get; }
        public XElement CurrentElement { get; }

        public void Load() {
        }

        public static XName ElementName { get; } = Document.ns_style + "style";

        public string Name {
            get => CurrentElement.Attribute(Document.ns_style + "name")?.Value ?? "";
            // Setting null removes style:name, as XElement.SetAttributeValue does.
            set => CurrentElement.SetAttributeValue(Document.ns_style + "name", value);
        }

        public string ParentStyleName {
            get => CurrentElement.Attribute(Document.ns_style + "parent-style-name")?.Value ?? "";
            // Null or empty is ignored, so an existing parent style name cannot be cleared here.
            set {
                if (!string.IsNullOrEmpty(value))
                    CurrentElement.SetAttributeValue(Document.ns_style + "parent-style-name", value);
            }
        }

        public StyleFamily? Family {
            // Null when style:family is absent; otherwise the text is converted to a StyleFamily
            // by OdfStringToEnum.
            get => CurrentElement.Attribute(Document.ns_style + "family")?.Value.OdfStringToEnum<StyleFamily>();
            // A null value removes the attribute; a real value is written in ODF text form by
            // EnumToOdfString.
            set {
                if (value.HasValue)
                    CurrentElement.SetAttributeValue(Document.ns_style + "family",
                        value.Value.EnumToOdfString());
                else
                    CurrentElement.Attribute(Document.ns_style + "family")?.Remove();
            }
        }

        public StyleTableCellProperties StyleTableCell {
            // Builds a fresh wrapper around the existing table-cell-properties child on every
            // read, so two reads give distinct objects over one element. With no child, it returns
            // the cached wrapper or null.
            get {
                var styleTableCellElement = CurrentElement.Element(StyleTableCellProperties.ElementName);
                if (styleTableCellElement != null)
                    _styleTableCell = new StyleTableCellProperties(styleTableCellElement, this);
                return _styleTableCell;
            }
            // Appends the value's element as a new child. The style editors call this only after
            // the getter returned null, which keeps one child per kind. Assigning null changes
            // only the cached field.
            set {
                _styleTableCell = value;
                if (value != null)
                    CurrentElement.Add(value.CurrentElement);
            }
        }

        public StyleTextProperties StyleText {
            // Same lookup as StyleTableCell, for text-properties.
            get {
                var styleTextElement = CurrentElement.Element(StyleTextProperties.ElementName);
                if (styleTextElement != null)
                    _styleText = new StyleTextProperties(styleTextElement, this);
                return _styleText;
            }
            set {
                _styleText = value;
                if (value != null)
                    CurrentElement.Add(value.CurrentElement);
            }
        }

        public StyleTableProperties StyleTable {
            get {
                var styleTableElement = CurrentElement.Element(StyleTableProperties.ElementName);
                if (styleTableElement != null)
                    _styleTable = new StyleTableProperties(styleTableElement, this);
                return _styleTable;
            }
            set {
                _styleTable = value;
                if (value != null)
                    CurrentElement.Add(value.CurrentElement);
            }
        }

        public StyleTableColumnProperties StyleTableColumn {
            get {
                var styleTableColumnElement = CurrentElement.Element(StyleTableColumnProperties.ElementName);
                if (styleTableColumnElement != null)
                    _styleTableColumn = new StyleTableColumnProperties(styleTableColumnElement, this);
                return _styleTableColumn;
            }
            set {
                _styleTableColumn = value;
                if (value != null)
                    CurrentElement.Add(value.CurrentElement);
            }
        }

        public StyleTableRowProperties StyleRow {
            get {
                var styleTableRowElement = CurrentElement.Element(StyleTableRowProperties.ElementName);
                if (styleTableRowElement != null)
                    _styleRow = new StyleTableRowProperties(styleTableRowElement, this);
                return _styleRow;
            }
            set {
                _styleRow = value;
                if (value != null)
                    CurrentElement.Add(value.CurrentElement);
            }
        }

        public StyleParagraphProperties StyleParagraph {
            get {
                var styleParagraphElement = CurrentElement.Element(StyleParagraphProperties.ElementName);
                if (styleParagraphElement != null)
                    _styleParagraph = new StyleParagraphProperties(styleParagraphElement, this);
                return _styleParagraph;
            }
            set {
                _styleParagraph = value;
                if (value != null)
                    CurrentElement.Add(value.CurrentElement);
            }
        }
    }
}
