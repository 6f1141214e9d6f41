/*
 * Represents an article taken from a page: a heading, its HTML body and three link collections for
 * resources, pages and other targets, all owned by the same import result. Articles have no URI of
 * their own, because the base receives null. The collection type is a plain list that only
 * remembers its import result.
 */
using System.Collections.Generic;
using MireTix.Main;

namespace MireTix.Results
{
    public class ImportedArticle : ImportedBase
    {
        public ImportedArticle(HtmlImportResult importResult)
            : base(importResult, null)
        {
            LinkedRessources = new ImportedResourceCollection(importResult);
            LinkedPages = new ImportedPageCollection(importResult);
            LinkedOthers = new ImportedResourceCollection(importResult);
        }

        public string Heading { get; set; }
        public string HtmlContent { get; set; }
        public ImportedResourceCollection LinkedRessources { get; private set; }
        public ImportedResourceCollection LinkedOthers { get; private set; }
        public ImportedPageCollection LinkedPages { get; private set; }

        public bool HasResources
        {
            // Counts LinkedRessources only; links in LinkedOthers are reported separately by
            // HasOthers.
            get { return LinkedRessources.Count > 0; }
        }

        public bool HasOthers { get { return LinkedOthers.Count > 0; } }
    }

    public class ImportedArticleCollection : List<ImportedArticle>
    {
        public ImportedArticleCollection(HtmlImportResult importResult)
        {
            ImportResult = importResult;
        }

        public HtmlImportResult ImportResult { get; private set; }
    }
}
