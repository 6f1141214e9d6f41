/*
 * Inherits the general plain-link lookup unchanged, so Jimdo pages are searched with the same
 * fixed ids, classes and nav-word fallback.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
#pragma warning disable 1591

namespace MireTix.Discrete.Jimdo.MenuParser
{
    sealed class JimdoMenuParserDetailsMainLinksOnly : GeneralMenuParserDetailsMainLinksOnly
    {
        public JimdoMenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}
    }
}
