/*
 * Holds everything one import run produces: the configuration it ran with, the root pages and the
 * full page list, all resources and articles, page titles and the parsed menu. Each collection
 * starts empty and gets this result as its owner, so items added to it later can reach the
 * configuration.
 */
using System.Collections.Generic;
using MireTix.Results;

namespace MireTix.Main
{
    public class HtmlImportResult
    {
        public HtmlImportResult(HtmlImportConfiguration importConfiguration)
        {
            ImportConfiguration = importConfiguration;
            PageTitles = new List<string>();
            RootPages = new ImportedPageCollection(this);
            AllResources = new ImportedResourceCollection(this);
            AllPages = new ImportedPageCollection(this);
            AllArticles = new ImportedArticleCollection(this);
        }

        /// <summary>
        /// Only the entry page, which has no parent, goes into RootPages; AllPages holds that page
        /// and every page found under it.
        /// </summary>
        public ImportedPageCollection RootPages { get; private set; }
        public ImportedPageCollection AllPages { get; private set; }
        public ImportedResourceCollection AllResources { get; private set; }
        public ImportedArticleCollection AllArticles { get; private set; }
        public HtmlImportConfiguration ImportConfiguration { get; private set; }
        public List<string> PageTitles { get; private set; }
        public Menu Menu { get; internal set; }
    }
}
