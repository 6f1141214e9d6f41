using System.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.General.MenuParserController
{
	/// <summary>
	/// Creates a menu, using an UL->LI menu.
	/// </summary>
	internal class UlLiMenuParserController
	{
		/// <summary>
		/// Gets the configuration.
		/// </summary>
		public HtmlImportConfiguration ImportConfiguration
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the follow checker.
		/// </summary>
		public IParserFollowChecker FollowChecker
		{
			get;
			private set;
		}


		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="importConfiguration">Configuration to use.</param>
		/// <param name="followChecker">Follow-checker to use.</param>
		public UlLiMenuParserController(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
		{
			ImportConfiguration = importConfiguration;
			FollowChecker = followChecker;
		}


		/// <summary>
		/// Parses the given UL node.
		/// </summary>
		/// <param name="pageInformation"></param>
		/// <param name="ulNode"></param>
		/// <returns></returns>
		public Menu DoParseMenu(UriResourceInformation pageInformation, XmlNode ulNode)
		{
            var theMenu = new Menu();
            var nodesInMenu = ulNode.SelectNodes("li");

            if (nodesInMenu != null)
            {
                foreach (XmlNode liNode in nodesInMenu)
                {
                    var item = parseLiNode(theMenu, pageInformation, liNode, null);
                    if (item != null)
                    {
                        MenuHelper.AddIfNotPresent(theMenu.AllItems, item);
                        MenuHelper.AddIfNotPresent(theMenu.RootItems, item);
                    }
                }
            }

			return theMenu;
		}


		/// <summary>
		/// Parses a li node into a menu item.
		/// </summary>
		/// <param name="pageInformation"></param>
		/// <param name="liNode"></param>
		/// <param name="parentMenuItem"></param>
        private MenuItem parseLiNode(Menu menu, UriResourceInformation pageInformation, XmlNode liNode, MenuItem parentMenuItem)
		{
			var linkInfo = getLinkInfo(pageInformation, liNode);
			if (linkInfo == null)
				return null;

			var item = new MenuItem(parentMenuItem, linkInfo);
			var childNodes = liNode.SelectNodes("ul/li");

			
			if (childNodes != null)
			{
				foreach (XmlNode subli in childNodes)
				{
					var subItem = parseLiNode(menu, pageInformation, subli, item);
					if (subItem != null)
					{
						MenuHelper.AddIfNotPresent(item.ChildItems, subItem);
                        MenuHelper.AddIfNotPresent(menu.AllItems, subItem);
					}
				}
			}

			return item;
		}


		/// <summary>
		/// Gets link information out of a menu item.
		/// </summary>
		/// <param name="pageInformation"></param>
		/// <param name="liNode"></param>
		/// <returns></returns>
		private UriResourceInformation getLinkInfo(UriResourceInformation pageInformation, XmlNode liNode)
		{
			var theParser = new ResourceParser(ImportConfiguration, FollowChecker, pageInformation, liNode.InnerXml, Htmlmporter.MaximumLoopCountPerHtmlDocument);
			var links = theParser.ExtractLinksFromHtml(true);
			if (links != null && links.Count > 0)
				return links[0];

			return null;
		}
	}
}
