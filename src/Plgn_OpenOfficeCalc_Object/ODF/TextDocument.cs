/*
 * Wraps the office:text body of a document. Load collects every paragraph element at any depth
 * into Paragraphs, and Replace rewrites the text held in those wrappers. Header and footer are
 * read and written on the first master page of the styles XML, and each write adds a paragraph
 * style with a random name to that document's automatic styles when the automatic-styles section
 * exists. Bookmark content is the run of sibling elements that follows a bookmark start, up to the
 * next bookmark end. AddImage embeds a file and appends a paragraph holding a frame and an image
 * at the end of the body.
 */
using Plgn_OpenOfficeCalc_Object.ODF.Draw;
using Plgn_OpenOfficeCalc_Object.ODF.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public class TextDocument : Document
    {
        /// <summary>
        /// Имя элемента
        /// </summary>
        public static XName ElementName => Document.ns_office + "text";
        /// <summary>
        /// Текущий обрабатываемый элемент
        /// </summary>
        public override XElement CurrentElement { get; protected set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="filePath"></param>
        public TextDocument(string filePath) : base(filePath)
        {
            CurrentElement = XContentDoc.Root.Element(Document.ns_office + "body").Element(ElementName);
            Load();
        }

        public string ParagraphContent
        {
            get
            {
                // Joins the Text of each loaded paragraph with Environment.NewLine. Paragraphs
                // added after Load are not included.
                return GetParagraphsText(Paragraphs);
            }
        }

        /// <summary>
        /// Параграфы в документе
        /// </summary>
        public List<Paragraph> Paragraphs { get; protected set; } = new List<Paragraph>();

        /// <summary>
        /// Загрузка данных
        /// </summary>
        public override void Load()
        {
            base.Load(XContentDoc.Root);
            Paragraphs = GetParagraphs(CurrentElement);
        }

        /// <summary>
        /// Замена текста
        /// </summary>
        /// <param name="findText"></param>
        /// <param name="newText"></param>
        public void Replace(string findText, string newText)
        {
            // Only paragraphs whose Text contains findText are visited. The paragraph's own text
            // and the text of each child text element are then checked and rewritten on their own.
            foreach (Paragraph item in Paragraphs.Where(p => p.Text.Contains(findText)))
            {
                if (item.TextNode.Contains(findText))
                {
                    var txt = item.TextNode;
                    // Every direct text node of the paragraph is removed, and the TextNode value
                    // is added back once through AddText with the replacement made.
                    item.CurrentElement.Nodes().OfType<XText>().Remove();
                    item.AddText(txt.Replace(findText, newText));
                }

                // Child elements get the same treatment, so a match that sits wholly inside one
                // span is replaced there.
                foreach (ITextElement subitem in item.TextElements.Where(t => t.TextNode.Contains(findText)))
                {
                    var txt = subitem.TextNode;
                    subitem.CurrentElement.Nodes().OfType<XText>().Remove();
                    subitem.AddText(txt.Replace(findText, newText));
                }

            }
        }
        #region Header-Footer

        /// <summary>
        /// Looked up again on every access, and only the first master page is used. Null when the
        /// styles XML has none.
        /// </summary>
        private XElement MasterPage => XStylesDoc.Descendants(ns_style + "master-page").FirstOrDefault();

        private List<Paragraph> GetParagraphs(XElement element)
        {
            // Uses Descendants, so paragraphs nested at any depth under the element are included
            // in document order.
            return element.Descendants().Where(e => Paragraph.ElementNames.Any(p => p == e.Name)).Select(e => new Paragraph(e)).ToList();
        }

        private string GetParagraphsText(List<Paragraph> paragraphs)
        {
            return String.Join(Environment.NewLine, paragraphs.Select(p => p.Text));
        }

        /// <summary>
        /// Колонтитул
        /// </summary>
        public string Header
        {
            get
            {
                // Empty when there is no master page or that page has no header.
                var element = MasterPage?.Element(ns_style + "header");
                if (element != null)
                {
                    return GetParagraphsText(GetParagraphs(element));
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Колонтитул
        /// </summary>
        public string Footer
        {
            get
            {
                var element = MasterPage?.Element(ns_style + "footer");
                if (element != null)
                {
                    return GetParagraphsText(GetParagraphs(element));
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Добавление колонтитула
        /// </summary>
        /// <param name="text"></param>
        public bool AddHeader(string text)
        {
            // Returns false only when the styles XML has no master page. Otherwise the header
            // holds exactly one new paragraph.
            if (MasterPage != null)
            {
                var element = MasterPage?.Element(ns_style + "header");
                if (element != null)
                {
                    // Removes only the child elements of an existing header, so bare text nodes
                    // directly under it stay.
                    element.Elements().Remove();
                }
                else
                {
                    // The header is the master page's first child, ahead of any footer.
                    element = new XElement(ns_style + "header");
                    MasterPage?.AddFirst(element);
                }

                var rnd = new Random();
                // Each call makes a new random style name. The paragraph refers to that name even
                // when no automatic-styles section exists to receive the style.
                var styleName = $"g_headerstyle_{rnd.Next(0, 100000)}";
                element.Add(new XElement(Paragraph.ElementParagraphName,
                    new XAttribute(ns_text + "style-name", styleName),
                    new XText(text)
                    ));

                var autoStylesElement = XStylesDoc.Descendants(ns_office + "automatic-styles").FirstOrDefault();
                if (autoStylesElement != null)
                {
                    autoStylesElement.Add(CreateHeaderFooterStyle(styleName));
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Создание стиля заголовка или сноски
        /// </summary>
        /// <param name="styleName"></param>
        /// <returns></returns>
        private XElement CreateHeaderFooterStyle(string styleName)
        {
            // Builds a paragraph-family style with line numbering off. Its tab stops sit at 8.5cm
            // (centred, half of 17cm) and 17cm (right-aligned).
            return new XElement(ns_style + "style",
           new XAttribute(ns_style + "name", styleName),
           new XAttribute(ns_style + "display-name", styleName),
           new XAttribute(ns_style + "family", "paragraph"),
           new XElement(ns_style + "paragraph-properties",
               new XAttribute(ns_text + "number-lines", "false"),
               new XAttribute(ns_text + "line-number", "0"),
               new XElement(ns_style + "tab-stops",
                   new XElement(ns_style + "tab-stop", new XAttribute(ns_style + "position", "8.5cm"), new XAttribute(ns_style + "type", "center")),
                   new XElement(ns_style + "tab-stop", new XAttribute(ns_style + "position", "17cm"), new XAttribute(ns_style + "type", "right"))
               )
           )
            );
        }

        /// <summary>
        /// Добавление колонтитула
        /// </summary>
        /// <param name="text"></param>
        public bool AddFooter(string text)
        {
            // Works like AddHeader, except that a new footer is added as the master page's last
            // child.
            if (MasterPage != null)
            {
                var element = MasterPage?.Element(ns_style + "footer");
                if (element != null)
                {
                    element.Elements().Remove();
                }
                else
                {
                    element = new XElement(ns_style + "footer");
                    MasterPage?.Add(element);
                }

                var rnd = new Random();
                var styleName = $"g_footerstyle_{rnd.Next(0, 100000)}";
                element.Add(new XElement(Paragraph.ElementParagraphName,
                    new XAttribute(ns_text + "style-name", styleName),
                    new XText(text)
                    ));

                var autoStylesElement = XStylesDoc.Descendants(ns_office + "automatic-styles").FirstOrDefault();
                if (autoStylesElement != null)
                {
                    autoStylesElement.Add(CreateHeaderFooterStyle(styleName));
                }
                return true;
            }

            return false;
        }
        #endregion

        #region Bookmarks
        /// <summary>
        /// Получить содержимое текста по имени закладки
        /// </summary>
        /// <param name="bookmarkName">Наименование закладки</param>
        /// <returns></returns>
        public string GetBookmark(string bookmarkName)
        {
            // Finds the first bookmark-start element at any depth whose text:name equals the given
            // name.
            var element = CurrentElement.Descendants().FirstOrDefault(e => new[] { BookmarkStart.ElementName }.Any(p => p == e.Name) && e.Attribute(Document.ns_text + "name")?.Value == bookmarkName);
            if (element != null)
            {
                // Joins the first direct text node of each sibling element between the start and
                // the next bookmark end. Elements with no text add "", and bare text nodes between
                // the markers are not read.
                return String.Join("", GetElementsBetween(element, BookmarkEnd.ElementName).Select(e => e.Nodes().OfType<XText>().FirstOrDefault()?.Value ?? ""));
            }
            return String.Empty;
        }

        /// <summary>
        /// Изменить содержимое закладки по имени
        /// </summary>
        /// <param name="bookmarkName"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public bool ChangeBookmarkContent(string bookmarkName, string text)
        {

            var element = CurrentElement.Descendants().FirstOrDefault(e => new[] { BookmarkStart.ElementName }.Any(p => p == e.Name) && e.Attribute(Document.ns_text + "name")?.Value == bookmarkName);
            if (element != null)
            {
                // Removes the sibling elements between the markers. The single new span is then
                // placed right after the bookmark start.
                GetElementsBetween(element, BookmarkEnd.ElementName).Remove();
                var textElement = new TextElementSpan();
                textElement.AddText(text);
                element.AddAfterSelf(textElement.CurrentElement);
                return true;
            }
            // False when no bookmark start has that name, and the document is left as it was.
            return false;
        }

        /// <summary>
        /// Получить значения всех элементов расположенных после закладочки заканчивая концом закладки
        /// </summary>
        /// <param name="stopElementName">Наименование после стоящего элемента закладки, поиск дочерних элементов прекращается</param>
        /// <returns></returns>
        private List<XElement> GetElementsBetween(XElement currentElement, XName stopElementName)
        {
            var retList = new List<XElement>();
            // Walks only forward siblings of the start element. For start, span A, span B, end it
            // returns [A, B]. With no end among the siblings it runs to the last sibling.
            if (currentElement.Name != stopElementName)
            {
                var nextElement = currentElement.NodesAfterSelf().OfType<XElement>().FirstOrDefault();
                if (nextElement != null && nextElement.Name != stopElementName)
                {
                    retList.Add(nextElement);
                    // Each level recurses into the next sibling, so the recursion depth equals the
                    // number of elements collected.
                    retList = retList.Concat(GetElementsBetween(nextElement, stopElementName)).ToList();
                }
            }

            return retList;
        }
        #endregion

        /// <summary>
        /// Добавление рисунка в документ
        /// </summary>
        /// <param name="imageFileName"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void AddImage(string imageFileName, Size width, Size height)
        {
            // The extension names the type in any case; any other extension is labelled image/jpeg.
            var imageType = System.IO.Path.GetExtension(imageFileName).ToLowerInvariant() switch { ".png" => "image/png", ".gif" => "image/gif", ".bmp" => "image/bmp", _ => "image/jpeg" };
            // UploadImage receives the file and its MIME type, and the href it returns goes into
            // the image element.
            var href = UploadImage(imageFileName, imageType);

            Paragraph paragraph = new Paragraph();
            var image = new DrawImage(new XElement(DrawImage.ElementName))
            {
                Href = href,
                Type = "simple",
                Show = "embed",
                Actuate = "onLoad",
                MimeType = imageType
            };

            var rnd = new Random();
            // A random name with a number from 0 to 99999 for the frame's automatic style, which
            // is added to AutomaticStyles before the frame refers to it.
            var styleName = $"g_frame_{rnd.Next(0, 100000)}";

            var frameStyle = Frame.GetDefaultStyle(styleName);
            this.AutomaticStyles.CurrentElement.Add(frameStyle);
            // Every frame added this way gets the name "NewFrame" and is anchored to its
            // paragraph.
            var frame = new Frame(new XElement(Frame.ElementName))
            {
                Name = "NewFrame",
                StyleName = styleName,
                AnchorType = "paragraph",
                Width = width,
                Height = height,
                ZIndex = 0
            };
            frame.CurrentElement.Add(image.CurrentElement);
            paragraph.CurrentElement.Add(frame.CurrentElement);
            // The paragraph goes at the end of the body and is not added to Paragraphs until Load
            // runs again.
            this.CurrentElement.Add(paragraph.CurrentElement);
        }
    }
}
