/*
 * Gives WebToDate only its own two detail parsers. Because it derives from MenuParserBase and
 * skips Merge, no general parsers join the list, although each WebToDate detail parser falls back
 * to its general base class itself.
 */
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;

namespace MireTix.Discrete.WebToDate.MenuParser {
	internal sealed class WebToDateMenuParser : MenuParserBase {
		public WebToDateMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		public override MenuParserDetailsBase[] GetDetailsMenuParsers() {
			return new MenuParserDetailsBase[] {
				new WebToDateMenuParserDetailsUlLi(ImportConfiguration, FollowChecker),
				new WebToDateMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker),
                        };
		}
	}
}
