/*
 * Builds candidate articles from a content node. It runs a fixed list of XPath queries for common
 * article wrappers and turns each matched node's non-empty children into one article. The queries
 * run in a set order, so matches from earlier selectors come first in the collection. A later
 * match whose child list equals a stored one is dropped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MireTix.Helper.Xml;
using MireTix.Importer.Base;

namespace MireTix.Discrete.General.Importer
{
    internal class GeneralNestedArticleSplitter
    {
        private readonly XmlDocument _doc;
        public GeneralNestedArticleSplitter(XmlDocument doc)
        {
            _doc = doc;
        }

        public virtual XmlArticleCollection Split(XmlNode contentNode)
        {
            var articles = new XmlArticleCollection();
            // A null content node yields an empty collection rather than an exception.
            if (contentNode != null)
            {
                // Each query searches all descendants, so a node matching several selectors, such
                // as an article element with class='article', is visited once per selector but
                // stored only once because of the duplicate check.
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//*[@class='article' or @id='article']"));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//article"));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//section"));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//*[@class='articlearea' or @id='articlearea']"));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//*[@class='block' or @id='block']"));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//*[@class='entry' or @id='entry']"));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//*[@class='content' or @id='content']"));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//*[@class='container' or @id='container']"));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(".//div[@id='main']"));
            }
            return articles;
        }

        /// <summary>
        /// Adds one article per node that has children, and nodes without children are skipped. If
        /// IsNodeEmpty filters out every child, an empty article is added unless an empty one is
        /// already stored.
        /// </summary>
        protected static void CheckAddNodeChilds(ICollection<XmlArticle> articles, XmlNodeList nodes)
        {
            if (nodes != null
                && nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    if (node.ChildNodes.Count > 0)
                    {
                        var childs = node.ChildNodes.Cast<XmlNode>().Where(x => !x.IsNodeEmpty()).ToList();
                        // Duplicates are found by comparing node lists item by item and in order,
                        // using XmlNode reference equality, so two different nodes with identical
                        // markup still count as distinct.
                        if (!articles.Any(a => a.ArticleNodes.SequenceEqual(childs)))
                            articles.Add(new XmlArticle(childs));
                    }
                }
            }
        }
    }
}
