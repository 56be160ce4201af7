using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Text
{
    /// <summary>
    /// Base of the text elements: wraps one XML element and reads its text.
    /// </summary>
    public abstract class TextElement : ITextElement
    {
        protected TextElement(XElement element)
        {
            CurrentElement = element;
        }

        public XElement CurrentElement { get; }

        /// <summary>
        /// All text of the element and its descendants.
        /// </summary>
        public string Text => CurrentElement.Value;

        /// <summary>
        /// Only the element's own direct text nodes.
        /// </summary>
        public string TextNode => string.Concat(CurrentElement.Nodes().OfType<XText>().Select(t => t.Value));

        /// <summary>
        /// Child elements that have a text element type, wrapped as that type.
        /// </summary>
        public IEnumerable<ITextElement> TextElements => CurrentElement.Elements()
            .Where(e => Document.TextElementTypes.ContainsKey(e.Name))
            .Select(e => (ITextElement)Activator.CreateInstance(Document.TextElementTypes[e.Name], e))
            .ToList();

        public void AddText(string text)
        {
            CurrentElement.Add(text);
        }

        public void Add(ITextElement textElement)
        {
            CurrentElement.Add(textElement.CurrentElement);
        }
    }
}
