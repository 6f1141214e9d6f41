/*
 * Finds a page's main navigation list by XPath and parses it as a nested ul/li menu, and registers
 * this detector alongside the inherited general ones. Whenever no matching element or list is
 * found, control falls back to the base detector, so such pages still get the general menu rules.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;
using MireTix.Results;

namespace MireTix.Discrete.WordPress.MenuParser
{
    internal sealed class WordPressMenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi
    {
        public WordPressMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {
        }

        public override Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc)
        {
            // Matches an element whose id is menu-main or whose class list holds the exact token
            // menu. The space padding keeps classes like menu-item from matching. Only the first
            // match in document order is used.
            var node = doc.SelectSingleNode("//*[@id='menu-main' or contains(concat(' ', normalize-space(@class), ' '), ' menu ')]");

            if (node == null)
            {
                return base.CheckDoHandle(pageInformation, doc);
            }

            // A matched container that is not itself a ul is replaced by its first descendant ul,
            // if it has one.
            node = XmlHelper.IsName(node, "ul") ? node : node.SelectSingleNode(".//ul");

            if (node != null)
            {
                return new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, node);
            }

            // Reached when the matched element is not a ul and contains none.
            return base.CheckDoHandle(pageInformation, doc);
        }
    }

    internal sealed class WordPressMenuParser : GeneralMenuParser
    {
        public WordPressMenuParser(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {
        }

        public override MenuParserDetailsBase[] GetDetailsMenuParsers()
        {
            return MenuParserBase.Merge
            (
                new MenuParserDetailsBase[]
                {
                    new WordPressMenuParserDetailsUlLi(ImportConfiguration, FollowChecker),
                    new WordPressMenuParserDetailsMainLinksOnly(ImportConfiguration, FollowChecker)
                },
                base.GetDetailsMenuParsers()
            );
        }
    }
}
