/*
 * Represents one content page in the crawl tree: its parent, children, articles and resources,
 * plus lazily loaded text and an XML document. Content is read from disk once and cached, and
 * Document is built once from that cached text. Two pages are equal when their absolute URIs
 * match, which is what Contains in the page collections and the importer's cycle check rely on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using MireTix.Discrete.Base;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Helper;

namespace MireTix.Results
{
    [DebuggerDisplay("URI = {Uri.AbsoluteUri}; Dummy = {IsDummy}")]
    public class ImportedPage : ImportedBase, IEquatable<ImportedPage>
    {
        private string _title;
        private string _cachedContent;
        private XmlDocument _document;

        public ImportedPage(Main.HtmlImportResult importResult, UriResourceInformation info, ImportedPage parent)
            : base(importResult, info)
        {
            // The parent is fixed at construction, so a page stays under whichever page created
            // it.
            ParentPage = parent;
            ChildPages = new ImportedPageCollection(importResult);
            Articles = new ImportedArticleCollection(importResult);
            Resources = new ImportedResourceCollection(importResult);
        }

        public ImportedPage ParentPage { get; private set; }
        public ImportedPageCollection ChildPages { get; private set; }
        public ImportedArticleCollection Articles { get; private set; }
        public ImportedResourceCollection Resources { get; private set; }

        public string Title
        {
            get
            {
                // Uses the stored title, or else the file name without extension, cut to 250
                // characters and then trimmed; with no title, ".../about.html" gives "about".
                var title = StringHelper.LimitLength(string.IsNullOrEmpty(_title)
                    ? Path.GetFileNameWithoutExtension(Uri.AbsoluteUri.LocalPath)
                    : _title, 250).Trim();

                if (string.IsNullOrEmpty(title))
                {
                    // An empty result, such as for a file named ".html", falls back to the last
                    // segment of the source folder split on backslashes: "C:\Sites\Demo\" gives
                    // "Demo", and a path with no segments gives the Home resource.
                    var folderNames = ImportResult.ImportConfiguration.SourceFolderPath.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    if (folderNames.Length <= 0)
                        return Properties.Resources.Home;
                    return folderNames[folderNames.Length - 1];
                }
                return title;
            }
            internal set { _title = value; }
        }

        public string Description { get; internal set; }
        public string Keywords { get; internal set; }
        public string Generator { get; internal set; }
        public string FilePath
        {
            get { return Uri.AbsoluteUri.LocalPath; }
        }

        public string FileName
        {
            get { return Path.GetFileName(Uri.AbsoluteUri.LocalPath); }
        }

        public bool HasChildPages { get { return ChildPages.Count > 0; } }

        public bool HasArticles { get { return Articles.Count > 0; } }

        public bool HasResources { get { return Resources.Count > 0; } }

        public string Content
        {
            get
            {
                // Cached after the first read; a missing file caches an empty string, so a file
                // created later is not picked up.
                if (_cachedContent == null)
                {
                    if (File.Exists(Uri.AbsoluteUri.LocalPath))
                    {
                        var content = StringFromFileReader.ReadAllText(Uri.AbsoluteUri.LocalPath);
                        // The raw text passes through HtmlParserBase.ParseInput before caching, so
                        // Content is not the exact file text.
                        _cachedContent = HtmlParserBase.ParseInput(content);
                    }
                    else
                    {
                        _cachedContent = string.Empty;
                    }
                }
                return _cachedContent;
            }
        }

        internal XmlDocument Document
        {
            get
            {
                if (_document == null)
                {
                    // A discrete is chosen from the configuration and the cached Content, and its
                    // parser builds the document once.
                    var discrete = DiscreteFactory.CreateDiscrete(ImportResult.ImportConfiguration, Content);
                    _document = discrete.CreateHtmlParser().CreateDocument(Content);
                }
                return _document;
            }
        }

        public bool IsEmpty
        {
            get
            {
                // hint: resources will be inside articles.
                return !HasArticles && !HasChildPages;
            }
        }

        /// <summary>
        /// Compares absolute URIs, so the same file reached through different
        /// UriResourceInformation values still counts as one page.
        /// </summary>
        public bool Equals(ImportedPage other)
        {
            return other != null && other.Uri != null && Uri.AbsoluteUri.Equals(other.Uri.AbsoluteUri);
        }
    }
}
