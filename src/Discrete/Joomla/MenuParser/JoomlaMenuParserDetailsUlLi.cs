/*
 * Locates a Joomla menu by an exact class value, or else by the first nav element. It narrows the
 * match to a list and lets UlLiMenuParserController turn that list into a Menu; otherwise the
 * general base detection runs.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.Joomla.MenuParser {
	internal sealed class JoomlaMenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi {
		public JoomlaMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		public override Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc) {
			// XPath compares the whole class attribute, so class='menu main' does not match. The
			// nav lookup runs only when no class matches, so a matched container without a list
			// falls back to the base and nav is never tried.
			XmlNode node = doc.SelectSingleNode("//*[@class='menu' or @class='hmenu' or @class='art-hmenu']") ??
				       doc.SelectSingleNode("//nav");
			if (node == null) return base.CheckDoHandle(pageInformation, doc);

			node = XmlHelper.IsName(node, "ul") ? node : node.SelectSingleNode(".//ul");
			return node != null ? new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node) : base.CheckDoHandle(pageInformation, doc);
		}
	}
}
