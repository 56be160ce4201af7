/*
 * Common shape for wrappers over one XML element with an optional parent.
 */
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF {
    public interface IContentElement {
        void Load();
        IContentElement Parent { get; }
        XElement CurrentElement { get; }
    }
}
