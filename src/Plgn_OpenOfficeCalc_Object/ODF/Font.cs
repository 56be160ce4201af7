/*
 * Describes one font face and converts between it and the style:font-face entries under
 * office:font-face-decls. GetFontFaceDecls reads every face under a given element into Font
 * objects, substituting defaults for missing or unparseable attributes; Document.Load uses it to
 * fill FontFaceDecls. AddFont goes the other way: it creates the container or the named face in a
 * document's CurrentElement when absent, otherwise it updates the existing face with that name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Plgn_OpenOfficeCalc_Object.ODF.Styles;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public class Font
    {
        public static XName ElementName
        {
            get => Document.ns_office + "font-face-decls";
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Family
        /// </summary>
        public string Family { get; set; } = string.Empty;

        /// <summary>
        /// Generic family
        /// </summary>
        public GenericFontFamily GenericFontFamily { get; set; }

        /// <summary>
        /// Pitch
        /// </summary>
        public FontPitch Pitch { get; set; }

        /// <summary>
        /// Style
        /// </summary>
        public FontStyleType Style { get; set; }

        /// <summary>
        /// Variant
        /// </summary>
        public FontVariant Variant { get; set; }

        /// <summary>
        /// Weight
        /// </summary>
        public FontWeight Weight { get; set; }

        /// <summary>
        /// Stretch
        /// </summary>
        public FontStretch Stretch { get; set; }

        /// <summary>
        /// Размер
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// Adornments
        /// </summary>
        public string Adornments { get; set; } = string.Empty;

        /// <summary>
        /// CharacterSet
        /// </summary>
        public string CharacterSet { get; set; } = string.Empty;

        public static List<Font> GetFontFaceDecls(XElement element)
        {
            var fonts = new List<Font>();

            // Without a font-face-decls child the method returns an empty list rather than null.
            var fontDecls = element.Element(ElementName);
            if (fontDecls != null)
            {
                // Generic family and pitch are read from the style namespace and the other font
                // attributes from the svg namespace. Enum values parse case-insensitively by
                // member name. A missing or unknown value falls back to Roman, Variable or Normal,
                // and Size falls back to 0.
                fonts = fontDecls.Elements(Document.ns_style + "font-face").Select(e => new Font
                {
                    Name = e.Attribute(Document.ns_style + "name")?.Value ?? "",
                    Adornments = e.Attribute(Document.ns_style + "font-adornments")?.Value ?? "",
                    GenericFontFamily = Enum.TryParse(e.Attribute(Document.ns_style + "font-family-generic")?.Value, true, out GenericFontFamily genericFamily) ? genericFamily : Styles.GenericFontFamily.Roman,
                    Pitch = Enum.TryParse(e.Attribute(Document.ns_style + "font-pitch")?.Value, true, out FontPitch pitch) ? pitch : FontPitch.Variable,
                    Family = e.Attribute(Document.ns_svg + "font-family")?.Value ?? "",
                    Size = int.TryParse(e.Attribute(Document.ns_svg + "font-size")?.Value, out int size) ? size : 0,
                    Stretch = Enum.TryParse(e.Attribute(Document.ns_svg + "font-stretch")?.Value, true, out FontStretch stretch) ? stretch : FontStretch.Normal,
                    Style = Enum.TryParse(e.Attribute(Document.ns_svg + "font-style")?.Value, true, out FontStyleType style) ? style : FontStyleType.Normal,
                    Variant = Enum.TryParse(e.Attribute(Document.ns_svg + "font-variant")?.Value, true, out FontVariant variant) ? variant : FontVariant.Normal,
                    Weight = Enum.TryParse(e.Attribute(Document.ns_svg + "font-weight")?.Value, true, out FontWeight weight) ? weight : FontWeight.Normal
                }).ToList();
            }

            return fonts;
        }

        /// <summary>
        /// Добавляет в документ информацию о шрифте
        /// </summary>
        public static void AddFont(Document doc, Font font)
        {
            var fontFaceDecls = doc.CurrentElement.Element(ElementName);
            if (fontFaceDecls == null)
            {
                // The container is created on demand so that a document without font declarations
                // can still receive a face.
                fontFaceDecls = new XElement(ElementName);
                doc.CurrentElement.Add(fontFaceDecls);
            }

            // Faces are matched by name. When several faces share the name, only the first one is
            // updated.
            var fontFace = fontFaceDecls.Elements(Document.ns_style + "font-face").FirstOrDefault(e => e.Attribute(Document.ns_style + "name")?.Value == font.Name);
            if (fontFace == null)
            {
                fontFace = new XElement(Document.ns_style + "font-face",
                    new XAttribute(Document.ns_style + "name", font.Name));
                fontFaceDecls.Add(fontFace);
            }

            // Only family, pitch, weight and style are written, as lower-case enum names. The
            // Font's size, stretch, variant, generic family, adornments and character set are not
            // stored, and other attributes already on the face stay unchanged.
            fontFace.SetAttributeValue(Document.ns_svg + "font-family", font.Family);
            fontFace.SetAttributeValue(Document.ns_style + "font-pitch", font.Pitch.ToString().ToLower());
            fontFace.SetAttributeValue(Document.ns_svg + "font-weight", font.Weight.ToString().ToLower());
            fontFace.SetAttributeValue(Document.ns_svg + "font-style", font.Style.ToString().ToLower());
        }
    }
}
