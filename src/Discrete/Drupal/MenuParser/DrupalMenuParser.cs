/*
 * Gives the Drupal menu parser its detail parsers, a Drupal nested-list one and a Drupal
 * main-links one, which Merge combines with the general list from GeneralMenuParser.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;

namespace MireTix.Discrete.Drupal.MenuParser {
	internal sealed class DrupalMenuParser : GeneralMenuParser {
		public DrupalMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker) :
			base(importConfiguration, followChecker) { }

		/// <summary>
		/// Both detail parsers share this parser's configuration and follow checker.
		/// </summary>
		public override MenuParserDetailsBase[] GetDetailsMenuParsers() {
			return Merge(new MenuParserDetailsBase[] {
				new DrupalMenuParserDetailsUlLi(ImportConfiguration, FollowChecker),
				new DrupalMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker),
                        },
			base.GetDetailsMenuParsers());
		}
	}
}
