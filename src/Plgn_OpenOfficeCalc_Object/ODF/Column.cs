/*
 * Wraps one table:table-column element, which can stand for a run of identical columns through
 * number-columns-repeated, and records the inclusive index range that the element covers.
 * Properties read and write attributes directly on that element. SplittedRepeateColumns and
 * AddColumn change the sibling column elements in the table XML and then call table.Load.
 * AddColumn then finds its result in table.Columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Plgn_OpenOfficeCalc_Object.ODF.Styles;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public class Column : IContentElement, IStyledElement
    {
        public Column(XElement element, Table table, int columnIndex, Document doc)
        {
            Parent = table;
            CurrentElement = element;
            Load();

            ColumnIndexStart = columnIndex;
            // A missing or unparseable repeat count counts as 1. With columnIndex 3 and a repeat
            // of 4, the range is 3 to 6.
            ColumnIndexEnd = columnIndex + NumberOfRepeatedColumns - 1;

            Document = doc;
        }

        public Column(int columnIndexStart, int countRepeatedColumns, Document doc)
        {
            CurrentElement = new XElement(ElementName);

            ColumnIndexStart = columnIndexStart;
            ColumnIndexEnd = columnIndexStart + countRepeatedColumns - 1;

            // This writes the attribute even when the count is 1, so the new element carries
            // number-columns-repeated unless the count is negative.
            NumberOfRepeatedColumns = countRepeatedColumns;

            Document = doc;
        }

        public int ColumnIndexStart { get; }
        public int ColumnIndexEnd { get; }

        public void SplittedRepeateColumns(int colPosition, Table table)
        {
            int beforeCount = 0;
            int afterCount = 0;

            // Counts the covered indices before and after colPosition. The index equal to
            // colPosition falls in neither count. For a column covering 3 to 7 split at 5,
            // beforeCount is 2 and afterCount is 2.
            foreach (int i in Enumerable.Range(0, NumberOfRepeatedColumns))
            {
                if ((i + ColumnIndexStart) < colPosition)
                    beforeCount += 1;

                if ((i + ColumnIndexStart) > colPosition)
                    afterCount += 1;
            }

            if (beforeCount > 0)
            {
                // The copy is made while CurrentElement still has all its attributes, so it keeps
                // the style and other settings and only its repeat count differs.
                XElement newEl = new XElement(CurrentElement);
                newEl.SetAttributeValue(Document.ns_table + "number-columns-repeated", beforeCount);
                CurrentElement.AddBeforeSelf(newEl);
            }

            // Without the attribute, this element stands for the single column at colPosition. In
            // the example the XML becomes a run of 2, one column, then a run of 2.
            CurrentElement.Attribute(Document.ns_table + "number-columns-repeated")?.Remove();

            if (afterCount > 0)
            {
                XElement newEl = new XElement(CurrentElement);
                newEl.SetAttributeValue(Document.ns_table + "number-columns-repeated", afterCount);

                CurrentElement.AddAfterSelf(newEl);
            }

            // ColumnIndexStart and ColumnIndexEnd on this object are read-only and keep their old
            // values after the XML changes.
            table.Load();
        }

        public static Column AddColumn(int col_position, Table table)
        {
            Column collumn_before_position_with_max_index = table.Columns.OrderByDescending(c => c.ColumnIndexEnd).FirstOrDefault();
            int last_collumn_index = collumn_before_position_with_max_index.ColumnIndexEnd;

            if (col_position > last_collumn_index)
            {
                // The new element fills every index from just past the last column up to
                // col_position. If the last range ends at 4 and col_position is 7, it starts at 5
                // and repeats 3 times.
                Column new_column_to_add = new Column(last_collumn_index + 1, (col_position - last_collumn_index), table.Document);
                collumn_before_position_with_max_index.CurrentElement.AddAfterSelf(new_column_to_add.CurrentElement);
                table.Load();
                return table.Columns.FirstOrDefault(c => col_position >= c.ColumnIndexStart && col_position <= c.ColumnIndexEnd);
            }

            // A position that is already inside the existing columns adds nothing and returns
            // null.
            return null;
        }

        #region RawProperties
        public string Style
        {
            get => CurrentElement.Attribute(Document.ns_table + "style-name")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_table + "style-name", value);
        }

        public string DefaultCellStyle
        {
            get => CurrentElement.Attribute(Document.ns_table + "default-cell-style-name")?.Value ?? "";
            set => CurrentElement.SetAttributeValue(Document.ns_table + "default-cell-style-name", value);
        }

        public Visibility Visibility
        {
            // Parses case-insensitively and falls back to Visible when the attribute is missing or
            // unknown. The setter writes the enum name in lower case.
            get => Enum.TryParse(CurrentElement.Attribute(Document.ns_table + "visibility")?.Value, true, out Visibility val) ? val : Visibility.Visible;
            set => CurrentElement.SetAttributeValue(Document.ns_table + "visibility", value.ToString().ToLower());
        }

        public int NumberOfRepeatedColumns
        {
            get => int.TryParse(CurrentElement.Attribute(Document.ns_table + "number-columns-repeated")?.Value, out int intResult) ? intResult : 1;
            set
            {
                if (value < 0)
                    return;

                CurrentElement.SetAttributeValue(Document.ns_table + "number-columns-repeated", value);
            }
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
        public Document Document { get; }
        public static XName ElementName { get; } = Document.ns_table + "table-column";

        public void Load()
        {
        }

        ColumnStyle _colStyle;
        public ColumnStyle ColumnStyle
        {
            get
            {
                // Built from Style on first access and cached, so later changes to Style do not
                // rebuild it.
                if(_colStyle is null)
                    _colStyle = new ColumnStyle(Style, this);

                return _colStyle;
            }
        }
    }
}
