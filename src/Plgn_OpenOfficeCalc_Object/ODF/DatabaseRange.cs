/*
 * Wraps one table:database-range element, either read from existing XML or created empty by the
 * parameterless constructor. Its name, target range address and update flags are properties that
 * read and write the element's attributes directly.
 */
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public class DatabaseRange : IContentElement
    {
        /// <summary>
        /// ElementParentName is the table:database-ranges container under which database-range
        /// elements sit.
        /// </summary>
        public static XName ElementName = Document.ns_table + "database-range";
        public static XName ElementParentName = Document.ns_table + "database-ranges";

        public DatabaseRange(XElement element)
        {
            CurrentElement = element;
        }

        public DatabaseRange()
            :this(new XElement(ElementName))
        {
            
        }

        #region RawProperties
        public string Name
        {
            // The string properties read a missing attribute as an empty string.
            get => CurrentElement.Attribute(Document.ns_table + "name")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_table + "name", value);
        }

        public string TargetRangeAddress
        {
            get => CurrentElement.Attribute(Document.ns_table + "target-range-address")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_table + "target-range-address", value);
        }

        public bool OnUpdateKeepStyles
        {
            // bool.TryParse accepts "true" or "false" in any case. A missing attribute or any
            // other value reads as false.
            get => bool.TryParse(CurrentElement.Attribute(Document.ns_table + "on-update-keep-styles")?.Value ?? "", out bool boolResult) && boolResult;
            // The setter writes the schema form, "true" or "false", as XAttribute converts a
            // bool through XmlConvert.
            set => CurrentElement.SetAttributeValue(Document.ns_table + "on-update-keep-styles", value);
        }

        public bool OnUpdateKeepSize
        {
            get => bool.TryParse(CurrentElement.Attribute(Document.ns_table + "on-update-keep-size")?.Value ?? "", out bool boolResult) && boolResult;
            set => CurrentElement.SetAttributeValue(Document.ns_table + "on-update-keep-size", value);
        }
        #endregion
        IContentElement _parent;
        public IContentElement Parent
        {
            get { return _parent; }
            private set
            {
                _parent = value;
            }
        }

        public XElement CurrentElement { get; }

        public void Load()
        {
            
        }
    }
}
