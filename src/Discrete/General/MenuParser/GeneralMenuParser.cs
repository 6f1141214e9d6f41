/*
 * Supplies the detail parsers for pages with no site-builder-specific handling, each built from
 * this parser's own configuration and follow checker.
 */
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;
#pragma warning disable 1591

namespace MireTix.Discrete.General.MenuParser
{
    class GeneralMenuParser : MenuParserBase
    {
        public GeneralMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}
        public override MenuParserDetailsBase[] GetDetailsMenuParsers()
        {
            // The list-based lookup comes before the plain-link lookup in the returned array.
            return new MenuParserDetailsBase[] { new GeneralMenuParserDetailsUlLi(ImportConfiguration, FollowChecker), new GeneralMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker) };
        }
    }
}
