using System;
using System.Collections.Generic;
using System.Linq;
using Plgn_OpenOfficeCalc_Object.ODF.Styles;
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    /// <summary>
    /// Represents a cell in a spreadsheet
    /// </summary>
    public class Cell : IContentElement, IStyledElement
    {
        private CellStyle _cellStyle;
        /// <summary>
        /// Pattern to extract cell position
        /// </summary>
        private const string CellPositionPattern = @"([a-zA-Z]+)\[*(\d+)\]*";
        /// <summary>
        /// Creates cell based on existing element
        /// </summary>
        /// <param name="element">Element</param>
        /// <param name="row">Parent row</param>
        /// <param name="cellIndex">Index of cell within row</param>
        /// <param name="document">Parent document</param>
        public Cell(XElement element, Row row, int cellIndex, Document document)
        {
            Parent = row;
            CurrentElement = element;
            Document = document;
            Load();
            // A covered cell is detected from its element name, so covered cells read from the
            // file are marked even though they hold no own content.
            IsCovered = element.Name.ToString().Contains("covered-table-cell");
            CellIndexStart = cellIndex;
            // The end index is inclusive. Example: a cell at index 5 repeated 3 times covers 5 to
            // 7.
            CellIndexEnd = cellIndex + NumberOfRepeatedCells - 1;
        }

        /// <summary>
        /// Creates cell within existing row
        /// </summary>
        /// <param name="row">Row where cell will be crated</param>
        /// <param name="cellIndex">Index of cell</param>
        /// <param name="document">Parent document</param>
        public Cell(Row row, int cellIndex, Document document)
        {
            Parent = row;
            // The new element is not added to the row here; it belongs to the document only once a
            // caller attaches it.
            CurrentElement = new XElement(Document.ns_table + "table-cell");
            Document = document;
            Load();
            IsCovered = false;
            CellIndexStart = cellIndex;
            CellIndexEnd = cellIndex + NumberOfRepeatedCells - 1;
        }
        /// <summary>
        /// Loads cell in specified row and column. Creates new cell if it doesn't exist
        /// </summary>
        /// <param name="table">Table containing specified cell</param>
        /// <param name="rowPosition">Position of row with cell</param>
        /// <param name="columnPosition">Position of column with cell</param>
        /// <param name="document">Parent document</param>
        public Cell(Table table, int rowPosition, int columnPosition, Document document)
        {
            Document = document;
            CreateCell(table, rowPosition, columnPosition);
            Parent = table[rowPosition];
            CellIndexStart = CellIndexEnd = columnPosition;
        }
        /// <summary>
        /// Loads cell in specified cell position. Creates new cell if it doesn't exist
        /// </summary>
        /// <param name="table">Table containing specified cell</param>
        /// <param name="cellPosition">Position of cell defined in format A[10] or A10</param>
        public Cell(Table table, string cellPosition, Spreadsheet spreadsheet)
        {
            Document = spreadsheet;
            GetCellPosition(cellPosition, out var rowPosition, out var columnPosition);
            CreateCell(table, rowPosition, columnPosition);
            Parent = table[rowPosition];
            CellIndexStart = CellIndexEnd = columnPosition;
        }
        /// <summary>
        /// Parent element
        /// </summary>
        public IContentElement Parent { get; private set; }
        /// <summary>
        /// List of paragraphs in cell
        /// </summary>
        public List<Paragraph> Paragraphs => CurrentElement.Elements().Where(e => Paragraph.ElementNames.Any(p => p == e.Name)).Select(e => new Paragraph(e)).ToList();
        /// <summary>
        /// List of annotations in cell
        /// </summary>
        public List<Annotation> Annotations => CurrentElement.Elements().Where(e => e.Name == Annotation.ElementName).Select(e => new Annotation(e)).ToList();
        /// <summary>
        /// One-based index of first cell in range
        /// </summary>
        public int CellIndexStart { get; }
        /// <summary>
        /// One-based index of last cell in range
        /// </summary>
        public int CellIndexEnd { get; }
        /// <summary>
        /// Returns parent document
        /// </summary>
        public Document Document { get; }
        /// <summary>
        /// Returns style of table cell
        /// </summary>
        public CellStyle CellStyle
        {
            get
            {
                // The style object is created once and cached, so a later change to Style does not
                // replace it.
                return _cellStyle ?? (_cellStyle = new CellStyle(Style, this));
            }
        }
        /// <summary>
        /// Number of repeated cells forming range
        /// </summary>
        public int NumberOfRepeatedCells
        {
            // A missing or non-numeric attribute counts as 1. The setter ignores negative values
            // but accepts zero.
            get { return int.TryParse(CurrentElement.Attribute(Document.ns_table + "number-columns-repeated")?.Value, out var result) ? result : 1; }
            set { if (value >= 0) CurrentElement.SetAttributeValue(Document.ns_table + "number-columns-repeated", value); }
        }
        /// <summary>
        /// Number of columns spanned by this cell
        /// </summary>
        public int SpannedColumnsCount
        {
            get { return int.TryParse(CurrentElement.Attribute(Document.ns_table + "number-columns-spanned")?.Value, out var result) ? result : 1; }
            set { if (value >= 0) CurrentElement.SetAttributeValue(Document.ns_table + "number-columns-spanned", value); }
        }
        /// <summary>
        /// Number of rows spanned by this cell
        /// </summary>
        public int SpannedRowsCount
        {
            get { return int.TryParse(CurrentElement.Attribute(Document.ns_table + "number-rows-spanned")?.Value, out var result) ? result : 1; }
            set { if (value >= 0) CurrentElement.SetAttributeValue(Document.ns_table + "number-rows-spanned", value); }
        }
        /// <summary>
        /// Number of columns spanned by the contained cell matrix
        /// </summary>
        public int MatrixColumnsSpannedCount
        {
            get { return int.TryParse(CurrentElement.Attribute(Document.ns_table + "number-matrix-columns-spanned")?.Value, out var result) ? result : 1; }
            set { if (value >= 0) CurrentElement.SetAttributeValue(Document.ns_table + "number-matrix-columns-spanned", value); }
        }
        /// <summary>
        /// Number of rows spanned by the contained cell matrix
        /// </summary>
        public int MatrixRowsSpannedCount
        {
            get { return int.TryParse(CurrentElement.Attribute(Document.ns_table + "number-matrix-rows-spanned")?.Value, out var result) ? result : 1; }
            set { if (value >= 0) CurrentElement.SetAttributeValue(Document.ns_table + "number-matrix-rows-spanned", value); }
        }
        /// <summary>
        /// Formula for cell
        /// </summary>
        public string Formula
        {
            get { return CurrentElement.Attribute(Document.ns_table + "formula")?.Value ?? ""; }
            set { CurrentElement.SetAttributeValue(Document.ns_table + "formula", value); }
        }
        /// <summary>
        /// Currency for current cell
        /// </summary>
        public string Currency
        {
            get { return CurrentElement.Attribute(Document.ns_office + "currency")?.Value ?? ""; }
            set { CurrentElement.SetAttributeValue(Document.ns_office + "currency", value); }
        }
        /// <summary>
        /// Returns name of style of table cell
        /// </summary>
        public string Style
        {
            get { return CurrentElement.Attribute(Document.ns_table + "style-name")?.Value ?? ""; }
            set { CurrentElement.SetAttributeValue(Document.ns_table + "style-name", value); }
        }
        /// <summary>
        /// Returns name of content validation for current cell
        /// </summary>
        public string ContentValidation
        {
            get { return CurrentElement.Attribute(Document.ns_table + "content-validation-name")?.Value ?? ""; }
            set { CurrentElement.SetAttributeValue(Document.ns_table + "content-validation-name", value); }
        }
        /// <summary>
        /// Returns type of value in cell
        /// </summary>
        public CellValueType ValueType
        {
            // Parsing ignores case, and a missing or unknown type reads as Void. The setter writes
            // the lowercase enum name.
            get { return Enum.TryParse(CurrentElement.Attribute(Document.ns_office + "value-type")?.Value, true, out CellValueType enumValue) ? enumValue : CellValueType.Void; }
            set { CurrentElement.SetAttributeValue(Document.ns_office + "value-type", value.ToString().ToLower()); }
        }
        /// <summary>
        /// Returns or sets content displayed in cell
        /// </summary>
        public string ParagraphContent
        {
            get { return string.Join(Environment.NewLine, Paragraphs.Select(p => p.Text)); }
            set
            {
                // The new text goes into a single paragraph, and the old paragraphs are removed
                // first, so a multi-line value is not split.
                Paragraph paragraph = new Paragraph(new XElement(Paragraph.ElementParagraphName, value));
                foreach (XElement item in CurrentElement.Elements().Where(e => Paragraph.ElementNames.Any(p => p == e.Name)).ToList())
                    item.Remove();
                CurrentElement.Add(paragraph.CurrentElement);
                // Clearing the typed values before setting the type leaves no stale number, date,
                // time, boolean or string attribute next to the text.
                ResetValues();
                ValueType = CellValueType.String;
                Load();
            }
        }

        /// <summary>
        /// Returns cell content stored in cell value as <see cref="CellValueType.String"/>
        /// </summary>
        /// <value>
        /// returns null if <see cref="ValueType"/> is not equal to <see cref="CellValueType.String"/> or cell is empty
        /// </value>
        public string StringValue
        {
            get
            {
                // Returns null whenever the type is not String, even if a value attribute is
                // present. Without a string-value attribute the string is the cell's text.
                if (ValueType != CellValueType.String) return null;
                return CurrentElement.Attribute(Document.ns_office + "string-value")?.Value ?? ParagraphContent;
            }
            set
            {
                if (value != null)
                {
                    ValueType = CellValueType.String;
                    CurrentElement.SetAttributeValue(Document.ns_office + "string-value", value);
                }
                else
                {
                    // Setting null removes only the value and leaves value-type unchanged.
                    CurrentElement.Attribute(Document.ns_office + "string-value")?.Remove();
                }
            }
        }

        /// <summary>
        /// Returns cell content stored in cell value as <see cref="CellValueType.Percentage"/>
        /// </summary>
        /// <value>
        /// returns null if <see cref="ValueType"/> is not equal to <see cref="CellValueType.Percentage"/> or cell is empty
        /// </value>
        public decimal? PercentageValue
        {
            get
            {
                if (ValueType != CellValueType.Percentage) return null;
                // A missing or unparsable value reads as 0, not null, once the type is Percentage.
                return decimal.TryParse(CurrentElement.Attribute(Document.ns_office + "value")?.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal result) ? result : 0M;
            }
            set
            {
                if (value != null)
                {
                    ValueType = CellValueType.Percentage;
                    // Percentage, currency and float share the office value attribute, so setting
                    // one overwrites the others, and setting any of them to null removes the
                    // shared value.
                    CurrentElement.SetAttributeValue(Document.ns_office + "value", value);
                }
                else
                {
                    CurrentElement.Attribute(Document.ns_office + "value")?.Remove();
                }
            }
        }

        /// <summary>
        /// Returns cell content stored in cell value as <see cref="CellValueType.Currency"/>
        /// </summary>
        /// <value>
        /// returns null if <see cref="ValueType"/> is not equal to <see cref="CellValueType.Currency"/> or cell is empty
        /// </value>
        public decimal? CurrencyValue
        {
            get
            {
                if (ValueType != CellValueType.Currency) return null;
                // A missing or unparsable value reads as 0 when the type is Currency.
                return decimal.TryParse(CurrentElement.Attribute(Document.ns_office + "value")?.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal result) ? result : 0M;
            }
            set
            {
                if (value != null)
                {
                    ValueType = CellValueType.Currency;
                    CurrentElement.SetAttributeValue(Document.ns_office + "value", value);
                }
                else
                {
                    CurrentElement.Attribute(Document.ns_office + "value")?.Remove();
                }
            }
        }

        /// <summary>
        /// Returns cell content stored in cell value as <see cref="CellValueType.Float"/>
        /// </summary>
        /// <value>
        /// returns null if <see cref="ValueType"/> is not equal to <see cref="CellValueType.Float"/> or cell is empty
        /// </value>
        public double? FloatValue
        {
            get
            {
                if (ValueType != CellValueType.Float) return null;
                // Parsing uses the invariant culture, and a missing or unparsable value reads as
                // 0.
                return double.TryParse(CurrentElement.Attribute(Document.ns_office + "value")?.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out double result) ? result : 0;
            }
            set
            {
                if (value != null)
                {
                    ValueType = CellValueType.Float;
                    CurrentElement.SetAttributeValue(Document.ns_office + "value", value);
                }
                else
                {
                    CurrentElement.Attribute(Document.ns_office + "value")?.Remove();
                }
            }
        }

        /// <summary>
        /// Returns cell content stored in cell value as <see cref="CellValueType.Date"/>
        /// </summary>
        /// <value>
        /// returns null if <see cref="ValueType"/> is not equal to <see cref="CellValueType.Date"/> or cell is empty
        /// </value>
        public DateTime? DateValue
        {
            get
            {
                if (ValueType != CellValueType.Date) return null;
                // Parsing uses the invariant culture, and a missing or unparsable date reads as
                // null.
                return DateTime.TryParse(CurrentElement.Attribute(Document.ns_office + "date-value")?.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result) ? result : (DateTime?)null;
            }
            set
            {
                if (value != null)
                {
                    ValueType = CellValueType.Date;
                    // The date is written in the ISO form the schema requires, e.g.
                    // 2024-03-01T10:00:00, whatever the current culture.
                    CurrentElement.SetAttributeValue(Document.ns_office + "date-value", value.Value.ToString("s"));
                }
                else
                {
                    CurrentElement.Attribute(Document.ns_office + "date-value")?.Remove();
                }
            }
        }

        /// <summary>
        /// Returns cell content stored in cell value as <see cref="CellValueType.Time"/>
        /// </summary>
        /// <value>
        /// returns null if <see cref="ValueType"/> is not equal to <see cref="CellValueType.Time"/> or cell is empty
        /// </value>
        public TimeSpan? TimeValue
        {
            get
            {
                if (ValueType != CellValueType.Time) return null;
                // The value is read as an XML schema duration, the same format the setter writes,
                // for example PT1H30M; a missing value reads as null.
                var timeValue = CurrentElement.Attribute(Document.ns_office + "time-value")?.Value;
                return timeValue != null ? XmlConvert.ToTimeSpan(timeValue) : (TimeSpan?)null;
            }
            set
            {
                if (value != null)
                {
                    ValueType = CellValueType.Time;
                    // XmlConvert writes the duration form, so the value round-trips through the
                    // getter.
                    CurrentElement.SetAttributeValue(Document.ns_office + "time-value", XmlConvert.ToString(value.Value));
                }
                else
                {
                    CurrentElement.Attribute(Document.ns_office + "time-value")?.Remove();
                }
            }
        }

        /// <summary>
        /// Returns cell content stored in cell value as <see cref="CellValueType.Boolean"/>
        /// </summary>
        /// <value>
        /// returns null if <see cref="ValueType"/> is not equal to <see cref="CellValueType.Boolean"/> or cell is empty
        /// </value>
        public bool? BoolValue
        {
            get
            {
                if (ValueType != CellValueType.Boolean) return null;
                // bool.TryParse ignores case, so "true" and "false" read back in any case; any
                // other text reads as null.
                return bool.TryParse(CurrentElement.Attribute(Document.ns_office + "boolean-value")?.Value, out bool result) ? result : (bool?)null;
            }
            set
            {
                if (value != null)
                {
                    ValueType = CellValueType.Boolean;
                    CurrentElement.SetAttributeValue(Document.ns_office + "boolean-value", XmlConvert.ToString(value.Value));
                }
                else
                {
                    CurrentElement.Attribute(Document.ns_office + "boolean-value")?.Remove();
                }
            }
        }

        /// <summary>
        /// Shows if cell is covered by some other (indicates that range of cells is created)
        /// </summary>
        public bool IsCovered { get; protected set; }
        /// <summary>
        ///  Current cell element
        /// </summary>
        public XElement CurrentElement { get; private set; }
        /// <summary>
        /// Returns string representation of value
        /// </summary>
        public string Value
        {
            get
            {
                switch (ValueType)
                {
                    case CellValueType.String:
                        // The getters return null on a type mismatch, so each case in this switch
                        // only reads the getter that matches the current type.
                        return StringValue ?? string.Empty;
                    case CellValueType.Float:
                        // The numeric and date cases use the current culture through ToString.
                        return FloatValue.ToString();
                    case CellValueType.Boolean:
                        return BoolValue.ToString();
                    case CellValueType.Date:
                        return DateValue.ToString();
                    case CellValueType.Currency:
                        return CurrencyValue.ToString();
                    case CellValueType.Percentage:
                        return PercentageValue.ToString();
                    case CellValueType.Time:
                        return TimeValue.ToString();
                    default:
                        return string.Empty;
                }
            }
        }

        public void Load()
        {
        }
        /// <summary>
        /// Gets cell position in table where first cell position is 1,1
        /// </summary>
        /// <param name="cellPosition">Cell position, supports examples A[20], F12</param>
        /// <param name="rowPosition">Row position</param>
        /// <param name="columnPosition">Column position</param>
        public static void GetCellPosition(string cellPosition, out int rowPosition, out int columnPosition)
        {
            // The match may start anywhere in the string, and the brackets are optional, so
            // "A[20]" and "A20" parse the same way.
            var match = Regex.Match(cellPosition, CellPositionPattern);
            if (!match.Success)
                throw new FormatException($"Invalid cell_position parameter (support examples A[20], F12)");
            columnPosition = match.Groups[1].Value.ColumnNameToNumber();
            // The row number is taken as written, with no offset applied.
            rowPosition = int.Parse(match.Groups[2].Value);
        }

        private void CreateCell(Table table, int rowPosition, int columnPosition)
        {
            Row row = table[rowPosition];

            // Create new row if row not exist
            if (row == null)
            {
                // Only rows whose end index is below 65536 are considered when choosing the row
                // after which the new row is inserted.
                Row lastRow = table.Rows.Where(r => r.RowIndexEnd < 65536).OrderByDescending(r => r.RowIndexEnd).FirstOrDefault();
                // The new row holds one empty cell repeated across all table columns, so the row
                // covers the full table width.
                XElement element = new XElement(Row.ElementName, new XElement(Document.ns_table + "table-cell", new XAttribute(Document.ns_table + "number-columns-repeated", table.ColumnsCount)));
                // The repeat count makes the inserted block end exactly at rowPosition. Example:
                // last row ending at 4 and rowPosition 9 gives 5 repeated rows covering 5 to 9,
                // which the split below then breaks apart.
                element.SetAttributeValue(Document.ns_table + "number-rows-repeated", rowPosition - lastRow.RowIndexEnd);
                lastRow.CurrentElement.AddAfterSelf(element);
                // Reloading the table is required before the lookup, because the table's row index
                // ranges are built from its elements.
                table.Load();
                row = table[rowPosition];
            }

            // Edit row with repeated rows
            if (row?.NumberOfRepeatedRows > 1)
            {
                // Splits the repeated row into up to three blocks around the target. Example: a
                // row repeated 5 times starting at index 10 with target 12 gives 2 rows before and
                // 2 after; the target becomes a single unrepeated row.
                CalcRange(row.NumberOfRepeatedRows, row.RowIndexStart, rowPosition, out var beforeCount, out var afterCount);

                XElement beforeRow = null;
                if (beforeCount > 0)
                {
                    // The blocks are copies of the original element, so every block keeps the
                    // original cells, style and attributes; only the repeat count differs.
                    beforeRow = new XElement(row.CurrentElement);
                    beforeRow.SetAttributeValue(Document.ns_table + "number-rows-repeated", beforeCount);
                    // Insertion order matters: "before" goes right after the original, the single
                    // row after "before", and "after" after the single row, so removing the
                    // original leaves them in document order.
                    row.CurrentElement.AddAfterSelf(beforeRow);
                }

                XElement currentRow = new XElement(row.CurrentElement);
                // Without the repeat attribute the copy counts as one row, which is what lets the
                // target be edited on its own.
                currentRow.Attribute(Document.ns_table + "number-rows-repeated")?.Remove();
                (beforeRow ?? row.CurrentElement).AddAfterSelf(currentRow);

                if (afterCount > 0)
                {
                    XElement afterRow = new XElement(row.CurrentElement);
                    afterRow.SetAttributeValue(Document.ns_table + "number-rows-repeated", afterCount);
                    currentRow.AddAfterSelf(afterRow);
                }

                // The original is removed only after all copies are in place, since each copy is
                // anchored relative to it or to a sibling inserted after it.
                row.CurrentElement.Remove();
                // Reloading rebuilds the row index ranges, so the lookup below finds the new
                // single row instead of the removed block.
                table.Load();
                row = table[rowPosition];
            }

            // Find any cell that may repeat specified cell
            Cell existingCell = row?.Cells.FirstOrDefault(c => columnPosition >= c.CellIndexStart && columnPosition <= c.CellIndexEnd);
            if (existingCell != null)
            {
                // Same three-way split as for rows, on the column axis. Example: a cell repeated 6
                // times from index 2 with target 4 gives 2 before, the target cell, and 3 after.
                CalcRange(existingCell.NumberOfRepeatedCells, existingCell.CellIndexStart, columnPosition, out var beforeCount, out var afterCount);

                XElement beforeCell = null;
                if (beforeCount > 0)
                {
                    beforeCell = new XElement(existingCell.CurrentElement);
                    beforeCell.SetAttributeValue(Document.ns_table + "number-columns-repeated", beforeCount);
                    existingCell.CurrentElement.AddAfterSelf(beforeCell);
                }

                // This cell takes over the copied element, so later edits through this object
                // change the single cell in the document and not the repeated block.
                CurrentElement = new XElement(existingCell.CurrentElement);
                CurrentElement.Attribute(Document.ns_table + "number-columns-repeated")?.Remove();
                (beforeCell ?? existingCell.CurrentElement).AddAfterSelf(CurrentElement);

                if (afterCount > 0)
                {
                    XElement afterCell = new XElement(existingCell.CurrentElement);
                    afterCell.SetAttributeValue(Document.ns_table + "number-columns-repeated", afterCount);
                    CurrentElement.AddAfterSelf(afterCell);
                }

                // Removing the original block after the copies are inserted keeps the sibling
                // order; the row is then reloaded so its cell ranges match the new elements.
                existingCell.CurrentElement.Remove();
                if (row != null) row.Load();
            }
            else
            {
                Cell lastCell = row?.Cells.OrderByDescending(c => c.CellIndexEnd).FirstOrDefault();

                // A cell is appended only when the column lies past the last known cell; a
                // position inside an existing range is handled by the split above.
                if (lastCell != null && columnPosition > lastCell.CellIndexEnd)
                {
                    XElement beforeCell = null;
                    // Fills the gap with one empty repeated cell. Example: last cell ends at 3 and
                    // target is 7, so a filler repeated 3 times covers indices 4 to 6 and the new
                    // cell lands at 7.
                    if (columnPosition - lastCell.CellIndexEnd > 1)
                    {
                        beforeCell = new XElement(Document.ns_table + "table-cell", new XAttribute(Document.ns_table + "number-columns-repeated", columnPosition - lastCell.CellIndexEnd - 1));
                        lastCell.CurrentElement.AddAfterSelf(beforeCell);
                    }

                    CurrentElement = new XElement(Document.ns_table + "table-cell");
                    (beforeCell ?? lastCell.CurrentElement).AddAfterSelf(CurrentElement);
                    row?.Load();

                    // Add new column if necessary
                    Column lastColumn = table.Columns.LastOrDefault();
                    if (lastColumn != null && columnPosition > table.ColumnsCount)
                    {
                        // The added column definition is repeated by the distance from the last
                        // defined column, so the table ends at the new cell, and it uses the
                        // "Default" cell style.
                        lastColumn.CurrentElement.AddAfterSelf(new XElement(Column.ElementName, new XAttribute(Document.ns_table + "default-cell-style-name", "Default"), new XAttribute(Document.ns_table + "number-columns-repeated", columnPosition - table.ColumnsCount)));
                        table.Load();
                    }
                }
            }
        }

        /// <summary>
        /// Counts the positions of a range that fall before and after compareValue; the position
        /// equal to it is counted in neither. Example: size 4, start 0, compareValue 1 gives 1
        /// before and 2 after.
        /// </summary>
        private void CalcRange(int size, int start, int compareValue, out int beforeCount, out int afterCount)
        {
            beforeCount = 0;
            afterCount = 0;
            foreach (int num in Enumerable.Range(0, size))
            {
                if (num + start < compareValue) beforeCount++;
                if (num + start > compareValue) afterCount++;
            }
        }

        /// <summary>
        /// Replaces content within cell
        /// </summary>
        /// <param name="text">New content</param>
        public void ChangeText(string text)
        {
            ParagraphContent = text;
        }

        /// <summary>
        /// Resets values within cell (Resets Float, Currency, Percentage, Time, Date, Bool, String to null)
        /// </summary>
        public void ResetValues()
        {
            // Float, currency and percentage share one attribute, so the first of these three
            // lines already removes it; the others still run and have nothing left to remove.
            FloatValue = null;
            CurrencyValue = null;
            PercentageValue = null;
            TimeValue = null;
            DateValue = null;
            BoolValue = null;
            StringValue = null;
        }

        /// <summary>
        /// Adds specified text element
        /// </summary>
        /// <typeparam name="T">Text element type</typeparam>
        /// <param name="textElement">Text element</param>
        public void AddTextElement<T>(T textElement) where T : TextElement
        {
            // The element is appended after any existing content and is not copied here.
            CurrentElement.Add(textElement.CurrentElement);
            Load();
        }
    }
}
