/*
 * List of XML nodes that ignores null additions and returns null, instead of throwing, when asked
 * for the first node of an empty list. Add hides the List method rather than overriding it, so
 * code that holds the object as List<XmlNode> can still add null.
 */
using System.Collections.Generic;
using System.Xml;

namespace MireTix.Helper.Xml
{
  public class XmlNodeCollection : List<XmlNode>
  {
    public bool HasNodes
    {
      get
      {
        return Count > 0;
      }
    }

    public XmlNode FirstOrDefault()
    {
      if (Count <= 0)
      {
        return null;
      }

      return this[0];
    }

    public new void Add(XmlNode node)
    {
      if (node != null)
      {
        base.Add(node);
      }
    }
  }
}
