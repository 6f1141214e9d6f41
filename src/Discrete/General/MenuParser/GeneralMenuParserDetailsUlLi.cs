/*
 * Locates a navigation container, narrows it to its list and passes that list to the list menu
 * controller, returning null when either the container or the list is missing.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Menu;
#pragma warning disable 1591

namespace MireTix.Discrete.General.MenuParser
{
    class GeneralMenuParserDetailsUlLi : MenuParserDetailsBase
    {
        public GeneralMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}
        public override MireTix.Results.Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc)
        {
            // Attribute tests need the whole value to match, so class="navigation main" misses;
            // the first match in document order is taken, and nav is tried only if none of these
            // matched.
            XmlNode navBaseObject = doc.SelectSingleNode("//*[@class='navigation' or @id='navigation' or @id='main_nav_list' or @class='topmenu' or @class='mainNav' or @id='imMnMn']")
                ?? doc.SelectSingleNode("//nav");
            
            if (navBaseObject == null)
            {
                return null;
            }
            // A matched container holding no ul gives null, and nav is then not tried.
            navBaseObject = XmlHelper.IsName(navBaseObject, "ul") ? navBaseObject : navBaseObject.SelectSingleNode(".//ul");
            if (navBaseObject != null)
            {
                return new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, navBaseObject);
            }
            return null;
        }
    }
}
