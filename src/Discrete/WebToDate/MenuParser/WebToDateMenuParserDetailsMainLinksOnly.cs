/*
 * Finds a WebToDate menu in a div with one of several id or class values and passes that div
 * straight to MainLinksOnlyMenuParserController, without searching for a list. When no such div
 * exists, the general main-links detection runs instead.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Discrete.WebToDate.MenuParser {
	internal sealed class WebToDateMenuParserDetailsMainLinksOnly : GeneralMenuParserDetailsMainLinksOnly {
		public WebToDateMenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		public override Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc) {
			// Only div elements count, and the leading dot starts the search at the document node,
			// so the whole page is covered.
			XmlNode menuNode = doc.SelectSingleNode(
				".//div[@id='menubar' or @id='maintopic' or @id='menuBar' or @id='kaleido' or @id='menue' or @id='navbox' or @class='navbox' or @id='nav']");
			return menuNode != null ? new MainLinksOnlyMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, menuNode) : base.CheckDoHandle(pageInformation, doc);
		}
	}
}
