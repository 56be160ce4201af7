/*
 * Wraps a style:text-properties element: colour and font names as raw strings, pitch, weight and
 * style as enums, and font size as a Size. Enum properties parse case-insensitively, write
 * lower-cased member names, and return None when the attribute is missing or unrecognised.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class StyleTextProperties : IContentElement {
        public StyleTextProperties() {
            CurrentElement = new XElement(ElementName);
        }

        /// <summary>
        /// Wraps an existing element in place; nothing is read ahead, since Load is empty.
        /// </summary>
        public StyleTextProperties(XElement element, IContentElement parent) {
            Parent = parent;
            CurrentElement = element;
            Load();
        }

        public static XName ElementName { get; } = Document.ns_style + "text-properties";

        public IContentElement Parent { get; }
        public XElement CurrentElement { get; }

        public void Load() {
        }

        /// <summary>
        /// Empty string when fo:color is absent; setting null removes the attribute.
        /// </summary>
        public string Color {
            get => CurrentElement.Attribute(Document.ns_fo + "color")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "color", value);
        }

        public string FontFamily {
            get => CurrentElement.Attribute(Document.ns_fo + "font-family")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "font-family", value);
        }

        public FontPitch FontPitch {
            get {
                // A missing attribute becomes "", which fails TryParse and yields None; "FIXED"
                // and "fixed" both give Fixed.
                if (!Enum.TryParse(CurrentElement.Attribute(Document.ns_style + "font-pitch")?.Value ?? "", true,
                    out FontPitch res))
                    return FontPitch.None;
                return res;
            }
            set => CurrentElement.SetAttributeValue(Document.ns_style + "font-pitch", value.ToString().ToLower());
        }

        public FontWeight FontWeight {
            get {
                if (!Enum.TryParse(CurrentElement.Attribute(Document.ns_fo + "font-weight")?.Value ?? "", true,
                    out FontWeight res))
                    return FontWeight.None;
                return res;
            }
            // Member names are written lower-cased, so Weight700 is stored as "weight700" and Bold
            // as "bold".
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "font-weight", value.ToString().ToLower());
        }

        public FontStyleType FontStyle {
            get {
                if (!Enum.TryParse(CurrentElement.Attribute(Document.ns_fo + "font-style")?.Value ?? "", true,
                    out FontStyleType res))
                    return FontStyleType.None;
                return res;
            }
            set => CurrentElement.SetAttributeValue(Document.ns_fo + "font-style", value.ToString().ToLower());
        }

        /// <summary>
        /// style:font-name is a separate attribute from fo:font-family; each is read and written on
        /// its own.
        /// </summary>
        public string FontName {
            get => CurrentElement.Attribute(Document.ns_style + "font-name")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_style + "font-name", value);
        }

        public Size FontSize {
            get {
                // Null for a missing or empty fo:font-size, else a Size built from the text.
                var data = CurrentElement.Attribute(Document.ns_fo + "font-size")?.Value ?? "";
                if (!string.IsNullOrEmpty(data))
                    return new Size(data);
                return null;
            }

            set {
                // Null is ignored, so the font size cannot be removed through this setter.
                if (value != null)
                    CurrentElement.SetAttributeValue(Document.ns_fo + "font-size", value.ToString());
            }
        }
    }
}
