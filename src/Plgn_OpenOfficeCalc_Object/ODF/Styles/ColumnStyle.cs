/*
 * Edits a table column's width through a copied automatic style in the table-column family, which
 * is added to the document on the first change.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Text;

namespace Plgn_OpenOfficeCalc_Object.ODF.Styles {
    public class ColumnStyle : BaseStyle<Column> {
        public ColumnStyle(string styleName, Column col)
         : base(styleName, col, "tablecol", StyleFamily.TableColumn) {
        }

        public Size Width {
            get {
                if (style != null)
                    return style.StyleTableColumn?.ColumnWidth;
                return null;
            }
            set {
                // Same order as the cell setters: rename, create or update the column properties,
                // then attach once.
                style.Name = newStyleName;
                if (style.StyleTableColumn != null)
                    style.StyleTableColumn.ColumnWidth = value;
                else
                    style.StyleTableColumn = new StyleTableColumnProperties {
                        ColumnWidth = value
                    };
                AddStyle();
            }
        }
    }
}
