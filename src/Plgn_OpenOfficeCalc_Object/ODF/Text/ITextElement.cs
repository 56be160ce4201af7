/*
 * Contract for text-bearing XML wrappers: their element, text forms, nested text elements, and
 * appending text.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF.Text
{
    public interface ITextElement {
        XElement CurrentElement { get; }
        string Text { get; }
        string TextNode { get; }
        IEnumerable<ITextElement> TextElements { get; }
        void AddText(string text);
    }
}
