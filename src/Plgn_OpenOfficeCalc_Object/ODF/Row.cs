/*
 * Wraps one table:table-row element, which can stand for several identical rows through
 * number-rows-repeated, and records the inclusive row index range it covers. Cells builds fresh
 * Cell wrappers over the row's child elements on every access. Each cell gets a 1-based starting
 * column that advances by the previous cell's repeat count, and the indexer searches that list.
 * The style and count properties read and write attributes on the element directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Plgn_OpenOfficeCalc_Object.ODF.Styles;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public class Row : IContentElement, IStyledElement
    {
        public Row(XElement element, Table table, int rowIndex, Document document)
        {
            Parent = table;
            CurrentElement = element;
            Document = document;
            Load();

            RowIndexStart = rowIndex;
            // A missing or unparseable repeat count counts as 1, so the row covers only rowIndex.
            RowIndexEnd = rowIndex + NumberOfRepeatedRows - 1;
        }

        public Row(Table table, int rowIndex, Document document)
        {
            Parent = table;
            // A new row element has no repeat attribute, so it covers exactly rowIndex.
            CurrentElement = new XElement(ElementName);
            Document = document;
            Load();

            RowIndexStart = rowIndex;
            RowIndexEnd = rowIndex + NumberOfRepeatedRows - 1;
        }

        public int RowIndexStart { get; }
        public int RowIndexEnd { get; }

        public Document Document { get; }

        IContentElement _parent;
        public IContentElement Parent
        {
            get { return _parent; }
            private set
            {
                _parent = value;
            }
        }

        public List<Cell> Cells
        {
            get
            {
                // For children repeated 3, 1 and 2 times, the cells start at columns 1, 4 and 5.
                int cellIndex = 1;
                return CurrentElement.Elements().Select(e =>
                {
                    // create cell (can be repeated)
                    var cell = new Cell(e, this, cellIndex, Document);
                    cellIndex += cell.NumberOfRepeatedCells;
                    return cell;

                }).ToList();
            }
        }

        public Row SplittedRepeateRows(int rowPosition)
        {
            // Only a row covering more than one index constructs a Cell for the table at
            // rowPosition, and that Cell object is not kept. The row at rowPosition is then looked
            // up through the table indexer; the result is null when Parent is not a Table.
            if (RowIndexStart < RowIndexEnd)
            {
                new Cell(Parent as Table, rowPosition, 1, Document);
            }

            return (Parent as Table)?[rowPosition];
        }

        #region Styles

        RowStyle _rowStyle;
        public RowStyle RowStyle
        {
            get
            {
                if (_rowStyle is null)
                    _rowStyle = new RowStyle(Style, this);

                return _rowStyle;
            }
        }
        #endregion

        public void Load()
        {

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
            get => Enum.TryParse(CurrentElement.Attribute(Document.ns_table + "visibility")?.Value, true, out Visibility val) ? val : Visibility.Visible;
            set => CurrentElement.SetAttributeValue(Document.ns_table + "visibility", value.ToString().ToLower());
        }

        public int NumberOfRepeatedRows
        {
            get => int.TryParse(CurrentElement.Attribute(Document.ns_table + "number-rows-repeated")?.Value, out int intResult) ? intResult : 1;
            set
            {
                // Negative counts are ignored, but zero is still written.
                if (value < 0)
                    return;

                CurrentElement.SetAttributeValue(Document.ns_table + "number-rows-repeated", value);
            }
        }
        #endregion

        public XElement CurrentElement { get; }

        /// <summary>
        /// columnIndex is 1-based and is matched against each cell's inclusive range; null comes
        /// back when no cell covers it. Each call rebuilds the whole Cells list.
        /// </summary>
        public Cell this[int columnIndex] => Cells.FirstOrDefault(c => c.CellIndexStart <= columnIndex && c.CellIndexEnd >= columnIndex);
        public static XName ElementName { get; } = Document.ns_table + "table-row";

        public void AddCell(Cell cell)
        {
            // The cell is appended after the existing children, so on the next Cells access its
            // index comes after theirs.
            CurrentElement.Add(cell.CurrentElement);
        }
    }
}
