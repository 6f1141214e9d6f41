/*
 * Finds a menu container by fixed ids and classes or, failing that, by a class containing nav as a
 * word, and hands the container itself to the plain-link controller.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xslt;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;

#pragma warning disable 1591

namespace MireTix.Discrete.General.MenuParser
{
    class GeneralMenuParserDetailsMainLinksOnly : MenuParserDetailsBase
    {
        public GeneralMenuParserDetailsMainLinksOnly(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}

        public override MireTix.Results.Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc)
        {
            // Both mainNavi and mainnavi are listed because XPath string comparison is
            // case-sensitive.
            XmlNode navBaseObject = doc.SelectSingleNode("//*[@id='menu' or @class='menu' or @id='maintopic' or @id='nav' or @id='megadrop' or @id='mainNavi' or @id='mainnavi' or @id='headernavi' or @id='pm']")
                ?? doc.SelectSingleNode(@"//*[z:is-regex-match(@class, '\bnav\b')]", XPathHelper.GetCommonFunctionsContext());

            if (navBaseObject != null)
            {
                return new MainLinksOnlyMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, navBaseObject);
            }
            return null;
        }
    }
}
