/*
 * Looks for Contao's navigation first and falls back to the general list lookup whenever its own
 * search finds no container or no list inside it.
 */
using System.Xml;
using MireTix.Discrete.General.MenuParser;
using MireTix.Discrete.General.MenuParserController;
using MireTix.Helper.Xml;
using MireTix.Main;
using MireTix.Parser;
#pragma warning disable 1591

namespace MireTix.Discrete.Contao.MenuParser
{
    sealed class ContaoMenuParserDetailsUlLi : GeneralMenuParserDetailsUlLi
    {
        public ContaoMenuParserDetailsUlLi(HtmlImportConfiguration importConfiguration, IParserFollowChecker followChecker)
            : base(importConfiguration, followChecker)
        {}
        public override MireTix.Results.Menu CheckDoHandle(UriResourceInformation pageInformation, XmlDocument doc)
        {
            // The id test is exact and case-sensitive, so id="mainNav" misses and the first nav
            // element is used instead.
            XmlNode navBaseObject = doc.SelectSingleNode("//*[@id='mainnav']") ?? doc.SelectSingleNode("//nav");
            if (navBaseObject == null)
            {
                return base.CheckDoHandle(pageInformation, doc);
            }
            navBaseObject = XmlHelper.IsName(navBaseObject, "ul") ? navBaseObject : navBaseObject.SelectSingleNode(".//ul");
            if (navBaseObject != null)
            {
                return new UlLiMenuParserController(ImportConfiguration, FollowChecker).DoParseMenu(pageInformation, navBaseObject);
            }
            // Reached when mainnav or nav holds no ul; the general selectors then get a chance,
            // for example a class="navigation" block elsewhere in the page.
            return base.CheckDoHandle(pageInformation, doc);
        }
    }
}
