/*
 * Adds the Contao-specific detail parsers to the general ones, so Contao pages get those lookups
 * as well as every general one.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;
#pragma warning disable 1591

namespace MireTix.Discrete.Contao.MenuParser
{
    sealed class ContaoMenuParser : GeneralMenuParser
    {
        public ContaoMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}
        public override MenuParserDetailsBase[] GetDetailsMenuParsers()
        {
            // The Contao pair is handed to Merge as the first argument, and the inherited general
            // pair as the second.
            return Merge(new MenuParserDetailsBase[] { new ContaoMenuParserDetailsUlLi(ImportConfiguration, FollowChecker), new ContaoMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker) }, base.GetDetailsMenuParsers());
        }
    }
}
