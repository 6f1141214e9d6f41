/*
 * Tries Drupal menu markup first and, when that yields no container or no list, defers to the
 * general list lookup, so non-Drupal markup still gets parsed.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
#pragma warning disable 1591

namespace MireTix.Discrete.Drupal.MenuParser
{
    sealed class DrupalMenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi
    {
        public DrupalMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}
        public override MireTix.Results.Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc)
        {
            // The concat and normalize-space test matches nice-menu as a whole class token:
            // class="menu nice-menu" matches, but "nice-menus" alone does not; the navigation test
            // needs the exact value.
            XmlNode navBaseObject = doc.SelectSingleNode("//*[contains(concat(' ', normalize-space(@class), ' '), ' nice-menu ')]") ?? doc.SelectSingleNode("//*[@class='navigation']");
            if (navBaseObject == null)
            {
                return base.CheckDoHandle(pageInformation, doc);
            }
            navBaseObject = XmlHelper.IsName(navBaseObject, "ul") ? navBaseObject : navBaseObject.SelectSingleNode(".//ul");
            if (navBaseObject != null)
            {
                return new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, navBaseObject);
            }
            // Also reached when a nice-menu block holds no ul, letting the general selectors look
            // elsewhere in the page.
            return base.CheckDoHandle(pageInformation, doc);
        }
    }
}
