using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Text
{
    /// <summary>
    /// Comment (office:annotation): author and date first, then its paragraphs.
    /// </summary>
    [DisplayName("office:annotation")]
    public class Annotation : TextElement
    {
        public static XName ElementName { get; } = Document.ns_office + "annotation";

        public Annotation() : this(new XElement(ElementName)) { }

        public Annotation(XElement element) : base(element) { }

        public string Creator
        {
            get => CurrentElement.Element(Document.ns_dc + "creator")?.Value ?? "";
            set => CurrentElement.SetElementValue(Document.ns_dc + "creator", value);
        }

        /// <summary>
        /// Kept in dc:date as an xsd dateTime, such as 2024-01-15T10:30:00.
        /// </summary>
        public DateTime? CreationDate
        {
            get => DateTime.TryParse(CurrentElement.Element(Document.ns_dc + "date")?.Value, out DateTime result) ? result : (DateTime?)null;
            set => CurrentElement.SetElementValue(Document.ns_dc + "date", value?.ToString("s"));
        }
    }
}
