using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;

namespace MireTix.Importer.Base
{
  [DebuggerDisplay("{ArticleNodes.Count} nodes.")]
  internal sealed class XmlArticle
  {
    public XmlArticle()
    {
      ArticleNodes = new List<XmlNode>();
    }

    /// <summary>
    /// Copies the given nodes, so that a live list such as ChildNodes may change afterwards.
    /// </summary>
    public XmlArticle(IEnumerable nodes)
      : this()
    {
      ArticleNodes.AddRange(nodes.Cast<XmlNode>());
    }

    public List<XmlNode> ArticleNodes { get; private set; }

    /// <summary>
    /// Moves the article's nodes under one element.
    /// </summary>
    public XmlNode GetAsOne()
    {
      return new XmlArticleCollection { this }.GetAsOne(false);
    }
  }
}
