using System;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Text
{
    /// <summary>
    /// Settings of a new comment, read from JSON such as {"width":"4cm","height":"2cm","display":true}.
    /// </summary>
    public class AnnotionSettings
    {
        public string Width { get; set; }
        public string Height { get; set; }
        /// <summary>
        /// Whether the comment is always shown.
        /// </summary>
        public bool? Display { get; set; }
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Writes only the settings that were given.
        /// </summary>
        public void FillAnnotation(Annotation annotation)
        {
            XElement element = annotation.CurrentElement;
            if (!string.IsNullOrEmpty(Width))
                element.SetAttributeValue(Document.ns_svg + "width", new Size(Width).ToString());
            if (!string.IsNullOrEmpty(Height))
                element.SetAttributeValue(Document.ns_svg + "height", new Size(Height).ToString());
            if (Display.HasValue)
                element.SetAttributeValue(Document.ns_office + "display", Display.Value ? "true" : "false");
            if (CreationDate.HasValue)
                annotation.CreationDate = CreationDate;
        }
    }
}
