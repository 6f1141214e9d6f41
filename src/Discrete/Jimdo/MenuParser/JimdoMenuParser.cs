/*
 * Supplies the Jimdo menu parser with its detail parsers, a Jimdo nested-list parser and a Jimdo
 * main-links parser, which Merge combines with the general detail parsers returned by the base
 * class.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;
using MireTix.Results;

namespace MireTix.Discrete.Jimdo.MenuParser {
	internal sealed class JimdoMenuParser : GeneralMenuParser {
		public JimdoMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		public override MenuParserDetailsBase[] GetDetailsMenuParsers() {
			return Merge(new MenuParserDetailsBase[] {
				new JimdoMenuParserDetailsUlLi(ImportConfiguration, FollowChecker),
				new JimdoMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker),
                        }, base.GetDetailsMenuParsers());
		}
	}
}
