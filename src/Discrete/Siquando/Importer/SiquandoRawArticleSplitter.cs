/*
 * Splits a Siquando content node into articles in four passes over a deep copy of the node. The
 * first pass cuts the direct children into runs that start at headings or at paragraph or
 * column-container divs. The second replaces each column container with the children of its
 * columns, and the third merges headline and content articles. The last replaces paragraph divs
 * with their children. Each pass rewrites the article node lists and hands them on, so the order
 * of the passes matters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MireTix.Helper.Xml;
using MireTix.Importer.Base;

namespace MireTix.Discrete.Siquando.Importer
{
    internal class SiquandoRawArticleSplitter
    {
        private readonly XmlDocument _doc;

        public SiquandoRawArticleSplitter(XmlDocument doc)
        {
            _doc = doc;
        }

        /// <summary>
        /// contentNode must not be null, since it is cloned without a check.
        /// </summary>
        public XmlArticleCollection Split(XmlNode contentNode)
        {
            // Working on a deep clone leaves the caller's tree untouched; the resulting article
            // nodes belong to the detached copy.
            var selectedNode = contentNode.CloneNode(true);
            var articleCollection = doFirstRawSplitting(selectedNode); //  Raw
            articleCollection = doFurtherSplitUpContainers(articleCollection); //  + container
            articleCollection = articleCollection.DoCombineHeadlineAndContent(); //  + mixed
            // Column flattening runs earlier, so paragraph divs inside columns reach this pass as
            // top-level nodes it can unwrap.
            articleCollection = doSplitUpParagraphs(articleCollection); //  + paragraphs
            return articleCollection;
        }

        #region private static methods

        /// <summary>
        /// Walks the direct children in document order and starts a new article at each splitter,
        /// which becomes that article's first node. Children h2, p, div.paragraph, p give the
        /// articles [h2, p] and [div.paragraph, p]. Text and comment nodes fall into the default
        /// case and stay in the running article.
        /// </summary>
        private static XmlArticleCollection doFirstRawSplitting(XmlNode contentNode)
        {
            var acls = new XmlArticleCollection();
            XmlArticle article = null;
            foreach (XmlNode node in contentNode.ChildNodes)
            {
                bool isNewSplitter;
                switch (node.Name.ToLowerInvariant())
                {
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "h5":
                    case "h6":
                        isNewSplitter = true;
                        break;
                    case "div":
                        // Only divs marked as paragraph or column container start a new article;
                        // other divs stay in the current one.
                        isNewSplitter = node.HasAttributeWithValue("class", "paragraph") || node.HasAttributeWithValue("class", "columncontainer");
                        break;
                    default:
                        isNewSplitter = false;
                        break;
                }

                // Closes the current article before a splitter; at the first child none exists
                // yet, so a leading heading simply opens the first article.
                if (isNewSplitter
                    && article != null)
                {
                    acls.Add(article);
                    article = null;
                }

                if (article == null)
                {
                    article = new XmlArticle();
                }
                article.ArticleNodes.Add(node);
            }
            // Flushes the last open article; it is null only when the node had no children, which
            // gives an empty collection.
            if (article != null)
            {
                acls.Add(article);
            }
            return acls;
        }

        /// <summary>
        /// Rebuilds each article's node list, replacing a column container with the children of its
        /// columns in column order while other nodes keep their place. The same XmlArticle objects
        /// are reused in the new collection.
        /// </summary>
        private static XmlArticleCollection doFurtherSplitUpContainers(IEnumerable<XmlArticle> articleNodes)
        {
            var acls = new XmlArticleCollection();

            foreach (var xmlArticle in articleNodes)
            {
                var splittedNodes = new List<XmlNode>();
                foreach (XmlNode node in xmlArticle.ArticleNodes)
                {
                    // The self:: axis makes this match only when the node itself is a div with
                    // class exactly 'columncontainer'; for any other node, text included, the
                    // result is empty.
                    var containers = node.SelectNodes("self::div[@class='columncontainer']/div[@class='column']");
                    if (containers != null
                        && containers.Count > 0)
                    {
                        foreach (XmlNode c in containers)
                        {
                            var childs = c.ChildNodes;
                            if (childs.Count > 0)
                            {
                                splittedNodes.AddRange(childs.Cast<XmlNode>());
                            }
                        }
                        // The container itself is dropped even when no column has children, so an
                        // empty column container vanishes.
                        continue;
                    }
                    splittedNodes.Add(node);
                }
                xmlArticle.ArticleNodes.Clear();
                xmlArticle.ArticleNodes.AddRange(splittedNodes);
                acls.Add(xmlArticle);
            }
            return acls;
        }

        /// <summary>
        /// Replaces each node that passes the div/class/paragraph check with its children in place
        /// and leaves other nodes unchanged. [h2, div.paragraph(p, img)] becomes [h2, p, img], and
        /// a matching node with no children is dropped.
        /// </summary>
        private static XmlArticleCollection doSplitUpParagraphs(IEnumerable<XmlArticle> articles)
        {
            var acls = new XmlArticleCollection();

            foreach (var a in articles)
            {
                var splittedNodes = new List<XmlNode>();
                foreach (XmlNode node in a.ArticleNodes)
                {
                    if (node.HasAttributeWithValue("div", "class", "paragraph"))
                    {
                        var childs = node.ChildNodes;
                        if (childs.Count > 0)
                        {
                            splittedNodes.AddRange(childs.Cast<XmlNode>());
                        }
                    }
                    else
                    {
                        splittedNodes.Add(node);
                    }
                }
                a.ArticleNodes.Clear();
                a.ArticleNodes.AddRange(splittedNodes);
                acls.Add(a);
            }
            return acls;
        }

        #endregion
    }
}
