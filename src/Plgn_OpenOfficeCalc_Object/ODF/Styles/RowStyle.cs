/*
 * Edits a table row's height through a copied table-row automatic style, which is attached to the
 * document on the first change.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class RowStyle : BaseStyle<Row> {
        public RowStyle(string styleName, Row row)
         : base(styleName, row, "tablerow", StyleFamily.TableRow) {
        }

        public Size Height {
            get {
                if (style != null)
                    return style.StyleRow?.RowHeight;
                return null;
            }
            set {
                // Setting a non-null height through the row properties also switches optimal row
                // height off.
                style.Name = newStyleName;
                if (style.StyleRow != null)
                    style.StyleRow.RowHeight = value;
                else
                    style.StyleRow = new StyleTableRowProperties {
                        RowHeight = value
                    };
                AddStyle();
            }
        }
    }
}
