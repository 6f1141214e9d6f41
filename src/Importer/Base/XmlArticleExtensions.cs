/*
 * Article-level operations for a page split into articles: detecting headlines by the element
 * names h1 to h6, merging an article that holds only a headline with the content that follows it,
 * pruning empty nodes and articles, and stripping attributes throughout.
 * DoCombineHeadlineAndContent relies on HasOnlyHeadline, HasAnyHeadline and AppendOther. The
 * headline helpers share coreGetHeadline, so the text searched for and the text removed are the
 * same. Several methods change articles in place and move node references between articles rather
 * than copying them.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using MireTix.Helper.Xml;
using MireTix.Helper.Xslt;

namespace MireTix.Importer.Base
{
  internal static class XmlArticleExtensions
  {
    public static bool HasOnlyHeadline(this XmlArticle article)
    {
      // Only an article with exactly one node can qualify; a second node, even an empty one, makes
      // the result false.
      return article != null && article.ArticleNodes.Count == 1 && doHasOnlyOneHeadline(article.ArticleNodes[0]);
    }

    private static bool doHasOnlyOneHeadline(XmlNode xmlNode)
    {
      if (xmlNode.ContainsHeadline())
      {
        // A node that holds a headline counts as headline-only if it has no children, if all its
        // children are text or whitespace, or if no direct child is a link with href or an image
        // with src; deeper links and images are not inspected.
        if (!xmlNode.HasChildNodes)
        {
          return true;
        }

        if (xmlNode.ChildNodes.AreType(XmlNodeType.Text, XmlNodeType.Whitespace))
        {
          return true;
        }

        return !xmlNode.ChildNodes.Cast<XmlNode>().Any(n => n.HasNameAndAttribute("a", "href")) &&
               !xmlNode.ChildNodes.Cast<XmlNode>().Any(n => n.HasNameAndAttribute("img", "src"));
      }

      return xmlNode.ChildNodes.Count == 1 && doHasOnlyOneHeadline(xmlNode.ChildNodes[0]);
    }

    public static bool HasAnyHeadline(this XmlArticle article)
    {
      return article != null && article.ArticleNodes.Any(articleNode => articleNode.ContainsHeadline());
    }

    public static string GetHeadline(this XmlArticle article)
    {
      if (article == null)
      {
        return null;
      }

      XmlNode node = article.GetAsOne();
      return coreGetHeadline(node);
    }

    private static string coreGetHeadline(XmlNode node)
    {
      if (node.IsName("h1", "h2", "h3", "h4", "h5", "h6"))
      {
        return node.InnerText;
      }

      // Falls back to the first h1 to h6 descendant in document order, and returns null when there
      // is none.
      XmlNode headline = node.SelectSingleNode(@".//h1 | .//h2 | .//h3 | .//h4 | .//h5 | .//h6");
      if (headline != null)
      {
        return headline.InnerText;
      }

      return null;
    }

    public static bool ContainsHeadline(this XmlNode node)
    {
      if (node != null)
      {
        return node.IsName("h1", "h2", "h3", "h4", "h5", "h6") || node.SelectSingleNode(@".//h1 | .//h2 | .//h3 | .//h4 | .//h5 | .//h6") != null;
      }

      return false;
    }

    public static XmlArticle AppendOther(this XmlArticle article, XmlArticle other)
    {
      // Moves the node references, which leaves other with no nodes.
      article.ArticleNodes.AddRange(other.ArticleNodes);
      other.ArticleNodes.Clear();
      return article;
    }

    public static XmlNode GetAsOneExcludingHeadline(this XmlArticle article)
    {
      XmlNode node = article.GetAsOne();
      if (node != null)
      {
        // The headline is the text of the first h1 to h6 in the combined node: for
        // <h1>News</h1><p>Body</p> it is News, and the h1 is then removed.
        string headline = coreGetHeadline(node);

        bool mutated;
        do
        {
          mutated = false;
          foreach (XmlNode childNode in node.ChildNodes)
          {
            if (childNode.ContainsHeadline())
            {
              // Only direct children whose whole text equals the headline are removed, so a
              // wrapper holding the headline plus body text stays; with no headline text, every
              // child that holds a headline is removed.
              if (string.IsNullOrEmpty(headline) || childNode.InnerText == headline)
              {
                node.RemoveChild(childNode);
                mutated = true;
                // Removing a node while enumerating ChildNodes disturbs the enumeration, so the
                // scan restarts after each removal until a pass removes nothing.
                break;
              }
            }
          }
        } while (mutated);
      }

      return node;
    }

    public static XmlArticleCollection RemoveEmptyArticles(this XmlArticleCollection articles)
    {
      if (articles == null || articles.Count <= 0)
      {
        return articles;
      }

      // Filters each article's node list in place and leaves null articles and articles without
      // nodes out of the returned collection; a null or empty input is returned as it is.
      XmlArticleCollection result = new XmlArticleCollection();
      foreach (XmlArticle article in articles)
      {
        if (article != null)
        {
          List<XmlNode> articleNodesWithContent = new List<XmlNode>();
          foreach (XmlNode articleNode in article.ArticleNodes)
          {
            if (!articleNode.IsNodeEmptyIncludingChilds())
            {
              articleNodesWithContent.Add(articleNode);
            }
          }

          article.ArticleNodes.Clear();
          article.ArticleNodes.AddRange(articleNodesWithContent);
          if (article.ArticleNodes.Count > 0)
          {
            result.Add(article);
          }
        }
      }

      return result;
    }

    public static void RemoveAttributes(this XmlArticleCollection articles, params string[] attributeNames)
    {
      foreach (string attributeName in attributeNames)
      {
        articles.RemoveAttributes(attributeName);
      }
    }

    public static void RemoveAttributes(this XmlArticleCollection articles, string attributeName)
    {
      if (articles != null && articles.Count > 0)
      {
        foreach (XmlArticle article in articles)
        {
          if (article != null)
          {
            foreach (XmlNode node in article.ArticleNodes)
            {
              node.RemoveAttribute(attributeName);
              // Covers the node itself and the descendants selected by the z:is-non-empty XPath
              // function; the attribute name is inserted into the expression unchanged.
              XmlNodeList allWithAttribute = node.SelectNodes(string.Format(".//*[z:is-non-empty(@{0})]", attributeName), XPathHelper.GetCommonFunctionsContext());
              if (allWithAttribute != null)
              {
                foreach (XmlNode oneOfThem in allWithAttribute)
                {
                  oneOfThem.RemoveAttribute(attributeName);
                }
              }
            }
          }
        }
      }
    }

    public static XmlArticleCollection DoCombineHeadlineAndContent(this XmlArticleCollection articles)
    {
      Trace.TraceInformation("- Before: ----------------");
      Trace.TraceInformation(articles.GetAsOne().SafeGetOuterXml());
      Trace.TraceInformation("--------------------------");

      XmlArticleCollection result = new XmlArticleCollection();
      for (int i = 0; i < articles.Count; i++)
      {
        XmlArticle article = articles[i];
        // The last article has no successor, so it is added unchanged unless it is null.
        XmlArticle nextArticle = i < articles.Count - 1 ? articles[i + 1] : null;
        if (nextArticle == null)
        {
          if (article != null)
          {
            result.Add(article);
          }

          continue;
        }

        // For example, [H, C, D], where H holds only a headline and C has none, gives [H+C, D]; a
        // headline-only article that is followed by another headline stays separate.
        if (article.HasOnlyHeadline() && !nextArticle.HasAnyHeadline())
        {
          // combine them:
          article.AppendOther(nextArticle);
          // Nulls the absorbed slot in the input collection, so the next iteration adds nothing
          // for it, because HasOnlyHeadline returns false for null.
          articles[i + 1] = null;
          result.Add(article);
        }
        else if (article != null)
        {
          result.Add(article);
        }
      }

      // The branches above already skip null entries, so this pass only guards against them.
      result.RemoveAll(x => x == null);

      Trace.TraceInformation("- After: -----------------");
      Trace.TraceInformation(result.GetAsOne().SafeGetOuterXml());
      Trace.TraceInformation("--------------------------");

      return result;
    }
  }
}
