/*
 * Edits a table cell's background and text colour through a copied automatic style that inherits
 * from "Default".
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class CellStyle : BaseStyle<Cell> {
        public CellStyle(string styleName, Cell cell)
            : base(styleName, cell, "tablecell", StyleFamily.TableCell, "Default") {
        }

        public string BackgroundColor {
            // Reads from the copied style; returns an empty string when there is no style, no
            // properties element or no attribute.
            get {
                if (style != null)
                    return style.StyleTableCell?.BackgroundColor ?? "";
                return string.Empty;
            }
            set {
                // Renaming to the generated name before the edit keeps the change under a new name
                // rather than the source style's. The properties element is created when missing,
                // then AddStyle attaches the style on the first change only.
                style.Name = newStyleName;
                if (style.StyleTableCell != null)
                    style.StyleTableCell.BackgroundColor = value;
                else
                    style.StyleTableCell = new StyleTableCellProperties {
                        BackgroundColor = value
                    };
                AddStyle();
            }
        }

        public string Color {
            get {
                if (style != null)
                    return style.StyleText?.Color ?? "";
                return string.Empty;
            }
            set {
                style.Name = newStyleName;
                if (style.StyleText != null)
                    style.StyleText.Color = value;
                else
                    style.StyleText = new StyleTextProperties {
                        Color = value
                    };
                AddStyle();
            }
        }
    }
}
