/*
 * Checks that TextDocument can read, edit and save an ODT file. Each test works on its own
 * temporary copy of Sample.odt, changes it in memory, saves it, and reopens the file to prove the
 * changes reached disk.
 */
using System;
using System.IO;
using System.Linq;
using Plgn_OpenOfficeCalc_Object.ODF;
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using Xunit;

namespace Plgn_OpenOfficeCalc_Object.Tests
{
    public class TextDocumentTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".odt");

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh Guid-named copy,
        /// and Dispose removes it afterwards.
        /// </summary>
        public TextDocumentTests() => File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "Sample.odt"), _path);

        public void Dispose() => File.Delete(_path);

        [Fact]
        public void ReadsEditsAndSavesTextDocument()
        {
            var doc = new TextDocument(_path);
            Assert.Equal(new[] { "Report", "Dear customer, your order is ready.", "Total: 100 EUR", "Signed: Nobody" }, doc.Paragraphs.Select(p => p.Text));
            Assert.Equal("Nobody", doc.GetBookmark("signer"));

            doc.Replace("customer", "client");
            doc.Replace("100", "250");
            Assert.True(doc.AddHeader("Monthly"));
            // Changing the bookmark also changes the fourth paragraph's text, as the reopened
            // document shows.
            Assert.True(doc.ChangeBookmarkContent("signer", "Alice"));
            // The out message becomes the assertion text, so a failed save reports its reason.
            Assert.True(doc.Save(out string message), message);

            var saved = new TextDocument(_path);
            Assert.Equal(new[] { "Report", "Dear client, your order is ready.", "Total: 250 EUR", "Signed: Alice" }, saved.Paragraphs.Select(p => p.Text));
            Assert.Equal("Alice", saved.GetBookmark("signer"));
            Assert.Equal("Monthly", saved.Header);
            Assert.False(saved.ChangeBookmarkContent("missing", "x"));
        }

        [Fact]
        public void AddsImageWithNeutralPictureStyle()
        {
            string picture = Path.ChangeExtension(_path, ".png");
            // Only these four bytes are written, since the test checks the picture style rather
            // than the image data.
            File.WriteAllBytes(picture, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
            var doc = new TextDocument(_path);
            doc.AddImage(picture, new Size("2cm"), new Size("1cm"));
            Assert.True(doc.Save(out string message), message);

            // Single requires exactly one graphic-properties element among the reopened document's
            // automatic styles.
            var style = new TextDocument(_path).AutomaticStyles.CurrentElement.Descendants(Document.ns_style + "graphic-properties").Single();
            Assert.Equal("100%", style.Attribute(Document.ns_draw + "gamma").Value);
        }
    }
}
