/*
 * Turns the links inside one HTML node into a flat menu. DoParseMenu serializes the node, lets a
 * ResourceParser extract its links under the stored configuration and follow checker, and makes
 * each anchor link a parentless item. No nesting is built, so every item is both a root item and
 * in the full item list.
 */
using System.Collections.Generic;
using System.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.General.MenuParserController
{
	internal class MainLinksOnlyMenuParserController
	{
		public HtmlImportConfiguration ImportConfiguration { get; private set; }
		public IParserFollowChecker FollowChecker { get; private set; }

		public MainLinksOnlyMenuParserController(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
		{
			ImportConfiguration = importConfiguration;
			FollowChecker = followChecker;
		}

		/// <summary>
		/// Builds a flat menu from the links found in the given node
		/// </summary>
		/// <param name="pageInformation">Information on the page</param>
		public Results.Menu DoParseMenu(UriResourceInformation pageInformation, XmlNode node)
		{
			Results.Menu foundMenu = new Results.Menu();

			UriResourceInformation[] linkInfos = getLinkInfos(pageInformation, node);
			// With no links, an empty menu is returned rather than null.
			if (linkInfos != null && linkInfos.Length > 0)
			{
				foreach (UriResourceInformation linkInfo in linkInfos)
				{
					// Only links from a elements become items; other link sources the parser
					// reports are dropped.
					if (linkInfo.IsElementType("a"))
					{
						MenuItem mi = new MenuItem(null, linkInfo);
						// AddIfNotPresent keeps repeated links from appearing twice in either
						// list.
						foundMenu.AllItems.AddIfNotPresent(mi);
						foundMenu.RootItems.AddIfNotPresent(mi);
					}
				}
			}

			return foundMenu;
		}

		private UriResourceInformation[] getLinkInfos(UriResourceInformation pageInformation, XmlNode aNode)
		{
			// Only the node's OuterXml is parsed, with the loop limit
			// Htmlmporter.MaximumLoopCountPerHtmlDocument.
			ResourceParser parser = new ResourceParser(ImportConfiguration, FollowChecker, pageInformation, aNode.OuterXml, Htmlmporter.MaximumLoopCountPerHtmlDocument);
			List<UriResourceInformation> linkInfos = parser.ExtractLinksFromHtml(true);

			if (linkInfos != null && linkInfos.Count > 0)
			{
				return linkInfos.ToArray();
			}
			return null;
		}
	}
}
