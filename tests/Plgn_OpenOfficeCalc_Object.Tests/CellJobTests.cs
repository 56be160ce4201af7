/*
 * Drives the cell commands end to end through Run, which calls a command by name with name=value
 * arguments and returns its text. Each test then reads the saved book back through Spreadsheet or
 * Sheet. Every command comes in four forms: row and column numbers, with a table name, with an
 * A1-style position, and with table plus position. Rows and columns count from 1, so row=2 col=1
 * is A2. The expected texts come from the sample book, such as Apple in A2 of the first sheet and
 * 42 in B1 of Sheet 2.
 */
using System.Linq;
using Plgn_OpenOfficeCalc_Object.ODF;
using Xunit;

namespace Plgn_OpenOfficeCalc_Object.Tests
{
    public class CellJobTests : Workbook
    {
        [Fact]
        public void ReadsCellByNumbersPositionAndTable()
        {
            Assert.Equal("Apple", Run("get_cell", "path=SampleData.ods", "row=2", "col=1"));
            // Table names match regardless of case: "sheet 2" and "SHEET 2" both find Sheet 2.
            Assert.Equal("42", Run("get_cell_by_table", "path=SampleData.ods", "row=1", "col=2", "table_name=sheet 2"));
            // A position may give its row in brackets (A[2]) or plain (A2). Both mean column A,
            // row 2.
            Assert.Equal("Apple", Run("get_cell_by_position", "path=SampleData.ods", "cell_position=A[2]"));
            Assert.Equal("Apple", Run("get_cell_by_position", "path=SampleData.ods", "cell_position=A2"));
            Assert.Equal("Second", Run("get_cell_by_table_and_position", "path=SampleData.ods", "table_name=SHEET 2", "cell_position=A1"));
            // A row past the data reads as an empty string rather than failing.
            Assert.Equal("", Run("get_cell", "path=SampleData.ods", "row=40", "col=1"));
            Assert.Equal("Apple", Sheet()["A2"].Value);
        }

        [Fact]
        public void ChangesCellText()
        {
            var spreadsheet = new Spreadsheet(Book);
            // C3 is filled and saved first, so cell_change must replace existing text rather than
            // fill an empty cell.
            spreadsheet["Sheet1"]["C3"].StringValue = "old";
            Assert.True(spreadsheet.Save(out _));
            Assert.Equal("true", Run("cell_change", "path=SampleData.ods", "row=3", "col=3", "cell_content=new"));
            Assert.Equal("new", Run("get_cell", "path=SampleData.ods", "row=3", "col=3"));

            // Text that begins with a number, such as "5 kg", is stored and read back unchanged.
            Assert.Equal("true", Run("cell_change", "path=SampleData.ods", "row=3", "col=2", "cell_content=5 kg"));
            Assert.Equal("true", Run("cell_change_by_table", "path=SampleData.ods", "row=1", "col=1", "table_name=Sheet 2", "cell_content=First"));
            Assert.Equal("true", Run("cell_change_by_position", "path=SampleData.ods", "cell_position=B[2]", "cell_content=eleven"));
            Assert.Equal("true", Run("cell_change_by_table_and_position", "path=SampleData.ods", "table_name=Sheet 2", "cell_position=B1", "cell_content=forty"));

            Assert.Equal("5 kg", Run("get_cell", "path=SampleData.ods", "row=3", "col=2"));
            Assert.Equal("eleven", Run("get_cell", "path=SampleData.ods", "row=2", "col=2"));
            // get_row_content_by_table joins the texts of the row's cells with ';'.
            Assert.Equal("First;forty", Run("get_row_content_by_table", "path=SampleData.ods", "row=1", "table_name=Sheet 2"));
        }

