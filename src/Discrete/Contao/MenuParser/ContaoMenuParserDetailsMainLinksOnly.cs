/*
 * Keeps the general plain-link lookup unchanged for Contao pages, giving Contao's parser list its
 * own type for this step with identical behaviour.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
#pragma warning disable 1591

namespace MireTix.Discrete.Contao.MenuParser
{
    sealed class ContaoMenuParserDetailsMainLinksOnly : GeneralMenuParserDetailsMainLinksOnly
    {
        public ContaoMenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}
    }
}
