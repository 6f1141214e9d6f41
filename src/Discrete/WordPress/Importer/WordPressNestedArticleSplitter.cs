/*
 * Splits WordPress content into articles by first taking the children of elements whose id holds
 * post- followed by digits or whose class contains the word post. It then appends the general
 * splitter's articles that are not already present.
 */
using System.Linq;
using System.Xml;
using MireTix.Discrete.General.Importer;
using MireTix.Helper.Xslt;
using MireTix.Importer.Base;

namespace MireTix.Discrete.WordPress.Importer
{
    internal sealed class WordPressNestedArticleSplitter : GeneralNestedArticleSplitter
    {
        public WordPressNestedArticleSplitter(XmlDocument doc)
            : base(doc)
        {
        }

        public override XmlArticleCollection Split(XmlNode contentNode)
        {

            var articles = new XmlArticleCollection();
            if (contentNode != null)
            {
                // Post selectors run before the general ones, so WordPress post wrappers come
                // first in the result.
                CheckAddNodeChilds(articles, contentNode.SelectNodes(@".//*[z:is-regex-match(@id, 'post-[0-9]+')]", XPathHelper.GetCommonFunctionsContext()));
                CheckAddNodeChilds(articles, contentNode.SelectNodes(@".//*[z:is-regex-match(@class, '\bpost\b')]", XPathHelper.GetCommonFunctionsContext()));

                // General results are filtered against the articles gathered so far to avoid
                // storing the same node list twice. ToList finishes the filter, which reads
                // articles, before anything is added to it.
                articles.AddRange(base.Split(contentNode).Where(b => !articles.Any(a => a.ArticleNodes.SequenceEqual(b.ArticleNodes))).ToList());
            }
            return articles;
        }
    }
}
