/*
 * Ordered list of extracted articles. Its GetAsOne gathers the nodes of every article into a
 * single wrapper element, for output or inspection.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

namespace MireTix.Importer.Base
{
  [DebuggerDisplay("{Count} articles.")]
  internal sealed class XmlArticleCollection : List<XmlArticle>
  {
    public XmlArticleCollection()
    {
    }

    public XmlArticleCollection(IEnumerable<XmlArticle> collection)
    {
      if (collection != null)
      {
        AddRange(collection);
      }
    }

    public XmlNode GetAsOne(bool addComments = true)
    {
      // Returns null when there are no articles or the first article has no nodes, because the
      // owner document is taken from that first node.
      if (Count <= 0 || this[0].ArticleNodes.Count <= 0)
      {
        return null;
      }

      XmlDocument doc = this[0].ArticleNodes[0].OwnerDocument;
      if (doc == null)
      {
        return null;
      }

      // The wrapper is created in the document but never attached to it, so the caller owns it.
      XmlElement el = doc.CreateElement("zp");

      foreach (XmlArticle article in this)
      {
        if (addComments)
        {
          // With addComments, marker comments bracket each article and each node, so the
          // boundaries stay visible in the serialized output.
          XmlComment articleStart = doc.CreateComment("*** ARTICLE START ***");
          el.AppendChild(articleStart);
        }

        foreach (XmlNode articleNode in article.ArticleNodes)
        {
          // Each node is detached from its current parent before it is appended, so this call
          // moves the article nodes out of their place in the original tree.
          articleNode.ParentNode?.RemoveChild(articleNode);
          if (addComments)
          {
            XmlComment nodeStart = doc.CreateComment("*** NODE START ***");
            el.AppendChild(nodeStart);
          }

          el.AppendChild(articleNode);

          if (addComments)
          {
            XmlComment nodeEnd = doc.CreateComment("*** NODE END ***");
            el.AppendChild(nodeEnd);
          }
        }

        if (addComments)
        {
          XmlComment articleEnd = doc.CreateComment("*** ARTICLE END ***");
          el.AppendChild(articleEnd);
        }
      }

      return el;
    }
  }
}
