/*
 * Extension helpers for querying and restructuring XmlDocument trees that hold HTML-like markup.
 * Most of them accept a null node and return false, null or an empty string instead of throwing.
 * The emptiness checks and the name and type tests are the building blocks the other helpers use.
 * The restructuring helpers first copy their targets into an array, so the tree can be changed
 * while they iterate. Selection of elements by name goes through XPath with the custom functions
 * from XPathHelper.GetCommonFunctionsContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MireTix.Helper.Xslt;

namespace MireTix.Helper.Xml
{
  public static class XmlHelper
  {
    public static void RemoveAll(this XmlNodeList nodes)
    {
      if (nodes != null)
      {
        nodes.Cast<XmlNode>().RemoveAll();
      }
    }

    public static void RemoveAll(this IEnumerable<XmlNode> nodes)
    {
      if (nodes != null)
      {
        // Takes a snapshot first, because removing nodes while enumerating a sequence backed by
        // the tree could skip or disturb items.
        XmlNode[] nodeArray = nodes.ToArray();
        foreach (XmlNode node in nodeArray)
        {
          // Attributes have no ParentNode, so they are removed through their owner element's
          // attribute collection, and a detached attribute is left alone.
          XmlAttribute attribute = node as XmlAttribute;
          if (attribute != null)
          {
            attribute.OwnerElement?.Attributes.Remove(attribute);
            continue;
          }

          XmlNode parentNode = node.ParentNode;
          if (parentNode != null)
          {
            parentNode.RemoveChild(node);
          }
        }
      }
    }

    public static bool IsNodeEmpty(this XmlNode node)
    {
      if (node == null)
      {
        return true;
      }

      if (node.NodeType == XmlNodeType.Whitespace)
      {
        return true;
      }

      // Only whitespace nodes and text nodes that are empty or whitespace-only count as empty
      // here; elements, comments and all other node types do not.
      return node.NodeType == XmlNodeType.Text && (string.IsNullOrEmpty(node.InnerText) || !(node.InnerText.Trim().Length > 0));
    }

    public static bool IsNodeEmptyIncludingChilds(this XmlNode node)
    {
      // For example, <div> <span> </span></div> is empty, but <p><br/></p> is not, because br
      // counts as content.
      if (IsNodeEmpty(node))
      {
        return true;
      }

      if (isSelfContentNode(node))
      {
        return false;
      }

      // Any other node is empty when it has no children or when all its children are recursively
      // empty, so a childless element or a comment counts as empty.
      return node.ChildNodes.Count <= 0 || node.ChildNodes.Cast<XmlNode>().All(IsNodeEmptyIncludingChilds);
    }

    private static bool isSelfContentNode(XmlNode node)
    {
      // Text and significant-whitespace nodes, and void or embedded elements such as img and
      // iframe, carry content on their own even without children; IsName matches the element names
      // case-insensitively.
      return IsType(node, XmlNodeType.Text, XmlNodeType.SignificantWhitespace) || IsName(node, "br", "hr", "img", "video", "iframe", "object", "embed", "area", "param", "input");
    }

    public static XmlNode GetBlockParentNode(this XmlNode node)
    {
      if (node == null)
      {
        return null;
      }

      // Starts at the parent, so the node itself is never returned even if it is a block element;
      // the result is null when no ancestor qualifies.
      do
      {
        node = node.ParentNode;
        if (node == null)
        {
          return null;
        }
      } while (!node.IsBlockElement());

      return node;
    }

    public static string SafeGetInnerXml(this XmlNode node)
    {
      if (node == null || node.ChildNodes.Count <= 0)
      {
        return string.Empty;
      }

      try
      {
        // If serializing throws XmlException, the plain text content is returned instead.
        return node.InnerXml;
      }
      catch (XmlException)
      {
        return node.InnerText;
      }
    }

    public static string SafeGetOuterXml(this XmlNode node)
    {
      if (node == null)
      {
        return string.Empty;
      }

      try
      {
        return node.OuterXml;
      }
      catch (XmlException)
      {
        // Falls back to the inner markup, which in turn falls back to the inner text.
        return node.SafeGetInnerXml();
      }
    }

    public static bool HasAttribute(this XmlNode node, string attributeName)
    {
      return node != null && node.Attributes != null && node.Attributes[attributeName] != null;
    }

    public static bool HasNameAndAttribute(this XmlNode node, string nodeName, string attributeName)
    {
      return node != null && node.Name == nodeName && node.Attributes != null && node.Attributes[attributeName] != null;
    }

    public static bool HasAttributeWithValue(this XmlNode node, string attributeName, string attributeValue)
    {
      return node != null && node.Attributes != null && node.Attributes[attributeName] != null && node.Attributes[attributeName].InnerText == attributeValue;
    }

    public static bool HasAttributeWithValue(this XmlNode rootNode, string nodeName, string attributeName, string attributeValue)
    {
      return rootNode != null && rootNode.Name == nodeName && rootNode.HasAttributeWithValue(attributeName, attributeValue);
    }

    public static void RemoveAttribute(this XmlNode node, string attributeName)
    {
      if (node != null && node.Attributes != null && node.Attributes[attributeName] != null)
      {
        node.Attributes.Remove(node.Attributes[attributeName]);
      }
    }

    public static void Remove(this XmlNode node)
    {
      if (node != null && node.ParentNode != null)
      {
        node.ParentNode.RemoveChild(node);
      }
    }

    public static bool IsBlockElement(this XmlNode node)
    {
      if (node == null || string.IsNullOrEmpty(node.Name))
      {
        return false;
      }

      // http://www.geekpedia.com/tutorial173_List-of-Block-and-Inline-HTML-Elements.html
      // http://dev.w3.org/html5/spec/Overview.html#the-root-element
      string lower = node.Name.ToLowerInvariant();
      // The lower-cased name is compared against a fixed list of HTML block elements, so DIV and
      // div both match.
      return new[]
      {
        "address", "blockquote", "center", "del", "dir", "div", "dl", "fieldset", "form", "h1-6",
        "h1", "h2", "h3", "h4", "h5", "h6", "hr", "ins", "isindex", "menu",
        "noframes", "noscript", "ol", "p", "pre", "table", "ul"
      }.Contains(lower);
    }

    public static bool MoveOneLevelUp(this IEnumerable<XmlNode> nodes)
    {
      if (nodes == null)
      {
        return false;
      }

      bool couldMoveAll = true;
      XmlNode[] nodeArray = nodes.ToArray();
      foreach (XmlNode node in nodeArray)
      {
        // A node with no grandparent, or whose grandparent is the document itself, stays in place
        // and makes the result false; the other nodes still move.
        XmlNode grandParentNode = node.ParentNode == null ? null : node.ParentNode.ParentNode;
        if (grandParentNode == null || grandParentNode is XmlDocument)
        {
          couldMoveAll = false;
        }
        else
        {
          node.Remove();
          // AppendChild puts the node after all existing children of the grandparent, so moved
          // nodes land after their former parent's later siblings, not next to the former parent.
          grandParentNode.AppendChild(node);
        }
      }

      return couldMoveAll;
    }

    public static bool MoveOneLevelUp(this XmlNodeList nodes)
    {
      // The nodes are copied into an array first, because moving them changes the list.
      return nodes != null && nodes.Cast<XmlNode>().ToArray().MoveOneLevelUp();
    }

    public static bool AreName(this XmlNodeList nodes, string name, params string[] otherNames)
    {
      // Returns false for a null or empty list, so an empty list never matches.
      return nodes != null && nodes.Count > 0 && nodes.Cast<XmlNode>().All(node => node.IsName(name, otherNames));
    }

    public static bool IsName(this XmlNode node, string name, params string[] otherNames)
    {
      if (node == null)
      {
        return false;
      }

      // An unnamed node matches only when the requested name is also empty.
      if (string.IsNullOrEmpty(node.Name) && string.IsNullOrEmpty(name))
      {
        return true;
      }

      string nn = node.Name.ToLowerInvariant();
      // The match is case-insensitive, because both sides are lower-cased with the invariant
      // culture.
      return nn == name.ToLowerInvariant() || otherNames.Any(otherName => nn == otherName.ToLowerInvariant());
    }

    public static bool AreType(this XmlNodeList nodes, XmlNodeType type, params XmlNodeType[] otherTypes)
    {
      return nodes != null && nodes.Count > 0 && nodes.Cast<XmlNode>().All(node => node.IsType(type, otherTypes));
    }

    public static bool AreType(this XmlNode[] nodes, XmlNodeType type, params XmlNodeType[] otherTypes)
    {
      return nodes != null && nodes.Length > 0 && nodes.All(node => node.IsType(type, otherTypes));
    }

    public static bool IsType(this XmlNode node, XmlNodeType type, params XmlNodeType[] otherTypes)
    {
      if (node == null)
      {
        return false;
      }

      return node.NodeType == type || otherTypes.Any(nt => node.NodeType == nt);
    }

    public static string GetAttributeValue(this XmlNode node, string attributeName)
    {
      if (node != null && node.Attributes != null && node.Attributes[attributeName] != null)
      {
        return node.Attributes[attributeName].InnerText;
      }

      return string.Empty;
    }

    public static void RemoveChildNodesOfName(this XmlNode node, string name)
    {
      if (node != null)
      {
        // Matches descendant elements, not the node itself, through the custom z:equals-ci XPath
        // function; each match is unwrapped, not deleted.
        XmlNodeList allOfName = node.SelectNodes(string.Format(".//*[z:equals-ci(name(), '{0}')]", name), XPathHelper.GetCommonFunctionsContext());
        if (allOfName != null)
        {
          XmlNode[] allOfNameArray = allOfName.Cast<XmlNode>().ToArray();
          foreach (XmlNode oneOfName in allOfNameArray)
          {
            // Matches come in document order, so an outer match is unwrapped before an inner one;
            // the inner one is still in the tree and is unwrapped afterwards.
            doMoveChildsUp(oneOfName);
          }
        }
      }
    }

    private static void doMoveChildsUp(XmlNode node)
    {
      XmlNode parent = node.ParentNode;
      if (parent != null)
      {
        // Inserting each child after the previous one keeps the child order: unwrapping b in
        // <p>a<b>x</b>c</p> gives <p>axc</p>.
        XmlNode insertAfter = node;
        XmlNode[] childNodes = node.ChildNodes.Cast<XmlNode>().ToArray();
        foreach (XmlNode childNode in childNodes)
        {
          childNode.Remove();
          insertAfter = parent.InsertAfter(childNode, insertAfter);
        }

        node.Remove();
      }
    }

    public static XmlNode[] GetNodesOfType(this XmlNode node, XmlNodeType nodeType, params XmlNodeType[] nodeTypes)
    {
      List<XmlNode> result = new List<XmlNode>();
      // Walks the tree depth-first in pre-order and includes the starting node, so the results
      // follow document order.
      doGetNodesOfType(result, node, nodeType, nodeTypes);
      return result.ToArray();
    }

    private static void doGetNodesOfType(ICollection<XmlNode> result, XmlNode node, XmlNodeType nodeType, XmlNodeType[] nodeTypes)
    {
      if (node != null)
      {
        if (node.NodeType == nodeType || nodeTypes.Any(nt => nt == node.NodeType))
        {
          result.Add(node);
        }

        foreach (XmlNode childNode in node.ChildNodes)
        {
          doGetNodesOfType(result, childNode, nodeType, nodeTypes);
        }
      }
    }


    public static void RemoveNodesOfName(this XmlNode node, string name)
    {
      if (node != null)
      {
        // Uses the same selection as RemoveChildNodesOfName, but removes each match together with
        // its whole subtree.
        XmlNodeList allOfName = node.SelectNodes(string.Format(".//*[z:equals-ci(name(), '{0}')]", name), XPathHelper.GetCommonFunctionsContext());
        if (allOfName != null)
        {
          XmlNode[] allOfNameArray = allOfName.Cast<XmlNode>().ToArray();
          foreach (XmlNode oneOfName in allOfNameArray)
          {
            oneOfName.Remove();
          }
        }
      }
    }
  }
}
