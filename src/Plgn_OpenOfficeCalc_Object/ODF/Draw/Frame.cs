/*
 * Wraps a draw:frame element, reading and writing its name, style, anchor, size and stacking order
 * straight from the element's attributes. Sizes go through Size objects built from, and written
 * back as, attribute text, and the z-index is parsed as an integer. A static helper builds a
 * separate graphic-family style element that callers can give a frame; it is not inserted into any
 * document here.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Draw {
    public class Frame : IContentElement {
        public Frame(XElement element) {
            CurrentElement = element;
        }

        public IContentElement Parent { get; private set; }
        public XElement CurrentElement { get; }

        public void Load() {
        }

        public static XName ElementName = Document.ns_draw + "frame";

        public string StyleName {
            get => CurrentElement.Attribute(Document.ns_draw + "style-name")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_draw + "style-name", value);
        }

        public string Name {
            get => CurrentElement.Attribute(Document.ns_draw + "name")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_draw + "name", value);
        }

        /// <summary>
        /// The anchor type sits in the text namespace, while the other naming attributes are in
        /// draw.
        /// </summary>
        public string AnchorType {
            get => CurrentElement.Attribute(Document.ns_text + "anchor-type")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_text + "anchor-type", value);
        }

        public Size Width {
            // Returns null when svg:width is missing or empty; otherwise builds a Size from the
            // raw attribute text.
            get {
                var data = CurrentElement.Attribute(Document.ns_svg + "width")?.Value ?? "";
                if (!string.IsNullOrEmpty(data))
                    return new Size(data);
                return null;
            }
            // A null value is ignored, so this setter cannot remove an existing width.
            set {
                if (value != null)
                    CurrentElement.SetAttributeValue(Document.ns_svg + "width", value.ToString());
            }
        }

        public Size Height {
            // Same rule as Width: null for a missing or empty svg:height.
            get {
                var data = CurrentElement.Attribute(Document.ns_svg + "height")?.Value ?? "";
                if (!string.IsNullOrEmpty(data))
                    return new Size(data);
                return null;
            }
            set {
                if (value != null)
                    CurrentElement.SetAttributeValue(Document.ns_svg + "height", value.ToString());
            }
        }

        public int ZIndex {
            // Falls back to 0 when draw:z-index is absent or not an integer: "3" gives 3, "top"
            // gives 0.
            get {
                if (!int.TryParse(CurrentElement.Attribute(Document.ns_draw + "z-index")?.Value ?? "", out int res))
                    return 0;
                return res;
            }
            set => CurrentElement.SetAttributeValue(Document.ns_draw + "z-index", value.ToString());
        }

        /// <summary>
        /// Builds a new style:style element named styleName in the graphic family. Its
        /// graphic-properties anchor to the paragraph at 0cm offsets with no wrapping and use top
        /// vertical and centred horizontal placement relative to the paragraph. It also sets no
        /// mirroring, a zero clip rectangle and neutral image settings: 0% luminance, contrast and
        /// colour shifts, 100% gamma and opacity, no inversion and standard colour mode.
        /// </summary>
        public static XElement GetDefaultStyle(string styleName) {
            return new XElement(Document.ns_style + "style",
                new XAttribute(Document.ns_style + "name", styleName),
                new XAttribute(Document.ns_style + "family", "graphic"),
                new XElement(Document.ns_style + "graphic-properties",
                    new XAttribute(Document.ns_text + "anchor-type", "paragraph"),
                    new XAttribute(Document.ns_svg + "x", "0cm"),
                    new XAttribute(Document.ns_svg + "y", "0cm"),
                    new XAttribute(Document.ns_style + "wrap", "none"),
                    new XAttribute(Document.ns_style + "vertical-pos", "top"),
                    new XAttribute(Document.ns_style + "vertical-rel", "paragraph"),
                    new XAttribute(Document.ns_style + "horizontal-pos", "center"),
                    new XAttribute(Document.ns_style + "horizontal-rel", "paragraph"),
                    new XAttribute(Document.ns_style + "mirror", "none"),
                    new XAttribute(Document.ns_fo + "clip", "rect(0cm, 0cm, 0cm, 0cm)"),
                    new XAttribute(Document.ns_draw + "luminance", "0%"),
                    new XAttribute(Document.ns_draw + "contrast", "0%"),
                    new XAttribute(Document.ns_draw + "red", "0%"),
                    new XAttribute(Document.ns_draw + "green", "0%"),
                    new XAttribute(Document.ns_draw + "blue", "0%"),
                    new XAttribute(Document.ns_draw + "gamma", "100%"),
                    new XAttribute(Document.ns_draw + "color-inversion", "false"),
                    new XAttribute(Document.ns_draw + "image-opacity", "100%"),
                    new XAttribute(Document.ns_draw + "color-mode", "standard")
                )
            );
        }
    }
}
