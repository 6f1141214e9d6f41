/*
 * Generic HTML parser whose CMS-specific cleanup step is empty, so parsed documents get only the
 * shared cleanup of HtmlParserBase.
 */
using System.Xml;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Helper.Xml;
using MireTix.Results;
using System.Xml.XPath;

namespace MireTix.Discrete.General.HtmlParser
{
    internal class GeneralHtmlParser : HtmlParserBase
    {
        #region Overrides of HtmlParserBase

        protected override void DoCleanup(System.Xml.XmlDocument xml)
        {
        }
        #endregion
    }
}
