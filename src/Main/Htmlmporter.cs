/*
 * Imports a folder of HTML files in two passes: a breadth-first crawl from the first index.* file
 * found, then a per-page importer run over every collected page. Import calls doProcessFiles
 * first, which parses the menu from the entry file, queues the entry page, and for each dequeued
 * page extracts its links. Each link is sorted into content (a new page, queued in turn), resource
 * (attached to the linking page) or unknown (dropped). doParsePages runs only once the crawl is
 * done, walking AllPages in insertion order. Link lists are cached per page URI for the importer's
 * lifetime, so a second Import on the same instance reuses them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Sgml;
using MireTix.Discrete.Base;
using MireTix.Helper;
using MireTix.Importer.Base;
using MireTix.Parser;
using MireTix.Parser.Menu;
using MireTix.Properties;
using MireTix.Results;

namespace MireTix.Main
{
    public class Htmlmporter
    {
        /// <summary>
        /// Raised only from protectedExecute around link extraction; with no subscriber, exceptions
        /// there propagate out of Import.
        /// </summary>
        public event EventHandler<ImportEventArgs> UnhandledException;

        public event EventHandler<ImportEventArgs> ParsingPage;

        public event EventHandler<ImportEventArgs> ImportedPage;
        public event EventHandler<ImportEventArgs> ProcessingResource;

        /// <summary>
        /// Passed to every ResourceParser as its per-document loop limit.
        /// </summary>
        public const int MaximumLoopCountPerHtmlDocument = 50000;

        /// <summary>
        ///     Cache for index.html > linked pages
        /// </summary>
        readonly Dictionary<Uri, UriResourceInformation[]> _cachedChildPageFiles
            = new Dictionary<Uri, UriResourceInformation[]>();

        readonly HtmlImportConfiguration _configuration;

        public Htmlmporter(HtmlImportConfiguration configuration)
        {
            _configuration = configuration;
        }

        public HtmlImportResult Import()
        {
            var result = doProcessFiles();
            doParsePages(result);
            return result;
        }

        private HtmlImportResult doProcessFiles()
        {
            var result = new HtmlImportResult(_configuration);

            // Find the index.html.
            var entryResource = getEntrySourceFileUri();

            // Parse the menu.
            processMenu(result, entryResource);

            // Create the queue
            var queue = new Queue<ImportedPage>();
            // Add the entry URL
            queue.Enqueue(processFile(result, null, entryResource, UriType.Content));

            while (queue.Count > 0)
            {
                // Pull next item from queue.
                var page = queue.Dequeue();

                // Process...
                var childUris = protectedExecute(() => detectChildPageFiles(page), new ImportEventArgs(result, null, page));
                // A null array means protectedExecute swallowed an error; an empty one means no
                // links, or an SGML failure that was cached as empty.
                if (childUris == null || childUris.Length <= 0) continue;
                // And add new childs to the queue.
                foreach (var childUri in childUris)
                {
                    // processFile returns a page only for a content file seen for the first time,
                    // so resources, unknown links and repeat links are never queued.
                    var importResult = processFile(result, page, childUri, getUriType(childUri));
                    if (importResult != null && !importResult.IsDummy)
                        queue.Enqueue(importResult);
                }
            }
            return result;
        }

        private static void processMenu(HtmlImportResult result, UriResourceInformation resourceInformation)
        {
            result.Menu = MenuParserController.ParseMenu(result, resourceInformation);
        }

        private void doParsePages(HtmlImportResult result)
        {
            foreach (var page in result.AllPages)
            {
                if (page.IsDummy) continue;

                // The discrete is built from each page's own content, so different pages can get
                // different importers.
                var discrete = DiscreteFactory.CreateDiscrete(_configuration, page.Content);
                var pageImporter = discrete.CreateImporter(page);
                pageImporter.Import();

                // Copying the delegate to a local first means a subscriber removed between the
                // null check and the call cannot cause a null call.
                var eh = ImportedPage;
                if (eh != null)
                    eh(this, new ImportEventArgs(result, page.Uri, page));
            }
        }

        private UriResourceInformation getEntrySourceFileUri()
        {
            var dirInfo = new DirectoryInfo(_configuration.SourceFolderPath);
            // With AllDirectories an index file in any subfolder matches too; only the first
            // returned entry is used, and the order GetFiles returns is not guaranteed.
            var entryPages = dirInfo.GetFiles("index.*", SearchOption.AllDirectories);
            if (entryPages == null || entryPages.Length <= 0)
                throw new Exception(Resources.Htmlmporter_NoIndexHtml);

            var source = StringFromFileReader.ReadAllText(entryPages[0].FullName);
            var discrete = DiscreteFactory.CreateDiscrete(_configuration, source);
            // The first Uri is the entry file itself, the second the folder that contains it.
            return new UriResourceInformation(discrete, entryPages[0].FullName,
                new Uri(entryPages[0].FullName),// absolute
                new Uri(entryPages[0].DirectoryName),// relative
                UriType.Content, null, null);
        }

        /// <summary>
        /// Content yields a new page or null, Resource records the file and yields null, Unknown
        /// yields null, and any other enum value throws.
        /// </summary>
        ImportedPage processFile(HtmlImportResult result, ImportedPage parentPage, UriResourceInformation uri, UriType uriType)
        {
            switch (uriType)
            {
                case UriType.Content:
                    return processContentFile(result, parentPage, uri);
                case UriType.Resource:
                    processResourceFile(result, parentPage, uri);
                    break;
                case UriType.Unknown:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException("uriType");
            }
            return null;
        }

        private void processResourceFile(HtmlImportResult result, ImportedPage parentPage, UriResourceInformation uri)
        {
            var eh = ProcessingResource;
            if (eh != null)
                eh(this, new ImportEventArgs(result, uri, null));

            var resource = getCreateResource(result, uri);
            if (resource != null)
            {
                // parentPage is set here, because the entry is processed as content and resources
                // only arrive as links of a dequeued page.
                parentPage.Resources.AddDistinct(resource);
                result.AllResources.AddDistinct(resource); // Add to global list
            }
        }

        private ImportedPage processContentFile(HtmlImportResult result, ImportedPage parentPage, UriResourceInformation uri)
        {
            // Raise event
            var eh = ParsingPage;
            if (eh != null)
                eh(this, new ImportEventArgs(result, uri, null));

            // Null means the file is missing or the page is already known; in the latter case only
            // its VirtualUris grew, so each file becomes a page once and keeps the first parent
            // that linked it.
            var page = getCreatePage(result, parentPage, uri);
            if (page == null)
                return null;

            // The ancestor walk compares absolute URIs, whereas the lookup in getCreatePage
            // compares UriResourceInformation values, so this catches a page reached again through
            // a differently built URI.
            if (isCycleReference(page))
                return null;

            // Add to the list
            if (parentPage == null)
            {
                // Pages are added to AllPages only after the cycle check, so a rejected page is
                // never recorded and a later link to it builds a fresh one.
                result.RootPages.AddDistinct(page);
                result.AllPages.AddDistinct(page);
            }
            else
            {
                parentPage.ChildPages.AddDistinct(page);
                result.AllPages.AddDistinct(page);
            }

            return page;
        }

        private static ImportedResource getCreateResource(HtmlImportResult result, UriResourceInformation uri)
        {
            var fi = new FileInfo(uri.AbsoluteUri.LocalPath);
            if (!fi.Exists) return null;

            // Dummies are allowed in the lookup, so a dummy already listed is reused instead of
            // being duplicated.
            var resource = result.AllResources.GetResourceByUri(uri, true);
            if (resource == null)
                return new ImportedResource(result, uri); // New!
            
            // already found, update uri to track virtual urls
            resource.VirtualUris.Add(uri);
            return resource;
        }

        private static ImportedPage getCreatePage(HtmlImportResult result, ImportedPage parentPage, UriResourceInformation uri)
        {
            var fi = new FileInfo(uri.AbsoluteUri.LocalPath);
            if (!fi.Exists) return null;
            
            var page = result.AllPages.GetPageByUri(uri, true);
            if (page == null)
            {
                // The new page is not added to any list here; processContentFile does that after
                // the cycle check.
                return new ImportedPage(result, uri, parentPage) { IsDummy = false }; // New
            }
            // already found, update uri to track virtual urls
            page.VirtualUris.Add(uri);
            // An already known page returns null, so the second link neither queues it again nor
            // gives it a second parent.
            return null;
        }

        /// <summary>
        /// A missing file is Unknown, a file with no extension a Resource, a listed extension
        /// Content, and anything else a Resource; for example "News.HTM" gives "htm" and so
        /// Content, while "logo.png" gives Resource.
        /// </summary>
        private static UriType getUriType(UriResourceInformation uri)
        {
            if (File.Exists(uri.AbsoluteUri.LocalPath))
            {
                // Resource types
                var ext = Path.GetExtension(uri.AbsoluteUri.LocalPath);
                if (string.IsNullOrEmpty(ext))
                {
                    return UriType.Resource; // Save as resource
                }

                // GetExtension keeps the leading dot, so ".HTM" becomes "htm" before matching.
                ext = ext.ToLowerInvariant().Trim('.');
                // check special extensions
                switch (ext)
                {
                        // Content can be "parent" thus applied
                        // as child of the last page.
                    case "php":
                    case "html":
                    case "htm":
                    case "aspx":
                    case "asp":
                    case "xml":
                    case "xhtml":
                        return UriType.Content;
                }
                return UriType.Resource;
            }
            return UriType.Unknown;
        }

        /// <summary>
        /// Walks up the ParentPage chain; for a chain A to B, a new page for A created with parent
        /// B finds A two steps up and returns true.
        /// </summary>
        private static bool isCycleReference(ImportedPage page)
        {
            if (page != null)
            {
                var parentPage = page.ParentPage;
                while (parentPage != null)
                {
                    if (page.Equals(parentPage))
                        return true;
                    parentPage = parentPage.ParentPage;
                }
            }
            return false;
        }

        UriResourceInformation[] detectChildPageFiles(ImportedPage page)
        {
            UriResourceInformation[] result;
            // A cached page skips parsing entirely, including pages whose parse failed earlier.
            if (_cachedChildPageFiles.TryGetValue(page.Uri.AbsoluteUri, out result))
                return result;
            var discrete = DiscreteFactory.CreateDiscrete(_configuration, page.Content);
            try
            {
                var parser = new ResourceParser(_configuration, discrete, page.Uri, page.Content, MaximumLoopCountPerHtmlDocument);

                var links = parser.ExtractLinksFromHtml(false);

                // ToArray runs twice, so the caller gets a separate array from the cached one.
                _cachedChildPageFiles[page.Uri.AbsoluteUri] = links.ToArray(); // Cache add
                return links.ToArray();
            }
            catch (SgmlParseException sgmlException)
            {
                // SGML errors are only traced and cached as an empty list, so the page adds no
                // children and is not parsed again; any other exception goes to protectedExecute.
                System.Diagnostics.Trace.TraceWarning("Ignoring exception during SGML parsing: {0}", sgmlException);
                result = new UriResourceInformation[0];
                _cachedChildPageFiles[page.Uri.AbsoluteUri] = result; // Cache add
                return result;
            }
        }

        /// <summary>
        /// With no handler the method runs once and any exception escapes. Otherwise each failure
        /// is stored in eventArgs.Error and the event is raised. If the handler sets Retry the
        /// method runs again, else default(T) (null for arrays) is returned. The same eventArgs
        /// object is reused across retries, so Retry stays set until the handler clears it.
        /// </summary>
        T protectedExecute<T>(Func<T> method, ImportEventArgs eventArgs)
        {
            var eh = UnhandledException;
            if (eh == null)
                return method();

            while (true)
            {
                // loop
                try
                {
                    return method();
                }
                catch (Exception x)
                {
                    eventArgs.Error = x;
                    eh(this, eventArgs);
                    if (eventArgs.Retry) continue;
                    break;
                }
            }
            return default(T);
        }
    }
}