        [Fact]
        public void ColoursCellWithNewStyle()
        {
            // Each colour command answers "true". It gives the cell a style whose text colour and
            // background are the given values.
            Assert.Equal("true", Run("set_cell_color", "path=SampleData.ods", "row=1", "col=1", "foreground_color=#FF0000", "background_color=#FFFF00"));
            Assert.Equal("true", Run("set_cell_color_by_table", "path=SampleData.ods", "row=1", "col=1", "table_name=Sheet 2", "foreground_color=#00FF00", "background_color=#0000FF"));
            Assert.Equal("true", Run("set_cell_color_by_position", "path=SampleData.ods", "cell_position=B1", "foreground_color=#111111", "background_color=#222222"));
            Assert.Equal("true", Run("set_cell_color_by_table_and_position", "path=SampleData.ods", "table_name=Sheet 2", "cell_position=B1", "foreground_color=#333333", "background_color=#444444"));

            var spreadsheet = new Spreadsheet(Book);
            void AssertColours(string table, string position, string color, string background)
            {
                // The cell's Style names an automatic style. That style must carry both colours
                // and have Default as its parent.
                var style = spreadsheet.AutomaticStyles[spreadsheet[table][position].Style];
                Assert.Equal(color, style.StyleText.Color);
                Assert.Equal(background, style.StyleTableCell.BackgroundColor);
                Assert.Equal("Default", style.ParentStyleName);
            }
            AssertColours("Sheet1", "A1", "#FF0000", "#FFFF00");
            AssertColours("Sheet 2", "A1", "#00FF00", "#0000FF");
            AssertColours("Sheet1", "B1", "#111111", "#222222");
            AssertColours("Sheet 2", "B1", "#333333", "#444444");
        }

        [Fact]
        public void CommentsCellWithAndWithoutSettings()
        {
            // The height uses a decimal comma, which must come out as "2.5cm". The creation date
            // must land in dc:date in sortable form.
            const string settings = "json_annotation_settings={\"width\":\"4cm\",\"height\":\"2,5cm\",\"display\":true,\"creationDate\":\"2024-03-01T10:00:00\"}";
            Assert.Equal("true", Run("cell_add_annotation", "path=SampleData.ods", "row=2", "col=1", "annotation_author=Ann", "annotation_comment=Check", settings));
            // Settings may be empty, the text null, or JSON with only some keys. Only the keys
            // that are given become attributes.
            Assert.Equal("true", Run("cell_add_annotation_by_table", "path=SampleData.ods", "row=1", "col=1", "table_name=Sheet 2", "annotation_author=Bob", "annotation_comment=Two", "json_annotation_settings="));
            Assert.Equal("true", Run("cell_add_annotation_by_position", "path=SampleData.ods", "cell_position=B3", "annotation_author=Cid", "annotation_comment=Empty cell", "json_annotation_settings={\"display\":false}"));
            Assert.Equal("true", Run("cell_add_annotation_by_table_and_position", "path=SampleData.ods", "table_name=Sheet 2", "cell_position=B1", "annotation_author=Dan", "annotation_comment=Four", "json_annotation_settings=null"));

            var annotation = Sheet()["A2"].Annotations.Single();
            Assert.Equal("Ann", annotation.Creator);
            Assert.Equal(new[] { "Check" }, annotation.Paragraphs());
            Assert.Equal("4cm", annotation.CurrentElement.Attribute(Document.ns_svg + "width").Value);
            Assert.Equal("2.5cm", annotation.CurrentElement.Attribute(Document.ns_svg + "height").Value);
            Assert.Equal("true", annotation.CurrentElement.Attribute(Document.ns_office + "display").Value);
            Assert.Equal("2024-03-01T10:00:00", annotation.CurrentElement.Element(Document.ns_dc + "date").Value);
            // Adding a comment leaves the cell's own text as it was.
            Assert.Equal("Apple", Run("get_cell", "path=SampleData.ods", "row=2", "col=1"));

            var plain = Sheet("Sheet 2")["A1"].Annotations.Single();
            Assert.Equal("Bob", plain.Creator);
            // Without settings there is no svg:width, yet a creation date is still present.
            Assert.Null(plain.CurrentElement.Attribute(Document.ns_svg + "width"));
            Assert.NotNull(plain.CreationDate);
            // A display of false is written as the text "false", not left out.
            Assert.Equal("false", Sheet()["B3"].Annotations.Single().CurrentElement.Attribute(Document.ns_office + "display").Value);
            Assert.Equal(new[] { "Four" }, Sheet("Sheet 2")["B1"].Annotations.Single().Paragraphs());
        }
    }

    /// <summary>
    /// Returns the full text of each direct child that TextElements wraps as a Paragraph, in
    /// document order. The author and date are not in the list.
    /// </summary>
    internal static class AnnotationText
    {
        public static string[] Paragraphs(this ODF.Text.Annotation annotation) =>
            annotation.TextElements.OfType<ODF.Text.Paragraph>().Select(p => p.Text).ToArray();
    }
}
