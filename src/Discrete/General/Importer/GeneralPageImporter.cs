/*
 * Generic page importer that finds the page's content node and splits it into articles. It tries a
 * nested split first, then a flat split, and finally takes the whole body as one article. The base
 * class Import cleans the result and hands it to a GeneralArticleImporter for the same page.
 */
using System;
using MireTix.Discrete.General.MenuParser;
using MireTix.Importer.Base;
using MireTix.Importer.Helper;
using MireTix.Results;
using MireTix.Helper.Xml;
using MireTix.Helper;
using System.Xml;
using Sgml;
using System.Web;
using MireTix.Parser;

namespace MireTix.Discrete.General.Importer
{
    internal class GeneralPageImporter : PageImporterBase
    {
        public GeneralPageImporter(ImportedPage page)
            : base(page)
        {    
        }

        #region Protected Methods

        protected override ArticleImporterBase GetArticleImporter()
        {
            return new GeneralArticleImporter(this.Page);
        }

        protected override ContentNodeDetectorBase GetContentNodeDetector()
        {
            return new GeneralContentNodeDetector(Doc);
        }

        /// <summary>
        /// Erkennt die Artikel eines HTML-Dokumentes aus einem speziellen CMS.
        /// </summary>
        /// <returns>Collection der Artikel</returns>
        protected override XmlArticleCollection DetectArticles()
        {
            XmlNode contentNode = GetContentNodeDetector().Detect();

            XmlArticleCollection articles = new GeneralNestedArticleSplitter(this.Doc).Split(contentNode);
            // An empty nested split falls through to the flat splitter on the same content node.
            if (articles.Count <= 0)
            {
                articles = new GeneralFlatArticleSplitter(this.Doc).Split(contentNode);
            }

            if (articles.Count <= 0)
            {
                // Last resort: the body's children become a single article, so DetectArticles
                // returns at least one article whenever the document has a body element.
                articles = GetFullBody();
            }

            return articles;
        }

        protected XmlArticleCollection GetFullBody()
        {
            // fetch all from body
            XmlArticleCollection ret = new XmlArticleCollection();
            XmlNode body = Doc.SelectSingleNode("//body");

            if (body != null)
            {
                // The collection stays empty when there is no body, as with the empty documents
                // that HtmlParserBase returns for empty, binary or unparsable input.
                ret.Add(new XmlArticle(body.ChildNodes));
            }
            return ret;
        }
        #endregion
    }
}
