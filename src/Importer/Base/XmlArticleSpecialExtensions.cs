/*
 * Structural clean-up of an article node tree: flattening chains of divs that are their parent's
 * only child, and pruning nodes that carry no content. UnwindNestedDivs fixes the set of candidate
 * divs before it changes anything, then walks the tree top-down over snapshots of the child lists,
 * so moved nodes are still visited. UnwindNestedDivs writes the markup before and after to Trace,
 * and both operations change the tree in place.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using MireTix.Helper.Xml;

namespace MireTix.Importer.Base
{
  internal static class XmlArticleSpecialExtensions
  {
    public static void UnwindNestedDivs(this XmlNode node)
    {
      Trace.TraceInformation("- BEFORE: ----------------------");
      Trace.TraceInformation(node == null ? string.Empty : node.OuterXml);
      Trace.TraceInformation("--------------------------------");

      // Computed once, up front, so a div counts only if it was its parent's only child node of
      // any type before unwinding started; a text or whitespace sibling disqualifies it.
      XmlNode[] divsWithNoOtherSiblings = getAllDivsWithNoOtherSiblings(node);

      int changeCount = 0;
      doUnwindNestedDivs(node, ref changeCount, divsWithNoOtherSiblings);

      Trace.TraceInformation("- AFTER: -----------------------");
      Trace.TraceInformation(node == null ? string.Empty : node.OuterXml);
      Trace.TraceInformation("--------------------------------");
    }

    private static XmlNode[] getAllDivsWithNoOtherSiblings(XmlNode node)
    {
      if (node == null)
      {
        return new XmlNode[0];
      }

      List<XmlNode> result = new List<XmlNode>();

      if (node.IsName("div") && node.NextSibling == null && node.PreviousSibling == null)
      {
        result.Add(node);
      }

      foreach (XmlNode childNode in node.ChildNodes)
      {
        result.AddRange(getAllDivsWithNoOtherSiblings(childNode));
      }

      return result.ToArray();
    }

    private static void doUnwindNestedDivs(XmlNode node, ref int changeCount, XmlNode[] divsWithNoOtherSiblings)
    {
      if (node != null)
      {
        XmlNode[] childNodes = node.ChildNodes.Cast<XmlNode>().ToArray();
        // For example, <section><div><div><p>x</p></div></div></section> becomes
        // <section><p>x</p></section>: the outer div passes the inner div up and is removed, then
        // the inner div, visited from the snapshot, passes p up.
        if (node.IsName("div") && divsWithNoOtherSiblings.Contains(node) && shouldMoveUp(childNodes))
        {
          // The div is removed only if every child moved; if any child could not move because its
          // grandparent is the document, the div stays.
          if (childNodes.MoveOneLevelUp())
          {
            node.Remove();
            ++changeCount;
          }
        }

        foreach (XmlNode childNode in childNodes)
        {
          doUnwindNestedDivs(childNode, ref changeCount, divsWithNoOtherSiblings);
        }
      }
    }

    private static bool shouldMoveUp(XmlNode[] childNodes)
    {
      // A text child blocks unwinding, so a div with direct text keeps its wrapper; an empty child
      // array also fails this test.
      return childNodes.AreType(XmlNodeType.Whitespace, XmlNodeType.Comment, XmlNodeType.Entity, XmlNodeType.Element);
    }

    public static void RemoveEmptyNodes(this XmlNode node)
    {
      doRemoveEmptyNodes(node);
    }

    private static void doRemoveEmptyNodes(XmlNode node)
    {
      if (node != null)
      {
        // A node with no content anywhere below it is removed whole; otherwise its children are
        // checked one by one from a snapshot.
        if (node.IsNodeEmptyIncludingChilds())
        {
          node.Remove();
          return;
        }

        if (node.ChildNodes.Count > 0)
        {
          XmlNodeList childNodes = node.ChildNodes;
          XmlNode[] childNodeArray = childNodes.Cast<XmlNode>().ToArray();

          foreach (XmlNode childNode in childNodeArray)
          {
            doRemoveEmptyNodes(childNode);
          }
        }
      }
    }
  }
}
