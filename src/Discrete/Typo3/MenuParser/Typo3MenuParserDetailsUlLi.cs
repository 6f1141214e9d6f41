/*
 * Looks for a Typo3 menu with class nice-menu or nav and takes that element if it is the list
 * itself, or else its first descendant ul. It parses that list with UlLiMenuParserController; if
 * no element or no list is found, the general base detection handles the page.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.Typo3.MenuParser {
	internal sealed class Typo3MenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi {
		public Typo3MenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		public override Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc) {
			XmlNode node = doc.SelectSingleNode("//*[@class='nice-menu' or @class='nav']");
			if (node == null) return base.CheckDoHandle(pageInformation, doc);

			// The descendant search also reaches nested lists, so the first ul in document order
			// is taken.
			node = XmlHelper.IsName(node, "ul") ? node : node.SelectSingleNode(".//ul");
			return node != null ? new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node) : base.CheckDoHandle(pageInformation, doc);
		}
	}
}
