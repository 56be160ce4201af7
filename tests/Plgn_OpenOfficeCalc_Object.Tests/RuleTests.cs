/*
 * Pins down the rules behind the commands. An edit splits runs of repeated cells or rows so that
 * only the target changes. Cells past the last row or column read as empty. Typed values keep
 * their schema form in any culture. The row count leaves out a trailing repeated run. A shared
 * style stays as it was when one cell is recoloured. Bad ranges are refused. Positions and lengths
 * are parsed, and saving to another path copies the package. Most cases go through Run and then
 * reopen the book. A few call Cell, Size or the cell setters directly.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Plgn_OpenOfficeCalc_Object.ODF;
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using Xunit;

namespace Plgn_OpenOfficeCalc_Object.Tests
{
    public class RuleTests : Workbook
    {
        [Fact]
        public void SplitsRepeatedCellSoOnlyTargetChanges()
        {
            Assert.Equal("same", Run("get_cell_by_position", "path=SampleData.ods", "cell_position=B4"));
            // Editing C4 must split the repeated cells of row 4, so B4 keeps "same".
            Assert.Equal("true", Run("cell_change_by_position", "path=SampleData.ods", "cell_position=C4", "cell_content=other"));

            var cells = Sheet()[4].Cells;
            // After the split, the row's cell elements still cover four columns in total.
            Assert.Equal(4, cells.Sum(c => c.NumberOfRepeatedCells));
            Assert.Equal("same;other;end", Run("get_row_content", "path=SampleData.ods", "row=4"));
            Assert.Equal("same", Run("get_cell_by_position", "path=SampleData.ods", "cell_position=B4"));
        }

        [Fact]
        public void SplitsRepeatedRowsSoOnlyTargetChanges()
        {
            Assert.Equal("true", Run("cell_change_by_position", "path=SampleData.ods", "cell_position=A8", "cell_content=last"));
            // Editing A8 splits a run of repeated rows. The counts 1,1,1,1,3,1 add up to 8 rows,
            // with row 8 standing alone.
            Assert.Equal(new[] { 1, 1, 1, 1, 3, 1 }, Sheet().Rows.Select(r => r.NumberOfRepeatedRows));

            // Row 6 lies inside the run of three. Only row 6 gets a new g_tablerow_ style; rows 5
            // and 7 keep no style, and the sheet still has 8 rows.
            Assert.Equal("true", Run("set_row_height", "path=SampleData.ods", "row=6", "height=2cm", "table_name=Sheet1"));
            var table = Sheet();
            Assert.Equal(8, table.RowsCount);
            Assert.Equal("", table[5].Style);
            Assert.StartsWith("g_tablerow_", table[6].Style);
            Assert.Equal("", table[7].Style);
            Assert.Equal("last", Run("get_cell", "path=SampleData.ods", "row=8", "col=1"));
        }

        [Fact]
        public void CellPastLastRowOrColumn()
        {
            Assert.Equal("", Run("get_cell", "path=SampleData.ods", "row=2", "col=9"));
            // An unknown table name makes the change answer "false" rather than throw.
            Assert.Equal("false", Run("cell_change_by_table", "path=SampleData.ods", "row=2", "col=1", "table_name=Missing", "cell_content=x"));
            // Writing F7 widens row 7. The cells in between read as empty, and the sheet then
            // reports 7 rows and 6 columns.
            Assert.Equal("true", Run("cell_change", "path=SampleData.ods", "row=7", "col=6", "cell_content=far"));

            Assert.Equal("far", Run("get_cell", "path=SampleData.ods", "row=7", "col=6"));
            Assert.Equal("", Run("get_cell", "path=SampleData.ods", "row=7", "col=5"));
            Assert.Equal("7", Run("get_rows_count", "path=SampleData.ods", "table_name=Sheet1"));
            Assert.Equal("6", Run("get_cols_count", "path=SampleData.ods", "table_name=Sheet1"));
            // Writing inside the existing width leaves the column count at 6.
            Assert.Equal("true", Run("cell_change", "path=SampleData.ods", "row=2", "col=6", "cell_content=near"));
            Assert.Equal("6", Run("get_cols_count", "path=SampleData.ods", "table_name=Sheet1"));
        }

        [Fact]
        public void TypedValuesKeepSchemaFormsInAnyCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // Thai culture uses the Buddhist calendar by default. The date value must still be
                // read as 2024-01-15, which takes culture-independent parsing.
                CultureInfo.CurrentCulture = new CultureInfo("th-TH");
                var table = Sheet();
                Assert.Equal(new DateTime(2024, 1, 15), table["D2"].DateValue);

                // German culture formats dates and decimals differently. Written attributes must
                // still be in xsd form.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                var cell = table["B2"];
                cell.DateValue = new DateTime(2024, 3, 1, 10, 0, 0);
                Assert.Equal("2024-03-01T10:00:00", cell.CurrentElement.Attribute(Document.ns_office + "date-value").Value);
                cell.BoolValue = true;
                Assert.Equal("true", cell.CurrentElement.Attribute(Document.ns_office + "boolean-value").Value);
                cell.TimeValue = TimeSpan.FromMinutes(90);
                // After ResetValues the cell's Value is empty, even though date, boolean and time
                // values were set before.
                cell.ResetValues();
                Assert.Equal("", cell.Value);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RowsCountLeavesOutTrailingRunToSheetLimit()
        {
            var spreadsheet = new Spreadsheet(Book);
            // Appends a trailing run of 1048572 repeated rows of four cells. The expected count
            // afterwards shows that the run is left out.
            spreadsheet["Sheet1"].CurrentElement.Add(new XElement(Row.ElementName,
                new XAttribute(Document.ns_table + "number-rows-repeated", 1048572),
                new XElement(Document.ns_table + "table-cell", new XAttribute(Document.ns_table + "number-columns-repeated", 4))));
            Assert.True(spreadsheet.Save(out _));

            Assert.Equal("4", Run("get_rows_count", "path=SampleData.ods", "table_name=Sheet1"));
        }

        [Fact]
        public void EditingSharedStyleLeavesItForOtherCells()
        {
            // D3 uses ce3. Recolouring D2 must leave that style and D3 as they were.
            Assert.Equal("ce3", Sheet()["D3"].Style);
            Assert.Equal("true", Run("set_cell_color_by_position", "path=SampleData.ods", "cell_position=D2", "foreground_color=#FF0000", "background_color=#00FF00"));

            var spreadsheet = new Spreadsheet(Book);
            var shared = spreadsheet.AutomaticStyles["ce3"];
            // The shared style still has no table-cell properties, and D3 still points at it.
            Assert.Null(shared.StyleTableCell);
            Assert.Equal("ce3", spreadsheet["Sheet1"]["D3"].Style);
            var own = spreadsheet.AutomaticStyles[spreadsheet["Sheet1"]["D2"].Style];
            Assert.Equal("#00FF00", own.StyleTableCell.BackgroundColor);
            // The new style copies the shared style's data-style-name, so D2 keeps its number
            // format.
            Assert.Equal(shared.CurrentElement.Attribute(Document.ns_style + "data-style-name").Value, own.CurrentElement.Attribute(Document.ns_style + "data-style-name").Value);
        }

        [Fact]
        public void RangeNeedsTwoQuotedCellsElseFileStaysAsItWas()
        {
            var before = File.ReadAllBytes(Book);
            // A range with unquoted sheet names, or with only one cell, is refused with "false".
            // The file's bytes stay identical.
            Assert.Equal("false", Run("add_define_range_name", "path=SampleData.ods", "range_name=R", "range=Sheet1.A1:Sheet1.B2"));
            Assert.Equal("false", Run("add_define_range_name", "path=SampleData.ods", "range_name=R", "range='Sheet1'.A1"));
            Assert.Equal(before, File.ReadAllBytes(Book));
        }

        [Fact]
        public void CellPositionsAndColumnNames()
        {
            // Columns read as base-26 numbers with A as 1, ignoring case. AB = 1×26+2 = 28, and zz
            // = 26×26+26 = 702.
            Cell.GetCellPosition("AB[12]", out int row, out int column);
            Assert.Equal((12, 28), (row, column));
            Cell.GetCellPosition("zz3", out row, out column);
            Assert.Equal((3, 702), (row, column));
            // A position without letters throws FormatException. An empty column name throws
            // ArgumentNullException.
            Assert.Throws<FormatException>(() => Cell.GetCellPosition("12", out _, out _));
            Assert.Throws<ArgumentNullException>(() => "".ColumnNameToNumber());
        }

        [Fact]
        public void SizeReadsUnitsAndDecimalCommaAndRefusesOtherText()
        {
            Assert.Equal("1.25cm", new Size("1,25cm").ToString());
            Assert.Equal("0.5in", new Size("0.5in").ToString());
            // A number without a unit, or a unit without a number, throws FormatException.
            Assert.Throws<FormatException>(() => new Size("12"));
            Assert.Throws<FormatException>(() => new Size("cm"));
        }

        [Fact]
        public void SavingToAnotherPathCopiesWholePackage()
        {
            var spreadsheet = new Spreadsheet(Book);
            spreadsheet["Sheet1"]["A1"].ChangeText("Title");
            string copy = Path.Combine(Folder, "copy.ods");
            // The copy must hold the same zip entries as the source and carry the change. The
            // source keeps "Name" in A1.
            Assert.True(spreadsheet.Save(copy, out _));

            using var original = ZipFile.OpenRead(Book);
            using var saved = ZipFile.OpenRead(copy);
            Assert.Equal(original.Entries.Select(e => e.FullName).OrderBy(n => n), saved.Entries.Select(e => e.FullName).OrderBy(n => n));
            Assert.Equal("Title", new Spreadsheet(copy)["Sheet1"]["A1"].ParagraphContent);
            Assert.Equal("Name", new Spreadsheet(Book)["Sheet1"]["A1"].ParagraphContent);
        }
    }
}
