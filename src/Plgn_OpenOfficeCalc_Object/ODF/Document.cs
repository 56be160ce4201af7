/*
 * Base class for an OpenDocument zip package. The constructor reads content.xml, styles.xml and
 * META-INF/manifest.xml into XDocuments; subclasses supply CurrentElement and the parameterless
 * Load; Save writes all three documents back into the archive. Edits made through element wrappers
 * change only these in-memory documents until Save. UploadImage is the exception: it writes the
 * picture into the archive at once. The static namespace fields build the qualified names that all
 * wrapper classes use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Ionic.Zip;
using Plgn_OpenOfficeCalc_Object.ODF.Text;

namespace Plgn_OpenOfficeCalc_Object.ODF
{
    public abstract class Document : IContentElement
    {
        #region Namespaces
        public static XNamespace ns_office = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
        public static XNamespace ns_style = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
        public static XNamespace ns_svg = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";
        public static XNamespace ns_table = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";
        public static XNamespace ns_text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
        public static XNamespace ns_xlink = "http://www.w3.org/1999/xlink";
        public static XNamespace ns_fo = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
        public static XNamespace ns_xhtml = "http://www.w3.org/1999/xhtml";
        public static XNamespace ns_draw = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
        public static XNamespace ns_dc = "http://purl.org/dc/elements/1.1/";
        public static XNamespace ns_meta = "urn:oasis:names:tc:opendocument:xmlns:meta:1.0";
        public static XNamespace ns_loext = "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0";
        public static XNamespace ns_manifest = "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0";
        #endregion

        protected readonly string _filePath;
        public List<Font> FontFaceDecls { get; private set; } = new List<Font>();

        public virtual XDocument XContentDoc { get; protected set; } = new XDocument();
        public virtual XDocument XStylesDoc { get; protected set; } = new XDocument();
        public virtual XDocument XManifestDoc { get; protected set; } = new XDocument();

        public Document(string filePath)
        {
            _filePath = filePath;
            // Load(string) is virtual and runs inside this constructor, so an override executes
            // before any derived constructor body runs.
            Load(filePath);
        }

        /// <summary>
        /// Automatic styles
        /// </summary>
        public AutomaticStyles AutomaticStyles
        {
            get;
            private set;
        }

        /// <summary>
        /// Load document
        /// </summary>
        /// <param name="element"></param>
        public virtual void Load(XElement element)
        {
            // Both FontFaceDecls and AutomaticStyles are replaced, not merged, on each call.
            FontFaceDecls = Font.GetFontFaceDecls(element);
            AutomaticStyles = new AutomaticStyles(element.Element(ODF.AutomaticStyles.ElementName));
        }

        public abstract XElement CurrentElement
        {
            get;
            protected set;
        }

        static Dictionary<XName, Type> _textElementTypes = null;

        /// <summary>
        /// Types of content element associated with XML elements
        /// </summary>
        public static Dictionary<XName, Type> TextElementTypes
        {
            get
            {
                if (_textElementTypes == null)
                {
                    // Built on first access. Every non-abstract type in this assembly that
                    // implements ITextElement and has a DisplayName becomes an entry.
                    _textElementTypes = typeof(Document).Assembly.GetTypes()
                        .Where(t => t.GetInterfaces().Contains(typeof(ITextElement)) && !t.IsAbstract && t.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName != null)
                        .ToDictionary(t =>
                        {
                            string[] names = t.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName.Split(':');
                            // A DisplayName without a colon maps into the text namespace.
                            // "office:annotation" maps into the office namespace. Any other prefix
                            // maps into the text namespace with its local part, so "text:span" and
                            // "span" give the same key, and ToDictionary throws on such
                            // duplicates.
                            return names?.Length == 1 ? ns_text + names[0] : names?[0] == "office" ? ns_office + names[1] : ns_text + names?[1];
                        }, m => m);
                }
                return _textElementTypes ?? new Dictionary<XName, Type>();
            }
        }

        public abstract void Load();

        public IContentElement Parent
        {
            get { return null; }
        }

        /// <summary>
        /// Upload image to the opendocument archive as a file and register them in the manifest
        /// </summary>
        /// <param name="pathToImage">Image path</param>
        /// <param name="mimeType">MIME type</param>
        /// <returns>Relative path to image for saving pictureFrame</returns>
        public virtual string UploadImage(string pathToImage, string mimeType)
        {
            // Create temp file
            string tempFileName = $"{Guid.NewGuid()}{Path.GetExtension(pathToImage)}"; // randomize name to add new file 
            // The copy gets a GUID name in the source image's folder, which keeps its name apart
            // from existing picture entries and leaves the source file in place.
            string newPath = Path.Combine(Path.GetDirectoryName(pathToImage), tempFileName);
            File.Copy(pathToImage, newPath);

            // The archive at _filePath is rewritten immediately. The manifest entry added below
            // changes only XManifestDoc and reaches disk on the next Save.
            using (var templateFile = ZipFile.Read(_filePath))
            {
                // Add new file to archive
                templateFile.AddFile(newPath, "Pictures");

                // Save changes
                templateFile.Save(_filePath);
            }

            // Add new file to manifest
            string fullPath = "Pictures/" + tempFileName;
            XManifestDoc.Root.Add(new XElement(ns_manifest + "file-entry",
                new XAttribute(ns_manifest + "full-path", fullPath),
                new XAttribute(ns_manifest + "media-type", mimeType)
                ));

            // Delete temp file
            File.Delete(newPath);

            // For a .png source the result looks like "Pictures/<guid>.png", the path a frame
            // refers to.
            return fullPath;
        }

        protected virtual void Load(string path)
        {
            using (var templateFile = ZipFile.Read(path))
            {
                ZipEntry entry = templateFile["content.xml"];
                using (MemoryStream output = new MemoryStream())
                {
                    entry.Extract(output);
                    // Extract leaves the stream position at its end, so each stream is rewound
                    // before parsing.
                    output.Seek(0, SeekOrigin.Begin);
                    XContentDoc = XDocument.Load(output);
                }

                entry = templateFile["styles.xml"];
                using (MemoryStream output = new MemoryStream())
                {
                    entry.Extract(output);
                    output.Seek(0, SeekOrigin.Begin);
                    XStylesDoc = XDocument.Load(output);
                }

                entry = templateFile["META-INF/manifest.xml"];
                using (MemoryStream output = new MemoryStream())
                {
                    entry.Extract(output);
                    output.Seek(0, SeekOrigin.Begin);
                    XManifestDoc = XDocument.Load(output);
                }
            }
        }

        public virtual bool Save(out string message)
        {
            return Save(_filePath, out message);
        }

        public virtual bool Save(string filePath, out string message)
        {
            try
            {
                // Saving to another path first copies the current archive there, replacing any
                // file already at that path, so untouched entries and uploaded images carry over.
                // _filePath is not changed, so a later Save without a path still writes the
                // original.
                if (filePath != _filePath)
                {
                    if (File.Exists(filePath))
                        File.Delete(filePath);

                    File.Copy(_filePath, filePath);
                }

                using (ZipFile templateFile = ZipFile.Read(filePath))
                {
                    SaveEntry(templateFile, XContentDoc.ToString(), "content.xml");
                    SaveEntry(templateFile, XStylesDoc.ToString(), "styles.xml");
                    SaveEntry(templateFile, XManifestDoc.ToString(), "META-INF/manifest.xml");

                    templateFile.Save(filePath);
                }

                message = String.Empty;
                return true;
            }
            catch (System.IO.IOException)
            {
                // An IOException, such as the file being open in another program, returns a fixed
                // Russian message asking the user to close the file and retry. Any other exception
                // returns its own message. Both cases return false.
                message = "Файл открыт в другом приложении, сохранение невозможно. Закройте файл в другом приложении и повторите операцию";
                return false;
            }
            catch (Exception e)
            {
                message = e.Message;
                return false;
            }
        }

        protected virtual void SaveEntry(Ionic.Zip.ZipFile templateFile, string contentXml, string entryName)
        {
            // The old entry is removed first so the new one does not collide with its name. The
            // stream is left open because the zip library reads it when templateFile.Save runs.
            templateFile.RemoveEntry(entryName);
            MemoryStream contentXmlStream = new MemoryStream(Encoding.UTF8.GetBytes(contentXml));
            contentXmlStream.Seek(0, SeekOrigin.Begin);
            templateFile.AddEntry(entryName, contentXmlStream);
        }

        public void Add(IContentElement contentElement)
        {
            CurrentElement.Add(contentElement.CurrentElement);
        }
    }
}
