/*
 * Lists the Typo3 detail parsers, nested-list and main-links, and merges them with the general
 * ones supplied by the base parser.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;

namespace MireTix.Discrete.Typo3.MenuParser {
	internal sealed class Typo3MenuParser : GeneralMenuParser {
		public Typo3MenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		/// <summary>
		/// Through the merged array, a Typo3 site still gets the generic detectors.
		/// </summary>
		public override MenuParserDetailsBase[] GetDetailsMenuParsers() {
			return Merge(new MenuParserDetailsBase[] {
				new Typo3MenuParserDetailsUlLi(ImportConfiguration, FollowChecker),
				new Typo3MenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker),
                        }, base.GetDetailsMenuParsers());
		}
	}
}
