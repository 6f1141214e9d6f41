/*
 * Extension method that tells WebToDate import code whether a node can be skipped as content.
 */
using System;
using System.Linq;
using System.Xml;
using MireTix.Helper.Xml;

namespace MireTix.Discrete.WebToDate.Importer
{
	static class WebToDateXmlExtensions
	{
		public static bool IsIgnorableContentNode(this XmlNode node)
		{
			// A null node counts as ignorable, so callers need no null check of their own.
			if (node == null)
				return true;

			// The && short-circuits, so the src attribute is read only for img nodes; any src
			// containing "pcp.gif" anywhere matches.
			if (XmlHelper.IsName(node, "img") && XmlHelper.GetAttributeValue(node, "src").Contains("pcp.gif"))
				return true;

			return false;
		}
	}
}
