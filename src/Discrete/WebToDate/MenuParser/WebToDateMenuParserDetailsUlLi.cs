/*
 * Looks up a WebToDate menu container by several id and class values, narrows it to a ul and
 * builds the Menu through UlLiMenuParserController. If nothing usable is found, it falls back to
 * the general nested-list detection.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.WebToDate.MenuParser {
	internal sealed class WebToDateMenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi {
		public WebToDateMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		public override Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc) {
			// Ids are compared case-sensitively, so mainNavi and mainnavi are both listed. A hit
			// with no ul below it goes to the base, even if another listed element holds a list.
			XmlNode node = doc.SelectSingleNode("//*[@id='menu' or @class='menu' or @id='maintopic' or @id='nav' or @id='megadrop' or @id='mainNavi' or @id='mainnavi' or @id='headernavi' or @id='pm']");
			if (node == null) return base.CheckDoHandle(pageInformation, doc);

			node = XmlHelper.IsName(node, "ul") ? node : node.SelectSingleNode(".//ul");
			return node != null ? new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node) : base.CheckDoHandle(pageInformation, doc);
		}
	}
}
