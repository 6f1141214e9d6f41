/*
 * Finds a Jimdo navigation container by one of three attribute markers, narrows it to a list and
 * has UlLiMenuParserController build the Menu from that list. When no container or no list is
 * found, the base class's general nested-list detection decides instead.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.Jimdo.MenuParser {
	internal sealed class JimdoMenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi {
		public JimdoMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		public override Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc) {
			// Only the first match in document order is used, even if several markers occur.
			XmlNode node = doc.SelectSingleNode("//*[@id='mainNav1' or @data-container='navigation' or @id='navigation']");
			if (node == null) return base.CheckDoHandle(pageInformation, doc);

			node = XmlHelper.IsName(node, "ul") ? node : node.SelectSingleNode(".//ul");
			return node != null ? new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node) : base.CheckDoHandle(pageInformation, doc);
		}
	}
}
