/*
 * Inherits the general plain-link lookup unchanged, so Drupal pages use exactly the same fixed
 * ids, classes and nav-word fallback.
 */
using MireTix.Discrete.General.MenuParser;
using MireTix.Main;
using MireTix.Parser;
#pragma warning disable 1591

namespace MireTix.Discrete.Drupal.MenuParser
{
    sealed class DrupalMenuParserDetailsMainLinksOnly : GeneralMenuParserDetailsMainLinksOnly
    {
        public DrupalMenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}
    }
}
