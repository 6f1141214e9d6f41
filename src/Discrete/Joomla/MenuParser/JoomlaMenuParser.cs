/*
 * Builds the Joomla detail parser list: Joomla nested-list and main-links parsers, which Merge
 * combines with the general detail parsers inherited from GeneralMenuParser.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;

namespace MireTix.Discrete.Joomla.MenuParser {
	internal sealed class JoomlaMenuParser : GeneralMenuParser {
		public JoomlaMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		/// <summary>
		/// Each call creates new detail parser instances bound to the same configuration and follow
		/// checker.
		/// </summary>
		public override MenuParserDetailsBase[] GetDetailsMenuParsers() {
			return Merge(new MenuParserDetailsBase[] {
				new JoomlaMenuParserDetailsUlLi(ImportConfiguration, FollowChecker),
				new JoomlaMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker),
			}, base.GetDetailsMenuParsers());
		}
	}
}
