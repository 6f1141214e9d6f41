/*
 * Turns the detected XML articles of one page into ImportedArticle results. For each article it
 * sets the heading, the cleaned inner HTML and the links to known resources and pages, then
 * records the article on the page and in the overall import result. Content cleaning and resource
 * extraction both look up the discrete for the page's configuration and HTML, reusing the one the
 * factory cached if there is one.
 */
using System;
using System.Collections.Generic;
using MireTix.Discrete.Base;
using MireTix.Discrete.General.Importer;
using MireTix.Discrete.General.HtmlParser;
using MireTix.Importer.Helper;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Results;
using System.Xml;
using MireTix.Helper.Xml;

namespace MireTix.Importer.Base
{
    internal abstract class ArticleImporterBase
    {
        protected ArticleImporterBase(ImportedPage page)
        {
            this.Page = page;
        }

        /// <summary>
        /// Importiert die Artikel aus der Collection.
        /// </summary>
        /// <param name="articles">Artikel die importiert werden sollen</param>
        public virtual void Import(XmlArticleCollection articles)
        {
            // Articles are handled in collection order, and each becomes one ImportedArticle;
            // nothing is filtered out at this stage.
            foreach (XmlArticle article in articles)
            {
                ImportedArticle importedArticle = new ImportedArticle(Page.ImportResult);

                this.ParseTitle(importedArticle, article);
                this.ParseContent(importedArticle, article);
                // Resources are read from the HtmlContent that ParseContent has just set, so this
                // call must come after it.
                this.ParseResources(importedArticle, importedArticle.HtmlContent);

                Page.Articles.Add(importedArticle);
                Page.ImportResult.AllArticles.Add(importedArticle);
            }
        }

        public ImportedPage Page { get; private set; }

        /// <summary>
        /// Sucht den Titel von einem Artikel
        /// </summary>
        /// <param name="article">Artikel</param>
        /// <param name="xmlArticle">Artikelknoten</param>
        protected virtual void ParseTitle(ImportedArticle article, XmlArticle xmlArticle)
        {
            article.Heading = xmlArticle.GetHeadline();
        }

        /// <summary>
        /// Sucht den Content von einem Artikel.
        /// </summary>
        /// <param name="article">Artikel</param>
        /// <param name="xmlArticle">Artikelknoten</param>
        protected virtual void ParseContent(ImportedArticle article, XmlArticle xmlArticle)
        {
            DiscreteBase discrete = DiscreteFactory.CreateDiscrete(this.Page.ImportResult.ImportConfiguration, this.Page.Content);
            // Only the importer's CleanHtml is used here, applied to the article's combined node,
            // so no page is passed in.
            PageImporterBase importer = discrete.CreateImporter(null);
            
            XmlNode xmlNode = xmlArticle.GetAsOneExcludingHeadline();
            // CleanHtml changes the node in place before its inner XML is read.
            importer.CleanHtml(xmlNode);

            article.HtmlContent = xmlNode.SafeGetInnerXml();
        }

        protected virtual void ParseResources(ImportedArticle article, string htmlContent)
        {
            DiscreteBase discrete = DiscreteFactory.CreateDiscrete(this.Page.ImportResult.ImportConfiguration, this.Page.Content);

            ResourceParser parser = new ResourceParser(this.Page.ImportResult.ImportConfiguration, discrete, this.Page.Uri, htmlContent, Htmlmporter.MaximumLoopCountPerHtmlDocument);
            // A null or empty list leaves all three link lists of the article unchanged.
            List<UriResourceInformation> uris = parser.ExtractLinksFromHtml(false);
            if (uris != null && uris.Count > 0)
            {
                foreach (UriResourceInformation uri in uris)
                {
                    if (uri.IsResourceUri)
                    {
                        ImportedResource res = this.Page.ImportResult.AllResources.GetResourceByUri(uri, true);
                        if (res != null)
                        {
                            article.LinkedRessources.Add(res);
                        }
                    }

                    ImportedPage page = this.Page.ImportResult.AllPages.GetPageByUri(uri, false);
                    if (page != null)
                    {
                        article.LinkedPages.Add(page);
                    }

                    // Non-resource URIs that still match a known resource go to LinkedOthers, so a
                    // URI can land in LinkedRessources or in LinkedOthers, but never in both.
                    ImportedResource others = uri.IsResourceUri ? null : this.Page.ImportResult.AllResources.GetResourceByUri(uri, true);
                    if (others != null)
                    {
                        article.LinkedOthers.Add(others);
                    }
                }
            }
        }
    }
}
