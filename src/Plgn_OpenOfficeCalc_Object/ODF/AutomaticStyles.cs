/*
 * Wraps an automatic-styles XML element and keeps a Style list built from its child style
 * elements, rebuilding that list whenever styles are added.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Styles;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public class AutomaticStyles : IContentElement
    {
        public static XName ElementName { get; } = Document.ns_office + "automatic-styles";

        public List<Style> Styles { get; private set; } = new List<Style>();

        public AutomaticStyles(XElement element)
        {
            CurrentElement = element;
            Load();
        }

        public IContentElement Parent { get; }

        public XElement CurrentElement { get; }

        public void Load()
        {
            // The list is replaced, not appended to, so Style objects obtained before a reload are
            // not the ones held in Styles.
            this.Styles = CurrentElement.Elements(Style.ElementName).Select(e => new Style(e, this)).ToList();
        }

        public void AddStyle(params Style[] styles)
        {
            foreach (var style in styles)
            {
                CurrentElement.Add(style.CurrentElement);
            }

            // Reloading makes the indexer and CopyStyle see the appended styles.
            Load();
        }

        public Style CopyStyle(string name, StyleFamily family, string parentStyleName)
        {
            var baseStyle = this[name];

            if (baseStyle != null)
            {
                // The XElement copy constructor makes a deep copy with no parent, so edits to the
                // copy leave the named style's XML unchanged.
                return new Style(new XElement(baseStyle.CurrentElement), this);
            }

            var style = new Style()
            {
                Name = name,
                Family = family,
                ParentStyleName = parentStyleName
            };

            return style;
        }

        /// <summary>
        /// Returns the first style with a matching Name, or null when none matches; CopyStyle
        /// depends on that null.
        /// </summary>
        public Style this[string styleName] => Styles.FirstOrDefault(s => s.Name == styleName);

    }
}
