/*
 * Drives plug-in commands against a fresh copy of SampleData.ods through the inherited Run helper,
 * then checks each reply string. Where a command writes, the test reopens Book with Spreadsheet
 * and inspects the saved XML. The base class gives every test its own temporary folder, so edits
 * made by one test never reach another.
 */
using System;
using System.IO;
using System.Linq;
using Plgn_OpenOfficeCalc_Object.ODF;
using Xunit;

namespace Plgn_OpenOfficeCalc_Object.Tests
{
    public class SheetJobTests : Workbook
    {
        [Fact]
        public void NamesRange()
        {
            // The space is dropped from the name and the " - " separator becomes ":", so "My
            // Range" is stored as "MyRange" over 'Sheet 2'.A1:'Sheet 2'.B1. Single fails if the
            // command added a second database range.
            Assert.Equal("true", Run("add_define_range_name", "path=SampleData.ods", "range_name=My Range", "range='Sheet 2'.A1 - 'Sheet 2'.B1"));

            var range = new DatabaseRange(new Spreadsheet(Book).CurrentElement.Descendants(DatabaseRange.ElementName).Single());
            Assert.Equal("MyRange", range.Name);
            Assert.Equal("'Sheet 2'.A1:'Sheet 2'.B1", range.TargetRangeAddress);
        }

        [Fact]
        public void CountsRowsAndColumns()
        {
            // An empty table_name counts the first sheet, which is four rows by four columns,
            // while Sheet 2 has one row and two columns.
            Assert.Equal("4", Run("get_rows_count", "path=SampleData.ods", "table_name="));
            Assert.Equal("1", Run("get_rows_count", "path=SampleData.ods", "table_name=Sheet 2"));
            Assert.Equal("4", Run("get_cols_count", "path=SampleData.ods", "table_name="));
            Assert.Equal("2", Run("get_cols_count", "path=SampleData.ods", "table_name=Sheet 2"));
        }

        [Fact]
        public void ReadsRow()
        {
            Assert.Equal("Name;Quantity;Price;Date", Run("get_row_content", "path=SampleData.ods", "row=1"));
            Assert.Equal("Second;42", Run("get_row_content_by_table", "path=SampleData.ods", "row=1", "table_name=Sheet 2"));
            // Unlike the count commands, an empty table name here yields an empty string rather
            // than the first sheet's row.
            Assert.Equal("", Run("get_row_content_by_table", "path=SampleData.ods", "row=1", "table_name="));
        }

        [Fact]
        public void SetsRowHeightOnThatRowOnly()
        {
            // Row numbers are 1-based, so row=2 lands on rows[1]. That row gets its own automatic
            // style, while the other three rows keep ro1 at 0.178in.
            Assert.Equal("true", Run("set_row_height", "path=SampleData.ods", "row=2", "height=1.2cm", "table_name="));

            var spreadsheet = new Spreadsheet(Book);
            var rows = spreadsheet["Sheet1"].Rows;
            Assert.Equal("1.2cm", spreadsheet.AutomaticStyles[rows[1].Style].StyleRow.RowHeight.ToString());
            Assert.Equal("0.178in", spreadsheet.AutomaticStyles[rows[0].Style].StyleRow.RowHeight.ToString());
            Assert.Equal(new[] { "ro1", "ro1", "ro1" }, rows.Where((r, i) => i != 1).Select(r => r.Style));
        }

        [Fact]
        public void SetsColumnWidthOnThatColumnOnly()
        {
            // col=2 splits the column entries into repeats of 1, 1 and 2, starting at columns 1, 2
            // and 3. Only the second entry gets the 3cm style, and the column count stays four.
            Assert.Equal("true", Run("set_col_width", "path=SampleData.ods", "col=2", "width=3cm", "table_name="));

            var spreadsheet = new Spreadsheet(Book);
            var columns = spreadsheet["Sheet1"].Columns;
            Assert.Equal(new[] { 1, 2, 3 }, columns.Select(c => c.ColumnIndexStart));
            Assert.Equal(new[] { 1, 1, 2 }, columns.Select(c => c.NumberOfRepeatedColumns));
            Assert.Equal("3cm", spreadsheet.AutomaticStyles[columns[1].Style].StyleTableColumn.ColumnWidth.ToString());
            Assert.Equal("co1", columns[2].Style);
            Assert.Equal("4", Run("get_cols_count", "path=SampleData.ods", "table_name="));
        }

        [Fact]
        public void ConvertsThroughLibreOffice()
        {
            Run("cell_change", "path=SampleData.ods", "row=3", "col=2", "cell_content=edited");
            Directory.CreateDirectory(Path.Combine(Folder, "out"));
            // The converter path is resolved five folders above the test output directory.
            string swriter = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/libreoffice"));

            // The CSV is named after the source workbook rather than the output_path file name, so
            // the test reads SampleData.csv from the out folder.
            Assert.Equal("true", Run("convert", "path=SampleData.ods", "output_path=out/result.csv", "swriter_path=" + swriter));

            var lines = File.ReadAllLines(Path.Combine(Folder, "out", "SampleData.csv"));
            Assert.Equal("Name,Quantity,Price,Date", lines[0]);
            // The edit at row 3, column 2 shows up as the second field of the third CSV line;
            // StartsWith leaves the Date field unchecked.
            Assert.StartsWith("Pear,edited,3,", lines[2]);
        }
    }
}
