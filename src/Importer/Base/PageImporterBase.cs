/*
 * Drives the import of one page. Import reads the title and meta data, asks the subclass to detect
 * articles, then runs a fixed sequence of empty-article removal, headline merging, attribute
 * stripping and HTML cleaning before handing the articles to the subclass's article importer.
 * Cleaning places each article node in a temporary wrapper element so the node can be rewritten,
 * and the subclass hook CleanHtml runs after the shared cleanup. Chosen titles are also added to
 * ImportResult.PageTitles, which is shared by every page of the import result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MireTix.Discrete.Base;
using MireTix.Importer.Base;
using MireTix.Importer.Helper;
using MireTix.Results;
using MireTix.Helper.Xml;
using System.Xml;
using System.Text.RegularExpressions;
using MireTix.Helper;
using System.Web;
using System.Diagnostics;
using MireTix.Parser;

namespace MireTix.Importer.Base
{
    #region PageImporterBase Class

	/// <summary>
	/// Basisklasse für den Import der Seitendaten.
	/// </summary>
    internal abstract class PageImporterBase
    {
        #region Constructor
        
        /// <summary>
        /// Initialisiert eine neue Instanz der Importer-Klasse.
        /// </summary>
        protected PageImporterBase(ImportedPage page)
        {
            this.Page = page;
        }

		#endregion Constructor

        #region Protected Methods

        protected abstract ArticleImporterBase GetArticleImporter();

        protected abstract ContentNodeDetectorBase GetContentNodeDetector();

        /// <summary>
        /// Erkennt die Artikel eines HTML-Dokumentes aus einem speziellen CMS.
        /// </summary>
        /// <returns>Collection der Artikel</returns>
        protected abstract XmlArticleCollection DetectArticles();

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Importiert die Seite.
        /// </summary>
        public virtual void Import()
        {
            this.ParseTitle();
            this.ParseMetaInfos();

            XmlArticleCollection articles = this.DetectArticles();
            articles = articles.RemoveEmptyArticles();
            articles.DoCombineHeadlineAndContent();
            articles = articles.RemoveEmptyArticles();
            // Style, class and id attributes are gone before any cleaning, so CleanHtml overrides
            // cannot rely on them.
            articles.RemoveAttributes("style", "class", "id");

            // Removal, merging and cleaning are repeated afterwards, because cleaning removes
            // empty nodes and spans and can leave articles empty or headlines separated.
            this.cleanHtml(articles);

            articles = articles.RemoveEmptyArticles();
            articles = articles.RemoveEmptyArticles();
            articles.DoCombineHeadlineAndContent();
            articles = articles.RemoveEmptyArticles();
            this.cleanHtml(articles);

            this.GetArticleImporter().Import(articles);
        }

        private void cleanHtml(IEnumerable<XmlArticle> articles)
        {
            if (articles != null)
            {
                foreach (XmlArticle xmlArticle in articles)
                {
                    if (xmlArticle != null)
                    {
                        List<XmlNode> list = new List<XmlNode>();
                        foreach (XmlNode node in xmlArticle.ArticleNodes)
                        {
                            // Nodes without an owner document are not wrapped and so are dropped
                            // from the article, since the node list is rebuilt only from wrapped
                            // results.
                            XmlDocument doc = node.OwnerDocument;
                            if (doc != null)
                            {
                                XmlElement wrapper = doc.CreateElement("dummy");

                                // Putting the node in a throwaway wrapper lets cleanup steps
                                // replace or unwind the node itself; whatever the wrapper holds
                                // afterwards, possibly several nodes or none, replaces the
                                // original node.
                                node.Remove();

                                wrapper.AppendChild(node);

                                doCleanHtml(node);
                                this.CleanHtml(node);

                                list.AddRange(wrapper.ChildNodes.Cast<XmlNode>());
                            }
                        }
                        xmlArticle.ArticleNodes.Clear();
                        xmlArticle.ArticleNodes.AddRange(list);
                    }
                }
            }
        }

        private static void doCleanHtml(XmlNode articleNode)
        {
            if (articleNode != null)
            {
                articleNode.RemoveEmptyNodes();
                articleNode.UnwindNestedDivs();
                articleNode.RemoveChildNodesOfName("span");
                articleNode.RemoveEmptyNodes();
            }
        }

        /// <summary>
        /// Ermittelt Metainformationen, wie Description, Keywords etc. aus dem HTML-Code.
        /// </summary>
        protected virtual void ParseMetaInfos()
        {
            PageMetaInfos metaInfos = PageMetaInfoParser.Parse(this.Page.Document);
            this.Page.Description = metaInfos.Description;
            this.Page.Keywords = metaInfos.Keywords;
            this.Page.Generator = metaInfos.Generator;
        }

        /// <summary>
        /// Sucht den Titel der Seite.
        /// </summary>
        protected virtual void ParseTitle()
        {
            if (Page.Document != null)
            {
                XmlNode titleNode = Page.Document.SelectSingleNode("//title");
                if (titleNode != null)
                {
                    this.Page.Title = this.getPageTitleIntelli(titleNode);
                }

                // If there is no title element or it yields an empty title, the first h1 to h6 in
                // document order is used instead.
                if (string.IsNullOrEmpty(this.Page.Title))
                {
                    XmlNode heading = Page.Document.SelectSingleNode(".//h1 | .//h2 | .//h3 | .//h4 | .//h5 | .//h6");
                    if (heading != null)
                    {
                        this.Page.Title = this.getPageTitleIntelli(heading);
                    }
                }
            }
        }

        private string getPageTitleIntelli(XmlNode node)
        {
            string retTitle = string.Empty;

            string decodedTitle = HttpUtility.HtmlDecode(node.InnerText);
            if (decodedTitle != null)
            {
                // The title is split at ' - ', ':', ' | ', ' » ', ' « ' and ' ← '; captured
                // separators show up as pieces too, but they are too short after trimming to pass
                // the length filter.
                string[] split = Regex.Split(decodedTitle, @"(\s-\s)|(:)|(\s\|\s)|(\s»\s)|(\s«\s)|(\s←\s)");
                if (split.Length > 1)
                {
                    // The first piece longer than three characters after trimming wins and is
                    // recorded; for 'FAQ - Company Name', 'FAQ' has only three characters, so
                    // 'Company Name' is chosen.
                    foreach (string s in split.Where(f => f.Trim().Length > 3))
                    {
                        this.Page.ImportResult.PageTitles.Add(s.Trim());
                        retTitle = s.Trim();
                        break;
                    }
                }
                else
                {
                    retTitle = decodedTitle.Trim();
                }
            }

            // If no piece qualifies, as with 'A: B', the full decoded title is used only when
            // PageTitles does not already contain it; otherwise an empty string is returned and
            // ParseTitle falls back to a heading.
            if (string.IsNullOrEmpty(retTitle) && !this.Page.ImportResult.PageTitles.Contains(decodedTitle))
            {
                this.Page.ImportResult.PageTitles.Add(decodedTitle);
                retTitle = decodedTitle;
            }

            return retTitle;

        }

        /// <summary>
        /// Hook for subclasses, empty here. It runs on every article node after the shared cleanup,
        /// and ArticleImporterBase also calls it on each article's combined content.
        /// </summary>
        public virtual void CleanHtml(XmlNode contentNode)
        {
        }

        #endregion

        #region Properties

        public ImportedPage Page { get; private set; }

        protected XmlDocument Doc
        {
            [DebuggerStepThrough]
            get { return this.Page.Document; }
        }
	
	#endregion Properties
    }
    #endregion PageImporterBase Class
}
